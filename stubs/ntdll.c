/* Plain stand-in for Windows' ntdll.dll, built beside the program on Linux. It trims nothing for
   real; it only answers NtSetSystemInformation as the kernel would. */
#include <stdlib.h>
#include <string.h>

int NtSetSystemInformation(int informationClass, int *information, int informationLength)
{
    /* The kernel refuses a caller that lacks the privilege; NTDLL_REFUSE names the refused commands. */
    const char *refused = getenv("NTDLL_REFUSE");
    if (informationClass != 80 || informationLength != 4
        || (refused != NULL && *information >= 0 && *information <= 9
            && strchr(refused, '0' + *information) != NULL))
    {
        return (int)0xC000000D;
    }

    return 0;
}
