using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Defines a String type launch segment
    /// </summary>
    public class StringArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// Initializes a new instance of StringArgSegment
        /// </summary>
        public StringArgSegment()
        {
            // Name defaults to empty because a string segment supplies its text through Value
            // instead.
            Name = string.Empty;
        }

        /// <summary>
        /// Gets the value for <see cref="Value"/>
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Gets the value of this launch segment
        /// </summary>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // appID and bag are ignored; the value is fixed when the XML is read and may be null.
            return Value;
        }
    }
}
