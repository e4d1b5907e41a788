namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// The kind of native library a method calls.
    /// </summary>
    public enum LibraryCallType
    {
        Other = 0,
    }
}
