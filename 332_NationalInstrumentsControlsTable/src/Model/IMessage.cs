namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Data about a message to be displayed in the UI.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Gets the column for which the message is reported for.
        /// </summary>
        IDataColumn HintColumn { get; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        MessageSeverity Severity { get; }

        /// <summary>
        /// Gets the formatted text of the message to be displayed.
        /// </summary>
        string FormattedText { get; }
    }

    /// <summary>
    /// Data about a message to be displayed in the UI.
    /// </summary>
    /// <typeparam name="T">The type of the row content associated with the message.</typeparam>
    public interface IMessage<out T> : IMessage
    {
        /// <summary>
        /// Gets the reporting row content.
        /// </summary>
        T ReportingRowContent { get; }
    }
}
