using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// An arg segment used in rendering a string.
    /// </summary>
    public class StringArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the value of the segment.
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Gets the value of the segment.
        /// </summary>
        /// <param name="appID">The app ID.</param>
        /// <param name="bag">The bag.</param>
        /// <returns>The value of the segment.</returns>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // The text is fixed and does not depend on appID or the bag.
            return Value;
        }
    }
}
