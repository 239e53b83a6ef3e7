/*
 * Asks Windows, through ntdll, to empty working sets and then flush the modified page list,
 * encoding which request failed in the exit code.
 */
using System.Runtime.InteropServices;

internal static class MemoryCleanup
{
    private const int SystemMemoryListInformation = 80;
    private const int MemoryEmptyWorkingSets = 2;
    private const int MemoryFlushModifiedList = 3;

    [DllImport("ntdll.dll", EntryPoint = "NtSetSystemInformation")]
    private static extern int NtSetSystemInformation(
        int informationClass, ref int information, int informationLength);

    private static int Apply(int command)
    {
        // Length 4 is the byte size of the int passed by reference.
        return NtSetSystemInformation(SystemMemoryListInformation, ref command, 4);
    }

    private static int Main(string[] args)
    {
        // Any argument exits with 10 before memory is touched.
        if (args == null || args.Length != 0)
        {
            return 10;
        }

        int workingSetStatus = Apply(MemoryEmptyWorkingSets);
        int modifiedListStatus = Apply(MemoryFlushModifiedList);
        // Both requests always run, so 22 means both failed and 20 or 21 means only one did.
        if (workingSetStatus != 0 && modifiedListStatus != 0)
        {
            return 22;
        }

        if (workingSetStatus != 0)
        {
            return 20;
        }

        if (modifiedListStatus != 0)
        {
            return 21;
        }

        return 0;
    }
}
