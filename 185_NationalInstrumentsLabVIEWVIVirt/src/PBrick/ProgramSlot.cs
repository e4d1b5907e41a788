using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Program slots on the LEGO NXT PBrick.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum ProgramSlot
    {
        /// <summary>
        /// Gui slot.
        /// </summary>
        GuiSlot,

        /// <summary>
        /// User slot.
        /// </summary>
        UserSlot,

        /// <summary>
        /// Command line slot.
        /// </summary>
        CmdSlot,

        /// <summary>
        /// Terminal slot.
        /// </summary>
        TermSlot,

        /// <summary>
        /// Debug slot.
        /// </summary>
        DebugSlot,
    }
}
