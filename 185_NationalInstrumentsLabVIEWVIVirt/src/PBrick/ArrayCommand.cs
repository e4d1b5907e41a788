namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>A Subcommands of PBrick OpCode ArrayCommand</summary>
    public enum ArrayCommand
    {
        /// <summary>Delete an array.</summary>
        Delete,

        /// <summary>Create an 8-bit array.</summary>
        Create8,

        /// <summary>Create a 16-bit array.</summary>
        Create16,

        /// <summary>Create a 32-bit array.</summary>
        Create32,

        /// <summary>Create a float(32-bit) array.</summary>
        CreateF,

        /// <summary>Resize an array.</summary>
        Resize,

        /// <summary>Fill an array with a specified value.</summary>
        Fill,

        /// <summary>Copy an array to another array.</summary>
        Copy,

        /// <summary>Initialize 8-bit array</summary>
        Init8,

        /// <summary>Initialize 16-bit array</summary>
        Init16,

        /// <summary>Initialize 32-bit array</summary>
        Init32,

        /// <summary>Initialize float(32-bit) array</summary>
        InitF,

        /// <summary>Returns the dimension sizes of an array.</summary>
        Size,
    }
}
