/*
 * Exposes component subtype lists through IComponentSubtypeSupportInfo. The constructor only hands
 * the metadata dictionary to MetadataViewBase.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    internal sealed class ComponentSubtypeSupportMetadataView : MetadataViewBase, IComponentSubtypeSupportInfo
    {
        public ComponentSubtypeSupportMetadataView(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <summary>
        /// Private setters keep all four lists read-only for callers of the interface.
        /// </summary>
        public IEnumerable<string> ExportedComponentSubtypes { get; private set; }

        public IEnumerable<string> TopLevelComponentSubtypes { get; private set; }

        public IEnumerable<string> AlwaysIncludedComponentSubtypes { get; private set; }

        public IEnumerable<string> SupportedComponentSubtypes { get; private set; }
    }
}
