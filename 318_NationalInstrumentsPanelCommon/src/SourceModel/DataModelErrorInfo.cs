using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A class wrapping a data model error with a possible reason
    /// </summary>
    public class DataModelErrorInfo
    {
        /// <summary>
        /// Both values are stored exactly as passed.
        /// </summary>
        public DataModelErrorInfo(SelectorInfoError error, SelectorInfo info)
        {
            Error = error;
            SelectorInfo = info;
        }

        /// <summary>
        /// The error belonging to the item. This error will most likely rename as None if the item 
        /// is selectable in the current owner's context
        /// </summary>
        public SelectorInfoError Error { get; private set; }

        /// <summary>
        /// The SelectorInfo owner of the error.
        /// </summary>
        public SelectorInfo SelectorInfo { get; private set; }
    }
}
