/*
 * Turns each wire of a block diagram into a FIFO plan, then rewrites the diagram to match. The
 * constructor sorts every connected wire branch into one of three kinds: a data port linked to an
 * actor, a parameter port feeding an actor, or an actor-to-actor link that gets a FIFO with its
 * own depth and empty threshold. Callers then register the data accessors standing at actor
 * terminals and the connection info for each parameterized actor. DropAndConnectFIFONodesAsync
 * reads all of these maps. It inserts FIFO nodes, swaps ports for local FIFO accessors, injects
 * parameter-port processing through the combiner and adds a front-matter FIFO per parameterized
 * actor, so every registration must happen before it runs.
 */
using NationalInstruments.Fpga.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;


namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling
{
    /// <summary>
    /// Determines where FIFOs were added to the block diagram
    /// </summary>
    public class FIFOManager
    {
        /// <summary>
        /// Assigned once, at the end of the constructor, from the local set at its start.
        /// </summary>
        private int _fifoId;

        /// <summary>
        /// Keyed by the downstream actor input terminal of an actor-to-actor branch; each FIFO
        /// carries the depth and empty threshold chosen for that branch.
        /// </summary>
        public Dictionary<Terminal, FIFO> InputTermToFIFOMap { get; private set; }
        /// <summary>
        /// Keyed by the upstream output terminal; the list gathers every downstream input terminal
        /// reached from it, so a branched wire gives a list longer than one.
        /// </summary>
        public Dictionary<Terminal, List<Terminal>> OutputTermToMatedInputTermsListMap { get; private set; }
        /// <summary>
        /// Filled through AddAccessorForInputTerminal; DropAndConnectFIFONodesAsync replaces these
        /// accessors with connections to FIFO nodes.
        /// </summary>
        public Dictionary<Terminal, DataAccessor> ActorInputTermToDataAccessorMap { get; private set; }
        public Dictionary<Terminal, DataAccessor> ActorOutputTermToDataAccessorMap { get; private set; }
        /// <summary>
        /// Data ports that get rewired to local FIFO accessors, plus parameter ports whose branch
        /// reaches a BitEaterNode.
        /// </summary>
        public IList<DataAccessor> Ports { get; private set; }
        /// <summary>
        /// Left null when the constructor receives no parameter ports, and
        /// DropAndConnectFIFONodesAsync skips all parameter handling in that case.
        /// </summary>
        public IList<DataAccessor> ParameterPorts { get;private set; }
        /// <summary>
        /// Holds the actor-side terminal of each port: the wire's source terminal when the port is
        /// the sink, and the connected terminal when the port is the source.
        /// </summary>
        public Dictionary<DataAccessor, Terminal> PortToConnectedTerminalMap { get; private set; }

        /// <summary>
        /// For each parameter port, the distinct actors it feeds, taken as the structure-preferring
        /// parent of the receiving terminal.
        /// </summary>
        private Dictionary<DataAccessor, List<Node>> _parameterPortToActorMap;
        /// <summary>
        /// Item1 is the accessor replaced by the actor's front-matter FIFO, Item2 is the FIFO-ready
        /// accessor feeding the compound AND, and Item3 maps each parameter port to the actor
        /// terminal that receives its found index.
        /// </summary>
        private Dictionary<Node, Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>>> _actorToParameterizationConnectionInfoMap;


        /// <summary>
        /// A null or empty parameterPorts leaves both ParameterPorts and _parameterPortToActorMap
        /// null.
        /// </summary>
        public FIFOManager(DfirRoot vi, IEnumerable<DataAccessor> parameterPorts)
        {
            InputTermToFIFOMap = new Dictionary<Terminal, FIFO>();
            OutputTermToMatedInputTermsListMap = new Dictionary<Terminal, List<Terminal>>();
            ActorInputTermToDataAccessorMap = new Dictionary<Terminal, DataAccessor>();
            ActorOutputTermToDataAccessorMap = new Dictionary<Terminal, DataAccessor>();
            Ports = new List<DataAccessor>();
            PortToConnectedTerminalMap = new Dictionary<DataAccessor, Terminal>();
            // Port compile entries are matched to ports by DataItem name and updated in place with
            // type, depth and threshold.
            var portCompileInfoList = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(vi).PortCompileData;

            if (parameterPorts != null && parameterPorts.Any())
            {
                _parameterPortToActorMap = new Dictionary<DataAccessor, List<Node>>();
                ParameterPorts = new List<DataAccessor>(parameterPorts);
            }
            int vidiagid = 5;
            // Only wires with a connected source are used, and each connected output terminal of a
            // wire is handled as its own branch.
            foreach (var wire in vi.BlockDiagram.Nodes.OfType<Wire>())
            {
                Terminal sourceTerminal = wire.SourceTerminal.ConnectedTerminal;
                if (sourceTerminal != null)
                {
                    foreach (Terminal t in wire.Terminals.Where(t => t.Direction == Direction.Output))
                    {
                        if (t.IsConnected)
                        {
                            
                            var channelProps = DSPDHelpers.GetBufferProperties(wire);
                            int fifoDepth;
                            int fifoThreshold;
                            
                            // A forced depth wins and is coerced against the threshold. With no
                            // forced depth, a parameter-port source gets threshold 3 and a depth
                            // coerced from 1. Any other source keeps the wire's buffer depth
                            // uncoerced.
                            if (channelProps.ForcedDepth > 0)
                            {
                                 // The threshold never drops below 3: RequiredSpacesOrElements of
                                 // 8 gives 8, and 1 gives 3.
                                 fifoThreshold = Math.Max(sourceTerminal.GetTerminalAttributes().RequiredSpacesOrElements, 3);
                                fifoDepth = FIFOHelpers.CoerceFIFODepth(t.DataType, channelProps.ForcedDepth, fifoThreshold); 
                            }
                            else
                            {
                                if (sourceTerminal.GetParentNode().IsParameterPort())
                                {
                                    fifoThreshold = 3;
                                    fifoDepth = FIFOHelpers.CoerceFIFODepth(t.DataType, 1, fifoThreshold);
                                }
                                else
                                {
                                    fifoThreshold = Math.Max(sourceTerminal.GetTerminalAttributes().RequiredSpacesOrElements, 3);
                                    fifoDepth = channelProps.Depth;
                                }
                            }
                            Terminal connectedTerminal = t.ConnectedTerminal;
                            // The port sits at the downstream end, so the actor-side terminal is
                            // the wire's source.
                            if (connectedTerminal.ParentNode is DataAccessor)
                            {
                                // Save info about the port for compile data
                                DataAccessor associatedAccessor = connectedTerminal.ParentNode as DataAccessor;
                                Ports.Add(associatedAccessor);
                                PortToConnectedTerminalMap[associatedAccessor] = sourceTerminal;
                                // The match is the first entry with the accessor's name, and
                                // Log.Assert reports when none exists.
                                var compileInfo = portCompileInfoList.FirstOrDefault(p => p.Name.Equals(associatedAccessor.DataItem.Name));
                                Log.Assert(2079560053, compileInfo != null, "Could not find port compile info associated with data port");
                                compileInfo.ParameterType = connectedTerminal.DataType;
                                compileInfo.FifoDepth = fifoDepth;
                                compileInfo.FifoEmptyThreshold = fifoThreshold;
                            }
                            else if (sourceTerminal.ParentNode is DataAccessor)
                            {
                                // Save info about the port for compile data
                                DataAccessor associatedAccessor = sourceTerminal.ParentNode as DataAccessor;
                                var portCompileInfo = portCompileInfoList.FirstOrDefault(p => p.Name.Equals(associatedAccessor.DataItem.Name));
                                Log.Assert(747479693,portCompileInfo != null, "Could not find port compile info associated with data port");
                                portCompileInfo.ParameterType = sourceTerminal.DataType;
                                portCompileInfo.FifoDepth = fifoDepth;
                                portCompileInfo.FifoEmptyThreshold = fifoThreshold;
                                
                                // We should ignore parameter ports for the purpose of FIFO bookkeeping because
                                // They are handled by the parameter combining
                                if (!associatedAccessor.IsParameterPort() || connectedTerminal.ParentNodePreferringStructures() is BitEaterNode)
                                {
                                    Ports.Add(associatedAccessor);
                                    PortToConnectedTerminalMap[associatedAccessor] = connectedTerminal;
                                }
                                else
                                {
                                    List<Node> parameterizedActors = new List<Node>();
                                    // Creates the per-port actor list on first use. The Contains
                                    // check keeps an actor listed once when several branches from
                                    // one port reach it.
                                    if (!_parameterPortToActorMap.ContainsKey(associatedAccessor))
                                    {
                                        _parameterPortToActorMap.Add(associatedAccessor, new List<Node>());
                                    }
                                    parameterizedActors = _parameterPortToActorMap[associatedAccessor];
                                    Node parameterizedActor = connectedTerminal.ParentNodePreferringStructures();
                                    
                                    if (!parameterizedActors.Contains(parameterizedActor))
                                    {
                                        parameterizedActors.Add(connectedTerminal.ParentNodePreferringStructures());
                                    }
                                }
                            }
                            else //Standard, non stream connections
                            {
                                // Each downstream input terminal maps to exactly one FIFO, since
                                // Dictionary.Add throws on a repeated key.
                                FIFO fifo = new FIFO(fifoDepth, sourceTerminal.DataType, vi, fifoThreshold);
                                InputTermToFIFOMap.Add(connectedTerminal, fifo);
                                // Groups downstream inputs under their upstream output so that
                                // DropAndConnectFIFONodesAsync can pair them.
                                if (!OutputTermToMatedInputTermsListMap.ContainsKey(sourceTerminal))
                                {
                                    OutputTermToMatedInputTermsListMap.Add(sourceTerminal, new List<Terminal>());
                                }

                                OutputTermToMatedInputTermsListMap[sourceTerminal].Add(connectedTerminal);
                            }

                        }
                    }
                }
            }

            _fifoId = vidiagid;
        }

        /// <summary>
        /// A second registration for the same terminal is reported through Log.Assert and the first
        /// accessor is kept.
        /// </summary>
        public void AddAccessorForInputTerminal(Terminal inputTerminal, DataAccessor accessor)
        {
            if (!ActorInputTermToDataAccessorMap.ContainsKey(inputTerminal))
            {
                ActorInputTermToDataAccessorMap.Add(inputTerminal, accessor);
            } 
            else
            {
                Log.Assert(3382976663, false, "Adding multiple accessors to the map");
            }
        }

        /// <summary>
        /// The map is created lazily on the first registration. Dictionary.Add throws on a repeated
        /// node whatever the assert does.
        /// </summary>
        public void RegisterParameterizedActorConnectionInfo(Node parameterizedNode, Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>> actorConnectionInfo)
        {
            if (_actorToParameterizationConnectionInfoMap == null)
            {
                _actorToParameterizationConnectionInfoMap =
                    new Dictionary<Node, Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>>>();
            }
            Log.Assert(3771739440, !_actorToParameterizationConnectionInfoMap.ContainsKey(parameterizedNode),
                        "Attempting to add multiple copies of a parameterizedActor's connection info");

            _actorToParameterizationConnectionInfoMap.Add(parameterizedNode, actorConnectionInfo);
        }

        /// <summary>
        /// A second registration for the same terminal is reported through Log.Assert and the first
        /// accessor is kept.
        /// </summary>
        public void AddAccessorForOutputTerminal(Terminal outputTerminal, DataAccessor accessor)
        {
            if (!ActorOutputTermToDataAccessorMap.ContainsKey(outputTerminal))
            {
                ActorOutputTermToDataAccessorMap.Add(outputTerminal, accessor);
            }
            else
            {
                Log.Assert(1648052155, false, "Adding multiple accessors to the map");
            }
        }

        /// <summary>
        /// Runs in three phases: actor-to-actor FIFOs, data ports, then parameter ports. Parameter
        /// ports are removed last because their injection still reads their data items and domains.
        /// </summary>
        internal async Task DropAndConnectFIFONodesAsync(ParameterCombiner combiner)
        {
            foreach (Terminal nodeOutputTerminal in OutputTermToMatedInputTermsListMap.Keys)
            {
                List<Terminal> mateInputTerminals = OutputTermToMatedInputTermsListMap[nodeOutputTerminal];

                // Only a single mated input per output is supported; a branched or empty list is
                // reported through Log.Assert.
                Log.Assert(3962979246, (mateInputTerminals.Count() <= 1),
                    "Wire branch detected. Cannot be handled now");

                Log.Assert(2184350074, mateInputTerminals.Count() != 0, "Mated terminal not found");
                Terminal mateinputTerminal = mateInputTerminals[0];


                FIFO fifo = InputTermToFIFOMap[mateinputTerminal];
                Log.Assert(3039710014, fifo != null, "FIFO assertion failure");

                // Both the upstream and the downstream actor accessors are replaced by connections
                // to the terminal that DropFIFONode returns.
                Terminal fifoInputNodeTerminal = fifo.DropFIFONode();

                Log.Assert(3759923554, ActorInputTermToDataAccessorMap.ContainsKey(mateinputTerminal), "FIFO assertion failure");
                ActorInputTermToDataAccessorMap[mateinputTerminal].ReplaceAccessorWithNodeConnection(fifoInputNodeTerminal);

                Log.Assert(130817825, ActorOutputTermToDataAccessorMap.ContainsKey(nodeOutputTerminal), "FIFO assertion failure");
                ActorOutputTermToDataAccessorMap[nodeOutputTerminal].ReplaceAccessorWithNodeConnection(fifoInputNodeTerminal);                   
            }

            foreach (var port in Ports)
            {
                var vi = port.DfirRoot;

                var wirePortToConnect = PortToConnectedTerminalMap[port];
                Log.Assert(4178460024, ActorInputTermToDataAccessorMap.ContainsKey(wirePortToConnect) || ActorOutputTermToDataAccessorMap.ContainsKey(wirePortToConnect), "FIFO assertion failure");

                // The accessor is picked from the input or output map according to the actor-side
                // terminal's direction.
                var connectedAccessor = wirePortToConnect.Direction == Direction.Input ? ActorInputTermToDataAccessorMap[wirePortToConnect] : ActorOutputTermToDataAccessorMap[wirePortToConnect];
                // The new local FIFO item is named after the port with "FifoAccessor" appended and
                // uses the port's element type. Its accessor takes the replaced accessor's
                // direction.
                var dataItem = vi.CreateDataItem(port.DataItem.Name + "FifoAccessor", FpgaTypes.CreateLocalFifoType(port.DataItem.DataType)); 
                var fifoGetAccessor = DataAccessor.Create(port.DfirRoot.BlockDiagram, dataItem, connectedAccessor.Terminal.Direction);
                connectedAccessor.ReplaceAccessorWithNodeConnection(fifoGetAccessor.Terminal);

                port.RemoveFromGraphWithUnwire();
            }
            if (ParameterPorts != null)
            {
                // Ports are injected one at a time with await, and the combiner is told all are
                // attached only after the last one.
                foreach (var parameterPort in ParameterPorts)
                {
                    await InjectAndConnectParameterPortInputProcessingAsync(parameterPort,combiner);
                }
                combiner.AllParameterPortsAttached();

                // Each FIFO-ready accessor is removed only here, after injection has already wired
                // its ultimate source into the compound AND.
                foreach (var parameterizedActor in _actorToParameterizationConnectionInfoMap.Keys)
                {
                    var connectionInfo = _actorToParameterizationConnectionInfoMap[parameterizedActor];
                    connectionInfo.Item2.RemoveFromGraphWithUnwire();
                    Log.Assert(464334599, connectionInfo.Item3.Values.All(t=>t.IsConnected), "All 'To Actor' indices were not connected");
                    CreateAndConnectDiagramFrontMatterToActorFifo(parameterizedActor, connectionInfo.Item1, combiner);
                }

                ParameterPorts.SafeForEach(p => p.RemoveFromGraphWithUnwire());
            }
        }

        /// <summary>
        /// Drops the input-processing template for one parameter port and hands five labelled
        /// accessors to the combiner. It then fans the port's ready and index signals out to every
        /// actor the port feeds.
        /// </summary>
        private async Task InjectAndConnectParameterPortInputProcessingAsync(DataAccessor port, ParameterCombiner combiner)
        {
            var vi = port.DfirRoot;
            var parameterPortInputProcessingNodes = (await DropInputProcessingForParameterPortAsync(vi, port)).ToList();
            var parameterPortReadyForTrigger = parameterPortInputProcessingNodes.FindAccessorWithLabel("Ready for trigger");
            var parameterPortsAllReady = parameterPortInputProcessingNodes.FindAccessorWithLabel("All parameters ready to read");
            var currentCountAccessor = parameterPortInputProcessingNodes.FindAccessorWithLabel("Current count");
            var parameterIndicesAccessor = parameterPortInputProcessingNodes.FindAccessorWithLabel("This parameter is ready to read");
            var foundIndex = parameterPortInputProcessingNodes.FindAccessorWithLabel("Found index");
            combiner.AttachParameterPortToCombiner(port, foundIndex, parameterPortReadyForTrigger, currentCountAccessor, parameterIndicesAccessor, parameterPortsAllReady);

            var parameterizedActors = _parameterPortToActorMap[port];
            var readyToTriggerAccessor = parameterPortInputProcessingNodes.FindAccessorWithLabel("All To Actor FIFOs ready");
            var orderedConnectionIndex = 0;
            // The ultimate source is captured before foundIndex is removed below, so it stays
            // usable for wiring.
            var foundIndexUltimateSource = foundIndex.Terminal.GetUltimateSourceTerminal();
            // One AND input per actor; for example, three actors give a three-input AND filled in
            // list order at inputs 0, 1 and 2.
            var compoundAnd = vi.BlockDiagram.CreateCompoundAnd(parameterizedActors.Count());
            readyToTriggerAccessor.ReplaceAccessorWithNodeConnection(compoundAnd.GetCompoundAndOutputTerminal());
            var compoundAndInputTerminals = compoundAnd.InputTerminals.ToList();
            foreach (var parameterizedActor in parameterizedActors)
            {
                var connectionInfo = _actorToParameterizationConnectionInfoMap[parameterizedActor];
                var fifoReadyAccessor = connectionInfo.Item2;

                var parameterIndicesTerminals = connectionInfo.Item3;
                WiringHelpers.WireTogether(fifoReadyAccessor.Terminal.GetUltimateSourceTerminal(), compoundAndInputTerminals.ElementAt(orderedConnectionIndex++), SourceModelIdCollection.Empty, true);
                // Feeds this port's found index into the actor terminal registered for this port
                // in Item3.
                WiringHelpers.WireTogether(foundIndexUltimateSource, parameterIndicesTerminals[port], SourceModelIdCollection.Empty, true);
            }
            foundIndex.RemoveFromGraphWithUnwire();

            // The template's "Parameter FIFO" accessor becomes an output accessor on a new Int32
            // local FIFO item named after the port.
            var dataItem = vi.CreateDataItem(port.DataItem.Name + "FifoAccessor", FpgaTypes.CreateLocalFifoType(PFTypes.Int32));
            var fifoGetAccessor = DataAccessor.Create(port.DfirRoot.BlockDiagram, dataItem, Direction.Output);
            parameterPortInputProcessingNodes.FindAccessorWithLabel("Parameter FIFO").ReplaceAccessorWithNodeConnection(fifoGetAccessor.Terminal);
        }
        /// <summary>
        /// Drops a copy of the DSPD_SCTL_Parameter input processing template into the provided VI and then connects up the constants based on the 
        /// parameters passed
        /// </summary>
        /// <param name="dfirRoot"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        private async Task<IEnumerable<DataAccessor>> DropInputProcessingForParameterPortAsync(DfirRoot dfirRoot, DataAccessor port)
        {
            // Loads the template through the diagram's compile info, using the target block
            // diagram.
            var preProcessingTemplateVI = await DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot).GetDfirFromTemplateAsync("DSPD_SCTL_Parameter input processing.gcdl",dfirRoot.BlockDiagram);
            var dataAccessors = preProcessingTemplateVI.BlockDiagram.GetAllNodes().OfType<DataAccessor>(); ;
            var accessorList = dataAccessors.ToList();
            // Setup properties
            var valuesInIndexOrderAccessor = accessorList.FindAccessorWithLabel("Parameter values in index order");
            // Fills the template's constants from the port: its domain size, and its domain values
            // as a fixed-size Int32 array whose length is the count of those values.
            accessorList.FindAccessorWithLabel("Domain size").ReplaceAccessorWithNumericConstant(port.GetDomainSize(), PFTypes.Int32);
            var orderedDomainGetter = port.GetDomainValuesForParameterPort();
            valuesInIndexOrderAccessor.ReplaceAccessorWithObjectConstant(orderedDomainGetter, PFTypes.Int32.MakeFixedSizeArray(orderedDomainGetter.Count()));
            // The copy is named from the port's actor name with its prefix removed, and "X" is
            // appended.
            var copyInfo = port.CopyTemplateViIntoDiagram(dfirRoot.BlockDiagram, preProcessingTemplateVI, "Input Processing_" + port.GetActorAttributes().Name.RemoveNationalInstrumentsAndPrimitivePrefix() + "X");
            // Maps each template accessor to its copy in the target diagram, so the labels the
            // caller looks up refer to nodes in that diagram.
            return dataAccessors.Select(a => (DataAccessor)copyInfo.GetMappingFor(a));
        }
        /// <summary>
        /// Places a FIFO of parameter clusters in front of one actor, replacing the given accessor.
        /// </summary>
        private void CreateAndConnectDiagramFrontMatterToActorFifo(Node node, DataAccessor fifoAccessor, ParameterCombiner parameterCombiner)
        {

                // The cluster type is sized by how many parameter ports reach the actor.
                var c = CycleAccurateHelpers.GetParameterClusterType(node.GetParameterPortsToActorInCanonicalOrder().Count());
                var diagramAttributes = node.DfirRoot.GetDiagramAttributes();
                int latency = HarnessLatency.HarnessLatencyValue((HarnessOptimizationLevel)diagramAttributes.OptimizationLevel);
                // The credit covers the combiner's execution time plus the harness latency for the
                // diagram's optimization level. It is then floored at 3, so a computed credit of 2
                // becomes 3.
                int buffer = BufferSizingHelpers.ComputeFixedCredit(parameterCombiner.ExecutionTime + latency, parameterCombiner.InitiationInterval, 1);
                buffer = Math.Max(buffer, 3);
                // The depth is coerced from 1 against the buffer, which also serves as the empty
                // threshold.
                FIFO fifo = new FIFO(FIFOHelpers.CoerceFIFODepth(c, 1, buffer), c, fifoAccessor.DfirRoot, buffer);
                var fifoInputNodeTerminal = fifo.DropFIFONode();
                fifoAccessor.ReplaceAccessorWithNodeConnection(fifoInputNodeTerminal);

        }
    }
}
