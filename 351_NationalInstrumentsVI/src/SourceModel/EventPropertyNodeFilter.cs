using System;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Filter to hide certain nested properties on NIEvent object properties
    /// </summary>
    internal sealed class EventPropertyNodeFilter : PropertyNodeFilter
    {
        private readonly string[] _hiddenProperties;
        private readonly string[] _hiddenFilterProperties;

        /// <summary>
        /// Constructor for EventPropertyNodeFilter
        /// </summary>
        /// <param name="hiddenProperties">Properties to hide for the event or its subproperties</param>
        /// <param name="hiddenFilterProperties">Properties to hide for filter objects</param>
        public EventPropertyNodeFilter(string[] hiddenProperties, string[] hiddenFilterProperties)
            : base(String.Empty)
        {
            _hiddenProperties = hiddenProperties;
            _hiddenFilterProperties = hiddenFilterProperties;
        }

        /// <summary>
        /// Filter to allow hiding of certain property nodes
        /// </summary>
        /// <param name="instance">Instance of the propery node who's properties we are going to filter</param>
        /// <param name="properties">Array of all of the properties that are going to be filtered</param>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            // The filter data string picks the hidden list: event node filter objects use the
            // filter list, everything else uses the general list.
            var hiddenProperties = instance.FilterProvider.FilterData == "PropertyFilteringDataForEventNode" ? _hiddenFilterProperties : _hiddenProperties;

            for (int i = 0; i < properties.Length; i++)
            {
                // Only the last member of the path is matched, so a hidden name is hidden at any
                // nesting depth. A null list here would throw.
                if (hiddenProperties.Contains(properties[i].Path.Last().MemberName))
                {
                    // The options are OR-ed in, so flags already set on the item are kept.
                    properties[i].Options |= PropertyItemOptions.NoDiagram | PropertyItemOptions.NotReadable;
                }
            }
        }

        internal string[] HiddenProperties { get { return _hiddenProperties; } }
        internal string[] HiddenFilterProperties { get { return _hiddenFilterProperties; } }
    }
}
