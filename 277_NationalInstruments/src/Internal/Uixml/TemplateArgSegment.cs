using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Defines an argument template used in a launch command
    /// </summary>
    public class TemplateArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the Prefix portion of the template
        /// </summary>
        public string Prefix { get; internal set; }

        /// <summary>
        /// Gets the Suffix portion of the template
        /// </summary>
        public string Suffix { get; internal set; }

        /// <summary>
        /// Gets the value of this launch segment
        /// </summary>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // The template returns only its Name; Prefix and Suffix are not applied here.
            return Name;
        }
    }
}
