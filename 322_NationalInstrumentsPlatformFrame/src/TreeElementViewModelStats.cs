namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Holds a label and an integer count for display. Both properties can be set, so the values
    /// given to the constructor can be changed later.
    /// </summary>
    public class TreeElementViewModelStats
    {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value { get; set; }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeElementViewModelStats" /> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="value">The value.</param>
        public TreeElementViewModelStats(string label, int value)
        {
            Label = label;
            Value = value;
        }
        #endregion
    }
}
