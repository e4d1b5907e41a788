using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// The ArgSegementDefinition that gets value from an UIXML file
    /// </summary>
    public class StringArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the value as defined in the UIXML file
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Gets the arg segment value, it is simply the Value defined in the UIXML file
        /// </summary>
        /// <param name="appID">Input param, not used here</param>
        /// <param name="bag">Input param, not used here</param>
        /// <returns>The value as defined in the UIXML file</returns>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // Ignores appID and bag. Returns Value unchanged, which is null if it was never set.
            return Value;
        }
    }
}
