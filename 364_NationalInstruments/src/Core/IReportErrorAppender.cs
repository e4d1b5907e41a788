namespace NationalInstruments.Core
{
    /// <summary>
    /// Receives the errors that are reported.
    /// </summary>
    public interface IReportErrorAppender
    {
        void ErrorReported(object sender, ErrorReportedEventArgs e);
    }
}
