namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Metadata of the control a data item was captured from.
    /// </summary>
    public interface IControlMetadata
    {
        /// <summary>
        /// Gets a serialized string containing the persisted state of the control.
        /// </summary>
        string ControlSettings { get; }

        /// <summary>
        /// Gets the name of the control.
        /// </summary>
        string ControlName { get; }

        /// <summary>
        /// Gets the data type of the control.
        /// </summary>
        string ControlType { get; }

        /// <summary>
        /// Gets the kind of control (Control or Indicator).
        /// </summary>
        string ControlKind { get; }

        /// <summary>
        /// Gets whether the data written to the control is buffered.
        /// </summary>
        bool ControlIsBuffered { get; }
    }
}
