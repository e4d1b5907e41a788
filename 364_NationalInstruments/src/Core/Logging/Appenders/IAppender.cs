namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// The mechanism by which log data is presented to the user.
    /// </summary>
    public interface IAppender
    {
        /// <summary>
        /// Called when a new string is received by the underlying log.
        /// </summary>
        /// <param name="sender">who raised the event</param>
        /// <param name="e">Event args without a custom Write method</param>
        void LineAppended(object sender, LineAppendedEventArgs e);
    }
}
