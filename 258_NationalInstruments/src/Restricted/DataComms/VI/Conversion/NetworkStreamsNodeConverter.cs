/*
 * Converts shared-variable dynamic nodes whose resource ID is one of four network stream read or
 * write kinds into DataComms nodes, named from a fixed table. Each old terminal's controller holds
 * a terminal ID, and a per-kind table turns that ID into an index in the new node's input or
 * output list. Inputs and outputs use separate lists, so both sides number from zero. Every output
 * terminal is mapped. The first three inputs are always mapped, while the fourth and fifth depend
 * on the node kind and on whether the old and new input counts agree.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    class NetworkStreamsNodeConverter : SingleTypeConversionTransformer<SharedVariableDynamicBase>
    {
        /// <summary>
        /// Resource IDs of the four node kinds handled here. Any other ID fails ShouldTransformOfT.
        /// </summary>
        private enum NetworkStreamsNodeResourceId
        {
            ReadSingleElementResourceId = 23797,
            ReadMultipleElementsResourceId = 23803,
            WriteSingleElementResourceId = 23798,
            WriteMultipleElementsResourceId = 23804,
        }

        /// <summary>
        /// Terminal IDs as stored on each old terminal's controller. They serve only as keys into
        /// the per-kind index tables.
        /// </summary>
        private enum NetworkStreamsOldTerminalId
        {
            ReferenceInTerminalId = 11,
            ReferenceOutTerminalId = 3,
            ErrorInTerminalId = 8,
            ErrorOutTerminalId = 0,
            DataInTerminalId = 10,
            DataOutTerminalId = 2,
            TimeoutTerminalId = 9,
            TimedoutTerminalId = 4,
            NumberOfElementsTerminalId = 7
        }

        /// <summary>
        /// Built once when the type initialises and shared by every conversion.
        /// </summary>
        private static readonly Dictionary<NetworkStreamsNodeResourceId, string> _resourceIdToName = CreateResourceIdToNodeNameMapping();
        /// <summary>
        /// For each node kind, maps an old terminal ID to a position in the new node's terminal
        /// list. For example, ReferenceIn maps to input 0 and ReferenceOut to output 0.
        /// </summary>
        private static readonly Dictionary<NetworkStreamsNodeResourceId, Dictionary<NetworkStreamsOldTerminalId, int>> _resourceIdToNewNodeTerminals = CreateResourceIdToNewNodeTerminalsMapping();

        private static bool IsReadResourceId(NetworkStreamsNodeResourceId resourceId)
        {
            return resourceId == NetworkStreamsNodeResourceId.ReadMultipleElementsResourceId ||
                   resourceId == NetworkStreamsNodeResourceId.ReadSingleElementResourceId;
        }

        /// <summary>
        /// The raw ID is cast without a range check, and an ID outside the enum simply matches none
        /// of the four values.
        /// </summary>
        protected override bool ShouldTransformOfT(SharedVariableDynamicBase obj)
        {
            var resourceId = (NetworkStreamsNodeResourceId)obj.ResourceId;
            return resourceId == NetworkStreamsNodeResourceId.ReadMultipleElementsResourceId ||
                   resourceId == NetworkStreamsNodeResourceId.ReadSingleElementResourceId ||
                   resourceId == NetworkStreamsNodeResourceId.WriteSingleElementResourceId ||
                   resourceId == NetworkStreamsNodeResourceId.WriteMultipleElementsResourceId;
        }

        /// <summary>
        /// Throws KeyNotFoundException when the terminal ID has no entry for that kind, and an
        /// out-of-range error when the index exceeds the new list.
        /// </summary>
        private NationalInstruments.SourceModel.Terminal GetTerminalFromMapping(IList<NationalInstruments.SourceModel.Terminal> terminals,
                                                                                NetworkStreamsOldTerminalId terminalId,
                                                                                NetworkStreamsNodeResourceId resourceId)
        {
            var terminalIndex = _resourceIdToNewNodeTerminals[resourceId][terminalId];
            return terminals[terminalIndex];
        }

        private void MapTerminal(ITerminalMapping terminalMapping,
                                 NetworkStreamsNodeResourceId resourceId,
                                 Terminal currentGenTerminal,
                                 IList<NationalInstruments.SourceModel.Terminal> nextGenTerminals)
        {
            // The old terminal's controller must be a SharedVariableDynamicDCO, because its
            // TerminalId selects the new terminal.
            var terminalId = (NetworkStreamsOldTerminalId)((SharedVariableDynamicDCO)currentGenTerminal.Controller).TerminalId;
            var nextGenTerminal = GetTerminalFromMapping(nextGenTerminals, terminalId, resourceId);
            terminalMapping.CreateTerminalMapping(currentGenTerminal, nextGenTerminal);
        }

        /// <summary>
        /// Each old output is mapped by its own terminal ID, so the order of the old list does not
        /// matter.
        /// </summary>
        private void MapOutputTerminals(ITerminalMapping terminalMapping, NetworkStreamsNodeResourceId resourceId, IEnumerable<Terminal> currentGenOutputTerminals, IList<NationalInstruments.SourceModel.Terminal> nextGenOutputTerminals)
        {
            foreach (var terminal in currentGenOutputTerminals)
            {
                MapTerminal(terminalMapping, resourceId, terminal, nextGenOutputTerminals);
            }
        }

        /// <summary>
        /// Old inputs are taken by position, while their destinations come from their terminal IDs.
        /// At least three old inputs must exist, and more when the conditions below hold.
        /// </summary>
        private void MapInputTerminals(ITerminalMapping terminalMapping, NetworkStreamsNodeResourceId resourceId, IList<Terminal> currentGenInputTerminals, IList<NationalInstruments.SourceModel.Terminal> nextGenInputTerminals)
        {
            MapTerminal(terminalMapping, resourceId, currentGenInputTerminals[0], nextGenInputTerminals);
            MapTerminal(terminalMapping, resourceId, currentGenInputTerminals[1], nextGenInputTerminals);

            // Workaround for read nodes whose wires are not completely specified
            bool isOutputArrayWired = !IsReadResourceId(resourceId) || currentGenInputTerminals.Count == nextGenInputTerminals.Count;
            // isOutputArrayWired is always true for writes, and for reads only when the old and
            // new input counts are equal.
            bool isMultipleElementsRead = (resourceId == NetworkStreamsNodeResourceId.ReadMultipleElementsResourceId);

            // The third old input is mapped for every node kind.
            MapTerminal(terminalMapping, resourceId, currentGenInputTerminals[2], nextGenInputTerminals);

            // Example: a read single node with 3 old inputs and 4 new ones is neither wired nor a
            // multiple read, so its fourth input is skipped.
            if (isOutputArrayWired || isMultipleElementsRead)
            {
                MapTerminal(terminalMapping, resourceId, currentGenInputTerminals[3], nextGenInputTerminals);
            }

            // The fifth input is mapped only for a multiple-element read whose input counts agree.
            // For example, 5 old and 5 new inputs map it, while 4 old against 5 new stop after the
            // fourth.
            if (isOutputArrayWired && isMultipleElementsRead)
            {
                MapTerminal(terminalMapping, resourceId, currentGenInputTerminals[4], nextGenInputTerminals);
            }
        }

        /// <summary>
        /// Looks up the new node name, asserting that the mapping holds it, and creates the node in
        /// the DataComms namespace. It then adds the node with the old bounds and label and maps
        /// outputs before inputs.
        /// </summary>
        protected override Task TransformOfTAsync(SharedVariableDynamicBase obj, BasicObjectConversionContext context)
        {
            string name;
            var resourceId = (NetworkStreamsNodeResourceId)obj.ResourceId;
            // If the ID is missing, name stays null and the assert logs the mismatch.
            var found = _resourceIdToName.TryGetValue(resourceId, out name);
            Log.Assert(1093920715u, found, "Node " + obj.ResourceId + " says it is supported, but is not in mapping");
            var nextVINode = context.VirtualInstrument.CreateNode<NationalInstruments.SourceModel.Node>(name, "http://www.ni.com/LabVIEW.DataComms");
            // The node is added and wired only when the resource ID passes the same filter used to
            // select objects.
            if (ShouldTransformOfT(obj))
            {
                context.VirtualInstrument.AddNode(nextVINode, obj.Bounds, obj.Label);
                MapOutputTerminals(context.TerminalMapping,
                                   resourceId,
                                   obj.OutputTerminals,
                                   nextVINode.OutputTerminals.ToList());
                MapInputTerminals(context.TerminalMapping,
                                  resourceId,
                                  obj.InputTerminals.ToList(),
                                  nextVINode.InputTerminals.ToList());
            }
            // The work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Names of the new DataComms nodes for the four resource kinds.
        /// </summary>
        private static Dictionary<NetworkStreamsNodeResourceId, string> CreateResourceIdToNodeNameMapping()
        {
            var toReturn = new Dictionary<NetworkStreamsNodeResourceId, string>();
            toReturn.Add(NetworkStreamsNodeResourceId.ReadMultipleElementsResourceId, "NWStreamReadMultipleElements");
            toReturn.Add(NetworkStreamsNodeResourceId.ReadSingleElementResourceId, "NWStreamsReadSingleElement");
            toReturn.Add(NetworkStreamsNodeResourceId.WriteMultipleElementsResourceId, "NWStreamsWriteMultipleElements");
            toReturn.Add(NetworkStreamsNodeResourceId.WriteSingleElementResourceId, "NWStreamsWriteSingleElement");
            return toReturn;
        }

        /// <summary>
        /// Builds the per-kind index tables. The write tables have no DataOut entry, and only read
        /// multiple has a NumberOfElements entry.
        /// </summary>
        private static Dictionary<NetworkStreamsNodeResourceId, Dictionary<NetworkStreamsOldTerminalId, int>> CreateResourceIdToNewNodeTerminalsMapping()
        {
            var readMultipleElementsTerminals = new Dictionary<NetworkStreamsOldTerminalId, int>();
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ReferenceInTerminalId, 0);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ErrorInTerminalId, 1);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.DataInTerminalId, 2);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.TimeoutTerminalId, 3);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.NumberOfElementsTerminalId, 4);
            // Output indices restart at 0 because they index the output list, not the input list.
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ReferenceOutTerminalId, 0);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ErrorOutTerminalId, 1);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.TimedoutTerminalId, 2);
            readMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.DataOutTerminalId, 3);

            var readSingleElementTerminals = new Dictionary<NetworkStreamsOldTerminalId, int>();
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ReferenceInTerminalId, 0);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ErrorInTerminalId, 1);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.DataInTerminalId, 2);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.TimeoutTerminalId, 3);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ReferenceOutTerminalId, 0);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ErrorOutTerminalId, 1);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.TimedoutTerminalId, 2);
            readSingleElementTerminals.Add(NetworkStreamsOldTerminalId.DataOutTerminalId, 3);

            var writeMultipleElementsTerminals = new Dictionary<NetworkStreamsOldTerminalId, int>();
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ReferenceInTerminalId, 0);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ErrorInTerminalId, 1);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.DataInTerminalId, 2);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.TimeoutTerminalId, 3);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ReferenceOutTerminalId, 0);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.ErrorOutTerminalId, 1);
            writeMultipleElementsTerminals.Add(NetworkStreamsOldTerminalId.TimedoutTerminalId, 2);

            var writeSingleElementTerminals = new Dictionary<NetworkStreamsOldTerminalId, int>();
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ReferenceInTerminalId, 0);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ErrorInTerminalId, 1);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.DataInTerminalId, 2);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.TimeoutTerminalId, 3);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ReferenceOutTerminalId, 0);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.ErrorOutTerminalId, 1);
            writeSingleElementTerminals.Add(NetworkStreamsOldTerminalId.TimedoutTerminalId, 2);

            var resourceIdToNewNodeTerminals = new Dictionary<NetworkStreamsNodeResourceId, Dictionary<NetworkStreamsOldTerminalId, int>>();
            resourceIdToNewNodeTerminals.Add(NetworkStreamsNodeResourceId.ReadMultipleElementsResourceId, readMultipleElementsTerminals);
            resourceIdToNewNodeTerminals.Add(NetworkStreamsNodeResourceId.ReadSingleElementResourceId, readSingleElementTerminals);
            resourceIdToNewNodeTerminals.Add(NetworkStreamsNodeResourceId.WriteMultipleElementsResourceId, writeMultipleElementsTerminals);
            resourceIdToNewNodeTerminals.Add(NetworkStreamsNodeResourceId.WriteSingleElementResourceId, writeSingleElementTerminals);

            return resourceIdToNewNodeTerminals;
        }
    }
}
