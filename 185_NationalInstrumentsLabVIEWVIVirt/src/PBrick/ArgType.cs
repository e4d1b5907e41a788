using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>PBrick opcode argument types</summary>
    public enum ArgType
    {
        /// <summary>Integer number</summary>
        Integer,

        /// <summary>Floating point number</summary>
        FloatingPoint,

        /// <summary>string</summary>
        String,

        /// <summary>an array</summary>
        Array,

        /// <summary>an offset to local data.</summary>
        LocalOffset,

        /// <summary>an offset to global data.</summary>
        GlobalOffset,

        /// <summary>an output variable</summary>
        VariableOut,

        /// <summary>offset to a label address in VM code</summary>
        LabelOffset,

        /// <summary>NXT obj # (index)</summary>
        ObjectId,

        /// <summary>Index of Program slot (0-4)</summary>
        ProgramSlot,

        /// <summary>System info-related commands</summary>
        InfoCommand,

        /// <summary>Extend the 'string' type</summary>
        StringCommand,

        /// <summary>Extend the 'file I/O' related commands</summary>
        FileCommand,

        /// <summary>Extend the 'memory management' related commands</summary>
        MemoryCommand,

        /// <summary>B.4 Extend the 'array' type</summary>
        ArrayCommand,

        /// <summary>Extend the 'UI write' commands</summary>
        UiWriteCommand,

        /// <summary>Extend the 'UI read' commands</summary>
        UiReadCommand,

        /// <summary>Extend the 'UI draw' commands</summary>
        UiDrawCommand,

        /// <summary>Extend the 'Sound' commands</summary>
        SoundCommand,

        /// <summary>Extend the 'filename' commands</summary>
        FileNameCommand,
    }
}
