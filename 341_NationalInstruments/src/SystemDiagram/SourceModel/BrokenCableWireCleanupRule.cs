using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Removes broken segments from a wire when an element of the page is deleted.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("SystemManagementDefinition")]
    internal sealed class BrokenCableWireCleanupRule : FilteredRule
    {
        /// <inheritdoc/>
        public override Guid Bucket
        {
            get
            {
                return DataStructureCompletionFilteredRuleBucket.Guid;
            }
        }

        /// <inheritdoc />
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Find all cables that reference removed elements.
            foreach (var cable in provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes
                .Where(c => c.Kind == OwnerChangeKind.Remove)
                .Select(c => c.OldOwner)
                .OfType<CableWire>()
                .Where(w => w.IsBroken))
            {
                // Try removing broken segments.
                cable.RemoveBrokenSegments(Enumerable.Empty<Terminal>());
            }
        }
    }
}
