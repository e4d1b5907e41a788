/*
 * Wires newly inserted cable wires to the cabling terminals of their channel's ports. Execute
 * picks out inserted cable wires that have a channel but no joints yet. For every endpoint port of
 * the channel, it collects the movable cabling terminals found through the system document content
 * manager, then connects them inside the wire's root diagram. The rule also runs on intermediate
 * transactions and belongs to the data structure completion bucket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <inheritdoc />
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword(NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDesignDefinition.ModelDefinitionTypeString)]
    internal sealed class DiscoveredHardwareCablingRule : FilteredRule
    {
        public override bool ShouldRunOnIntermediateTransactions
        {
            get { return true; }
        }

        public override Guid Bucket
        {
            get { return DataStructureCompletionFilteredRuleBucket.Guid; }
        }

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            foreach (var cableWire in GetNewEmptyCableWires(provider))
            {
                var root = cableWire.GetFirstAncestorOfType<RootDiagram>();

                var terminalsForChannel = GetTerminalsForChannel(cableWire.Channel);

                MoveableCablingTerminal? firstTerminal = null;
                foreach (var terminal in terminalsForChannel)
                {
                    // Example with terminals A, B and C: the first pass makes a joint at (0,0) on
                    // the cable and wires it to A, and later passes wire A to B and A to C, so
                    // every later terminal hangs off the first. With no terminals, no joint is
                    // created.
                    var wiringStart = firstTerminal == null ? cableWire.MakeJoint(new SMPoint(0, 0)) : firstTerminal as IWiringStart;
                    firstTerminal ??= terminal;
                    root.WireBetween(wiringStart, terminal);
                }
            }
        }

        private IEnumerable<CableWire> GetNewEmptyCableWires(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes
                .Where(x=>x.Kind == OwnerChangeKind.Insert)
                .Select(x=>x.Target)
                .OfType<CableWire>()
                .Where((w => (w.Channel != null) && !w.Joints.Any()));
        }

        private IEnumerable<MoveableCablingTerminal> GetTerminalsForChannel(IChannel channel)
        {
            // Get the document content manager
            var contentManager = DocumentModelUtilities.FindSystemDocumentContentManager(channel);

            return channel.Endpoints.SelectMany(p => GetTerminalsForPort(p, contentManager));
        }

        private IEnumerable<MoveableCablingTerminal> GetTerminalsForPort(IPort port, ISystemDocumentContentManager contentManager)
        {
            // A port with no document content adds no terminals, so a channel whose ports all lack
            // content yields an empty sequence and its wire stays unconnected.
            if (!contentManager.TryGetSystemDocumentContent(port, out var documents))
            {
                return Enumerable.Empty<MoveableCablingTerminal>();
            }

            return documents.OfType<MoveableCablingTerminal>();
        }
    }
}
