namespace NationalInstruments.Core
{
    /// <summary>
    /// What a mini dump holds (dbghelp's MINIDUMP_TYPE).
    /// </summary>
    [System.Flags]
    public enum MinidumpType : uint
    {
        /// <summary>The stacks and the thread and module information only.</summary>
        MiniDumpNormal = 0x00000000,
    }
}
