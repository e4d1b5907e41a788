using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Indicates whether none, one or multiple selections need to be included in the
    /// configuration dialog of TableView Controls or Indicators for defining the additional column headings.
    /// </summary>
    public enum XColumnsSelectionMode
    {
        /// <summary>
        /// No selection dialog needs to be created.
        /// </summary>
        None,

        /// <summary>
        /// A single selection dialog needs to be created.
        /// </summary>
        One,

        /// <summary>
        /// An a multi-selection dialog needs to be created.
        /// </summary>
        Multiple
    }
}
