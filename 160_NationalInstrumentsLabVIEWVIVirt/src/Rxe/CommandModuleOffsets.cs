/*
 * Integer positions of command module fields in ascending order; FileName at 32 leaves 20
 * positions before MemoryPool at 52.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    public enum CommandModuleOffsets
    {
        FormatString = 0,

        PRCHandler = 16,

        Tick = 20,
        DataSpaceOffset = 24,

        DopeVectorArrayOffset = 26,

        ProgramStatus = 28,
        Awake = 29,
        ActivateFlag = 30,

        DeactivateFlag = 31,

        FileName = 32,

        MemoryPool = 52
    }
}
