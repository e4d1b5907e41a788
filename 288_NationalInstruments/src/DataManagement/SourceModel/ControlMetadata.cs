namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This class allows exchanging and querying meta data about a control used for an acquisition.
    /// </summary>
    public sealed class ControlMetadata : IControlMetadata
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controlName">The name of the control.</param>
        /// <param name="controlSettings">The settings the specify the storage or display data.</param>
        /// <param name="controlType">The ValriTor of the control.</param>
        /// <param name="controlKind">The kind of the control.</param>
        /// <param name="controlIsBuffered">True if the control is streaming.</param>
        public ControlMetadata(string controlName, string controlSettings, string controlType, string controlKind, bool controlIsBuffered)
        {
            // Only stores values; none are checked, so null strings are kept as given.
            ControlSettings = controlSettings;
            ControlName = controlName;
            ControlType = controlType;
            ControlKind = controlKind;
            ControlIsBuffered = controlIsBuffered;
        }

        /// <inheritdoc/>
        public string ControlSettings { get; }

        /// <inheritdoc/>
        public string ControlName { get; }

        /// <inheritdoc/>
        public string ControlType { get; }

        /// <inheritdoc/>
        public string ControlKind { get; }

        /// <inheritdoc/>
        public bool ControlIsBuffered { get; }
    }
}
