using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// XmlArgumentSegmentDefinition is an abstract class representing segments of
    /// a message string. An AppArgSegmentDefinition is for content from t
    /// he applications, such as support phone number.
    /// </summary>
    public abstract class ArgSegmentDefinition
    {
        /// <summary>
        /// Segments are concatenated in order to build a full string, as BrowseAction.GetUrl does.
        /// </summary>
        public abstract string GetValue(string appID, PropertyBag bag);
        
        protected ArgSegmentDefinition()
        {
        }

        public virtual string Name { get; internal set; }
    }
}
