using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Offset to useful objects from the save flat in memory command module
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum CommandModuleOffsets
    {
        /// <summary>
        /// Offset to the command format string (AVString).
        /// </summary>
        FormatString = 0x00,

        /// <summary>
        /// Offset to the PRC (a void pointer to the PRC function handling this command's argument list)
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PRC", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        PRCHandler = 0x10,

        /// <summary>
        /// Offset to the number of instruction cycles required to execute this command.
        /// </summary>
        Tick = 0x14,
        /// <summary>
        /// Offset to DS offset (requence of U16s) in the Command list. This is a variable number of 8-byte LD (static allocation).
        /// </summary>
        DataSpaceOffset = 0x18,
        /// <summary>
        /// Offset to DS dope vector array in the Command list. This is a variable number of 8-byte LD (static allocation).
        /// </summary>
        DopeVectorArrayOffset = 0x1A,
        /// <summary>
        /// Offset to the status of the clump to be set. Interpreter resets the microprocessor in case the status is unknown.
        /// </summary>
        ProgramStatus = 0x1C,
        /// <summary>
        /// Offset to Wake or Excuse me status. 1 = "excused", OxFF = UART start code, OxAA = USB start code.
        /// </summary>
        Awake = 0x1D,
        /// <summary>
        /// Offset to the Activate, de-activate flags.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        ActivateFlag = 0x1E,
        /// <summary>
        /// Offset to the Activate, de-activate flags.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        DeactivateFlag = 0x1F,
        /// <summary>
        /// Offset to the name of the VI file containing this Command. This is used to populate breakpoint dialog's VI browsing dialog.
        /// </summary>
        FileName = 0x20,
        /// <summary>
        /// From here on, there is the memory map (P-Brick view) of DS dope vector array mentioned in 2 above. 
        /// DVs are ordered such that DV(0) is the TD index DV. Rest of the DVs are ordered according to the DS offset. 
        /// Note that the padding between constant data-space items is not included in the dope vector they may occupy.
        /// </summary>
        MemoryPool = 0x34,
    };
}
