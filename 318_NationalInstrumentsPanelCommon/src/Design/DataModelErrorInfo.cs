namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Pairs a selector info error with the selector info data model it belongs to.
    /// </summary>
    public class DataModelErrorInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelErrorInfo"/> class.
        /// </summary>
        public DataModelErrorInfo(SelectorInfoError error, SelectorInfoDataModel info)
        {
            // Both values are stored as given, with no null check, and the setters are private, so
            // the pair does not change after construction.
            Error = error; 
            SelectorInfo = info;
        }

        /// <summary>
        /// Property for Error
        /// </summary>
        public SelectorInfoError Error { get; private set; }
        
        /// <summary>
        /// Property for SelectorInfo
        /// </summary>
        public SelectorInfoDataModel SelectorInfo { get; private set; }
    }
}
