namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Data about a message to be displayed in the UI.
    /// </summary>
    /// <typeparam name="T">The type of the row content associated with the message.</typeparam>
    public class Message<T> : IMessage<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Message{T}"/> class.
        /// </summary>
        /// <param name="reportingRow">The reporting row.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="formattedText">The formatted text.</param>
        public Message(T reportingRow, MessageSeverity severity, string formattedText)
            : this(reportingRow, null, severity, formattedText)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Message{T}"/> class.
        /// </summary>
        /// <param name="reportingRow">The reporting row.</param>
        /// <param name="hintColumn">The hint column.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="formattedText">The formatted text.</param>
        public Message(T reportingRow, IDataColumn hintColumn, MessageSeverity severity, string formattedText)
        {
            // Values are set only here and every setter is private, so a message does not change
            // after construction.
            ReportingRowContent = reportingRow;
            // Null when the three-argument constructor was used, meaning the message names no
            // column.
            HintColumn = hintColumn;
            Severity = severity;
            FormattedText = formattedText;
        }

        /// <inheritdoc />
        public T ReportingRowContent { get; private set; }

        /// <inheritdoc />
        public IDataColumn HintColumn { get; private set; }

        /// <inheritdoc />
        public MessageSeverity Severity { get; private set; }

        /// <inheritdoc />
        public string FormattedText { get; private set; }
    }
}
