namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Global offsets of the fields in the 34-byte reply to a favor item read (GetFavorItem): the
    /// name fills the 30 bytes before Name, then one byte each for the paired flag, the connected
    /// flag and the two-byte device type.
    /// </summary>
    public enum DirectMemorySegment
    {
        /// <summary>End of the name field, where the paired flag is stored.</summary>
        Name = 30,

        /// <summary>Where the connected flag is stored.</summary>
        Type = 31,

        /// <summary>Where the device type is stored.</summary>
        Size = 32,
    }
}
