namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A scope the messages of its elements are grouped in (a source file's).
    /// </summary>
    public interface IMessageGroupScope
    {
        /// <summary>Gets the messages of the scope.</summary>
        IMessageCollection AllMessages { get; }
    }
}
