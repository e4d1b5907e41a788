/*
 * Clears the broken segments of broken cable wires once a transaction removes something they own.
 * It reads the owner-change cache, keeps only removals, takes each old owner that is a broken
 * CableWire, and calls RemoveBrokenSegments on it.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Rule to clear the <see cref="Wire.BrokenSegments"/> when any part of their owner tree is deleted.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("SystemManagementDefinition")]
    internal class BrokenCableWireCleanupRule : FilteredRule
    {
        /// <inheritdoc />
        public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;

        /// <inheritdoc />
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // The query is lazy and runs in the loop below. Nothing removes duplicates, so a wire
            // that lost several components comes back once per removal.
            var ownerChangeTransactions = provider
                .QueryFilter<OwnerChangeFilteredTransactionCache>()
                .Changes
                .Where(c => c.Kind == OwnerChangeKind.Remove)
                .Select(c => c.OldOwner)
                .OfType<CableWire>()
                .Where(w => w.IsBroken);

            foreach (var wire in ownerChangeTransactions)
            {
                // The terminal sequence passed here is empty, not a chosen set of terminals.
                wire.RemoveBrokenSegments(Enumerable.Empty<Terminal>());
            }
        }
    }
}
