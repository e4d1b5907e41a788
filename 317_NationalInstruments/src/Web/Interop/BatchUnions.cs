namespace NationalInstruments.Web.Interop
{
    /// <summary>
    /// The kinds of update data an <see cref="UpdateItem"/> carries (its FlatBuffers union tag), in the order the
    /// batch schema declares its tables.
    /// </summary>
    public enum UpdateData : byte
    {
        NONE = 0,
        BatchUpdateFromJson = 1,
        BatchUpdateFromBuffer = 2,
        BatchUpdateFromOffset = 3,
    }

    /// <summary>
    /// The kinds of data a <see cref="BatchUpdateFromOffset"/> points at (its FlatBuffers union tag).
    /// </summary>
    public enum AnyType : byte
    {
        NONE = 0,
        UnknownTable = 1,
    }
}
