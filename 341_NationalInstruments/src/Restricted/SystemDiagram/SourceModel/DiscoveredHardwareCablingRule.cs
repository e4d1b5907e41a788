/*
 * Completes newly inserted cable wires on a system diagram by wiring them to the cabling terminals
 * found for their channel's endpoints. Execute takes the owner-change inserts from the transaction
 * cache and keeps only cable wires that have a channel and no joints yet. It then collects
 * terminals through the channel's system document content manager, one port at a time. Because the
 * rule also runs on intermediate transactions, the no-joints filter makes it skip any wire that
 * already has joints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal class DiscoveredHardwareCablingRule : FilteredRule
    {
        public override bool ShouldRunOnIntermediateTransactions => true;
        public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            foreach (var wire in GetNewEmptyCableWires(provider))
            {
                var rootDiagram = wire.GetFirstAncestorOfType<RootDiagram>();
                var terminals = GetTerminalsForChannel(wire.Channel);
                MoveableCablingTerminal mover = null;
                // The first terminal is wired from a new joint made on the wire at the origin, and
                // it then becomes the start point for every later terminal. With terminals A, B
                // and C this gives joint to A, A to B and A to C. When there are no terminals,
                // nothing is wired.
                foreach (var terminal in terminals)
                {
                    IWiringStart wiringStart;
                    if (mover == null)
                    {
                        wiringStart = wire.MakeJoint(new SMPoint(0f, 0f));
                        mover = terminal;
                    }
                    else
                    {
                        wiringStart = mover;
                    }

                    rootDiagram.WireBetween(wiringStart, terminal);
                }
            }
        }

        private IEnumerable<CableWire> GetNewEmptyCableWires(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes
                .Where(x => x.Kind == OwnerChangeKind.Insert)
                .Select(x => x.Target)
                .OfType<CableWire>()
                .Where(w => w.Channel != null && !w.Joints.Any());
        }

        private IEnumerable<MoveableCablingTerminal> GetTerminalsForChannel(IChannel channel)
        {
            var manager = channel.FindSystemDocumentContentManager();
            return channel.Endpoints.SelectMany(p => GetTerminalsForPort(p, manager));
        }

        private IEnumerable<MoveableCablingTerminal> GetTerminalsForPort(IPort port, ISystemDocumentContentManager contentManager)
        {
            // A port with no system document content adds no terminals, so the other endpoints of
            // the channel are still wired.
            if (!contentManager.TryGetSystemDocumentContent(port, out var content))
            {
                return Enumerable.Empty<MoveableCablingTerminal>();
            }

            return content.OfType<MoveableCablingTerminal>();
        }
    }
}
