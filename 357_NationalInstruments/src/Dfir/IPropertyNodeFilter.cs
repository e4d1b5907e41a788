using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A filter that selects or adjusts the property items shown for a property node instance; its
    /// Identifier must be unique among filters, so two filters sharing a name would collide.
    /// </summary>
    public interface IPropertyNodeFilter
    {
        /// <summary>
        /// Returns the name of this filter which must be unique.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Applies the filter to the property items
        /// </summary>
        void FilterProperties(
            PropertyNodeInstance instance,
            PropertyItem[] properties);

        /// <summary>
        /// Gets the options to be applied to all property items of this filter.
        /// </summary>
        PropertyItemOptions Options { get; }

        /// <summary>
        /// Gets the default Sub Items applied by this property node filter
        /// </summary>
        IEnumerable<string> KnownSubItems { get; }

        /// <summary>
        /// Gets the IPropertyNodeSubItemKind for this filter
        /// </summary>
        IPropertyNodeSubItemKind SubItemKind { get; }
        
        /// <summary>
        /// Gets the default set of sub item strings for this PNCF
        /// </summary>
        string DefaultSubItemString { get; }
    }
}
