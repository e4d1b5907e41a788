namespace NationalInstruments.Core
{
    /// <summary>
    /// Receives the lines written to a <see cref="CoreEventLog"/>.
    /// </summary>
    public interface IAppender
    {
        void LineAppended(object sender, LineAppendedEventArgs e);
    }
}
