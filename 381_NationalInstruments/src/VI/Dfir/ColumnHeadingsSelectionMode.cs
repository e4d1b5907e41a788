using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Indicates whether none, one or multiple selections need to be included in the
    /// configuration dialog of TableView Controls or Indicators for defining the column headings.
    /// </summary>
    public enum ColumnHeadingsSelectionMode
    {
        /// <summary>
        /// No selection dialog needs to be created.
        /// </summary>
        None,

        /// <summary>
        /// A single selection dialog needs to be created.
        /// </summary>
        Once,

        /// <summary>
        /// An individual selection dialog needs to be created for each added column.
        /// </summary>
        OnePerSegment
    }
}
