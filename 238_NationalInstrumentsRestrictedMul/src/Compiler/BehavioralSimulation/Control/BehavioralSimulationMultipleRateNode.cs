/*
 * Creates multirate harnesses for the candidate nodes that need one, then resolves and removes
 * every data-valid proxy found in the execution diagram. RequiresMultirateHarness accepts a data
 * accessor only when it is an input port and not a parameter port. Any other node is accepted
 * unless its exact type is listed in _unharnessedNodeTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    public static class BehavioralSimulationMultipleRateNode
    {
        public static void InjectMultirateHarnesses(this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> multipleRateNodeCandidates)
        {
            multipleRateNodeCandidates.Where(RequiresMultirateHarness)
                .SafeForEach(node => BehavioralSimulationMultipleRateHarness.Create(node.DfirRoot, node));

            var dfirRootBehavioralSimulationItems = dfirRoot.GetBehavioralSimulationAttributes();
            // ToArray takes a copy of the proxies first, so removing them does not alter the
            // sequence being iterated.
            dfirRootBehavioralSimulationItems.ExecutionDiagram
                .GetAllNodes().OfType<BehavioralSimulationDataValidProxy>()
                .ToArray()
                .SafeForEach(proxy => proxy.ResolveAndRemove());
        }

        private static bool RequiresMultirateHarness(Node node)
        {
            if (node is DataAccessor)
            {
                // Input-only top-level VIs should be harnessed, but not output-only.
                return BehavioralSimulationUtilities.IsInputPort(node)
                       && !BehavioralSimulationUtilities.IsParameterPort(node);
            }

            // The match uses GetType, so subclasses of the listed types are still harnessed.
            return !_unharnessedNodeTypes.Contains(node.GetType());
        }

        // Node types that should not be harnessed.
        private static readonly List<Type> _unharnessedNodeTypes = new List<Type>(new[]
        {
            typeof (Constant),
            typeof (NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.DataProbeNode),
            typeof (NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.BitEaterNode),
            typeof (FeedbackInputNode)
        });
    }
}
