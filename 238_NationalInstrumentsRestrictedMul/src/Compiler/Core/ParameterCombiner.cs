/*
 * Builds a parameter-combiner subgraph in a DFIR block diagram by copying a template, scripting
 * its constants from the ordered parameter ports, and replacing some of its accessors with
 * generated nodes. CreateAsync does the build; callers then run AttachParameterPortToCombiner and
 * AttachCombinerToActor, and only afterwards AllParameterPortsAttached and AllActorsAttached. The
 * attach methods take their terminals from the source nodes behind placeholder accessors that the
 * All…Attached methods remove. Per-port maps tie each port to one slot of a compound AND and one
 * slot of a replace-array-subset node, so the same port order must be used throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MultirateDiagram.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    internal class ParameterCombiner
    {
        /// <summary>
        /// Count of ordered parameter ports, fixed in InitAsync and used to size the AND, the index
        /// array and the array types.
        /// </summary>
        int _numberOfParameters;
        /// <summary>
        /// Set to the largest port domain size or the port count, whichever is greater, plus one;
        /// it is also scripted into the template as "Cycles to run".
        /// </summary>
        public int ExecutionTime { get; private set; }
        public int InitiationInterval { get; private set; }

        /// <summary>
        /// Maps each parameter port to its own input terminal on the compound AND that replaces
        /// "All parameters input ready".
        /// </summary>
        Dictionary<DataAccessor, Terminal> _parametersReadyTerminalMap;
        /// <summary>
        /// Maps each parameter port to its element-in terminal on the replace-array-subset node
        /// that drives "index vector".
        /// </summary>
        Dictionary<DataAccessor, Terminal> _portToIndexTerminalMap;

        /// <summary>
        /// Copies of template accessors, kept only until the All…Attached methods remove them, so
        /// that attach calls can reach the terminals feeding them.
        /// </summary>
        DataAccessor _combinedIndex;
        DataAccessor _combinedIndexValid;
        DataAccessor _readyForTrigger;
        DataAccessor _currentCount;
        DataAccessor _combinerIsReady;

        internal void AttachCombinerToActor(DataAccessor indexAccessor, DataAccessor validAccessor)
        {
            // The ultimate source is used because the placeholder accessor itself is removed later
            // by AllActorsAttached.
            Terminal indexTerminal = _combinedIndex.Terminal.GetUltimateSourceTerminal();
            indexAccessor.ReplaceAccessorWithNodeConnection(indexTerminal);
            Terminal validTerminal = _combinedIndexValid.Terminal.GetUltimateSourceTerminal();
            validAccessor.ReplaceAccessorWithNodeConnection(validTerminal);
        }

        internal void AttachParameterPortToCombiner(DataAccessor parameterPort, DataAccessor indexAccessor, DataAccessor readyForTrigger,
            DataAccessor currentCount, DataAccessor readyToRead, DataAccessor combinerReady)
        {
            // Feeds the port's index value into that port's slot of the index vector; a port
            // absent from the creation list throws on the dictionary lookup.
            indexAccessor.Terminal.GetUltimateSourceTerminal().WireTogether(_portToIndexTerminalMap[parameterPort]);
            
            Terminal triggerTerminal = _readyForTrigger.Terminal.GetUltimateSourceTerminal();
            readyForTrigger.ReplaceAccessorWithNodeConnection(triggerTerminal);
            Terminal countTerminal = _currentCount.Terminal.GetUltimateSourceTerminal();
            currentCount.ReplaceAccessorWithNodeConnection(countTerminal);
            Terminal combinerReadyTerminal = _combinerIsReady.Terminal.GetUltimateSourceTerminal();
            combinerReady.ReplaceAccessorWithNodeConnection(combinerReadyTerminal);

            // Each port's ready-to-read signal becomes one input of the compound AND.
            readyToRead.ReplaceAccessorWithNodeConnection(_parametersReadyTerminalMap[parameterPort]);
        }

        internal void AllActorsAttached()
        {
            // Must run after every AttachCombinerToActor call, because those calls read the
            // sources behind these accessors.
            _combinedIndex.RemoveFromGraphWithUnwire();
            _combinedIndexValid.RemoveFromGraphWithUnwire();
        }

        internal void AllParameterPortsAttached()
        {
            // Must run after every AttachParameterPortToCombiner call, for the same reason as
            // AllActorsAttached.
            _readyForTrigger.RemoveFromGraphWithUnwire();
            _currentCount.RemoveFromGraphWithUnwire();
            _combinerIsReady.RemoveFromGraphWithUnwire();

            // An unconnected terminal here means some port from the creation list was never
            // attached.
            Log.Assert(266662019u,
                _portToIndexTerminalMap.Values.All(
                    (t) => { return t.IsConnected; }),
                    "An index terminal on the Parameter Cominer is unwired!");
            Log.Assert(4014048224u,
                    _parametersReadyTerminalMap.Values.All(
                        (t) => { return t.IsConnected; }),
                        "A valid terminal on the Parameter Cominer is unwired!");
        }

        /// <summary>
        /// Construction is async because the template diagram is loaded asynchronously; the
        /// returned combiner is fully built.
        /// </summary>
        internal static async Task<ParameterCombiner> CreateAsync(DfirRoot dfirRoot, IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            var parameterCombiner = new ParameterCombiner();
            await parameterCombiner.InitAsync(dfirRoot, parameterPortsOrdered);
            return parameterCombiner;
        }

        private async Task InitAsync(DfirRoot dfirRoot, IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            // Example: domain sizes 3, 4 and 2 give 3 parameters, an ExecutionTime of max(4, 3) +
            // 1 = 5 and an InitiationInterval of 3. An empty port list makes Max throw.
            _numberOfParameters = parameterPortsOrdered.Count();
            ExecutionTime = Math.Max(parameterPortsOrdered.Max((p) => { return p.GetDomainSize(); }), _numberOfParameters) + 1;
            InitiationInterval = _numberOfParameters;

            // Constants are scripted into the loaded template before it is copied, so the copy
            // already carries them.
            DfirRoot paramCombiner = await dfirRoot.GetCompileInfo().GetDfirFromTemplateAsync("DSPD_SCTL_Parameter Combiner.gcdl", dfirRoot.BlockDiagram);
            var compIDfirDestAccessors = paramCombiner.BlockDiagram.Nodes.OfType<DataAccessor>().ToList();
            ScriptConstants(compIDfirDestAccessors, parameterPortsOrdered);

            // Labels are looked up on the template's accessors; the matching copies are found
            // afterwards through the copy mapping.
            DataAccessor allParamsReadyAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "All parameters input ready");
            DataAccessor indexVectorAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "index vector");
            DataAccessor combinedIndexValidAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "Combined index valid");
            DataAccessor combinedIndexAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "Combined index");
            DataAccessor readyForTriggerAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "Ready for trigger");
            DataAccessor currentCountAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "Current count");
            DataAccessor combinerReadyAccessor = DSPDHelpers.FindAccessorWithLabel(compIDfirDestAccessors, "All parameters ready to read");

            NodeCopyInfo copyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(dfirRoot, dfirRoot.BlockDiagram,
                paramCombiner, "Parameter_Combiner" + dfirRoot.Name);

            // GetMappingFor returns the node in the target diagram that was copied from the given
            // template node.
            _combinedIndex = (DataAccessor)copyInfo.GetMappingFor(combinedIndexAccessor);
            _combinedIndexValid = (DataAccessor)copyInfo.GetMappingFor(combinedIndexValidAccessor);
            _readyForTrigger = (DataAccessor)copyInfo.GetMappingFor(readyForTriggerAccessor);
            _currentCount = (DataAccessor)copyInfo.GetMappingFor(currentCountAccessor);
            _combinerIsReady = (DataAccessor)copyInfo.GetMappingFor(combinerReadyAccessor);


            // The AND and index-vector nodes are built in the copied diagram, replacing the copied
            // accessors.
            ProcessAllParametersReadySignal((DataAccessor)copyInfo.GetMappingFor(allParamsReadyAccessor), parameterPortsOrdered);
            ProcessIndexVector((DataAccessor)copyInfo.GetMappingFor(indexVectorAccessor), parameterPortsOrdered);
        }

        private void ProcessIndexVector(DataAccessor indexVectorAccessor, IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            var diagram = indexVectorAccessor.ParentDiagram;
            _portToIndexTerminalMap = new Dictionary<DataAccessor, Terminal>();
            // Builds a one-dimensional UInt16 array of _numberOfParameters zeros as the base that
            // the subset node overwrites.
            InitializeArrayNode initArrayNode = InitializeArrayNode.Create(diagram, 1);
            initArrayNode.ValueInTerminal.ReplaceOrCreateNumericConstantOnTerminal(PFTypes.UInt16.CreateDefaultValue(), PFTypes.UInt16);
            initArrayNode.GetDimensionSizeTerminal(0).ReplaceOrCreateNumericConstantOnTerminal(_numberOfParameters, PFTypes.UInt16);

            // One dimension with one index/element pair per parameter.
            var replaceArraySubsetNode = ReplaceArraySubsetNode.Create(diagram, 1, _numberOfParameters);
            replaceArraySubsetNode.ArrayInTerminal.WireTogether(initArrayNode.ArrayOutTerminal);
            indexVectorAccessor.ReplaceAccessorWithNodeConnection(replaceArraySubsetNode.ArrayOutTerminal);

            int currentIndex = 0;
            foreach (var port in parameterPortsOrdered)
            {
                // Pair i writes at array index i, so the index vector holds port i's index at
                // position i, following the enumeration order.
                replaceArraySubsetNode.GetIndexTerminal(currentIndex, 0).ReplaceOrCreateNumericConstantOnTerminal(currentIndex, PFTypes.Int32);
                // Dictionary.Add throws if the same port appears twice.
                _portToIndexTerminalMap.Add(port, replaceArraySubsetNode.GetElementInTerminal(currentIndex++));
            }
        }

        private void ProcessAllParametersReadySignal(DataAccessor allParametersReadyAccessor, IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            // One AND input per parameter, so the output is true only when every port's input is
            // true.
            var compoundNodeAndNode = allParametersReadyAccessor.ParentDiagram.CreateCompoundAnd(_numberOfParameters);
            allParametersReadyAccessor.ReplaceAccessorWithNodeConnection(compoundNodeAndNode.GetCompoundAndOutputTerminal());

            _parametersReadyTerminalMap = new Dictionary<DataAccessor, Terminal>();
            int i = 0;
            var combiandAndTerminals = compoundNodeAndNode.InputTerminals.ToList();
            foreach (var port in parameterPortsOrdered)
            {
                // Inputs are assigned in port order; the AND's input terminal order decides which
                // port gets which input.
                _parametersReadyTerminalMap.Add(port, combiandAndTerminals.ElementAt(i++));
            }
        }

        private void ScriptConstants(IReadOnlyList<DataAccessor> combinerAccessors, IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            DataAccessor indexArraySizeAccessor = DSPDHelpers.FindAccessorWithLabel(combinerAccessors, "Cummulative number of previous parameter values");
            DataAccessor numCyclesAccessor = DSPDHelpers.FindAccessorWithLabel(combinerAccessors, "Cycles to run"); 
            DataAccessor indexVectorTypeAccessor = DSPDHelpers.FindAccessorWithLabel(combinerAccessors, "index vector type");
            DataAccessor paramCountAccessor = DSPDHelpers.FindAccessorWithLabel(combinerAccessors, "Number of diagram Parameters");

            // Both the indexing-array constant and the index-vector type use a fixed-size UInt16
            // array of length _numberOfParameters.
            ValriTor indexingArrayType = PFTypes.UInt16.MakeFixedSizeArray(_numberOfParameters);
            object[] indexingArray = CalculateIndexingArrayFromParameterPorts(parameterPortsOrdered);

            DSPDHelpers.ReplaceAccessorWithObjectConstant(indexArraySizeAccessor, indexingArray, indexingArrayType);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(numCyclesAccessor, ExecutionTime, PFTypes.Int32);
            // This accessor receives only a default-valued array, which supplies the type.
            DSPDHelpers.ReplaceAccessorWithObjectConstant(indexVectorTypeAccessor, indexingArrayType.CreateDefaultValue(), indexingArrayType);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(paramCountAccessor, _numberOfParameters, PFTypes.Int32);
        }

        /// <summary>
        /// Computes each port's place value for a mixed-radix combined index: each entry is the
        /// product of the domain sizes of all earlier ports.
        /// </summary>
        internal static object[] CalculateIndexingArrayFromParameterPorts(IEnumerable<DataAccessor> parameterPortsOrdered)
        {
            object[] indexingArray = new object[parameterPortsOrdered.Count()];
            int currentIndexValue = 1;
            int i = 0;
            //This ordering must match the ordering of the parameter array
            foreach (var port in parameterPortsOrdered)
            {
                // Example: domain sizes 3, 4 and 2 give [1, 3, 12]; the last port's size is never
                // multiplied in. Values are stored as UInt16.
                indexingArray[i++] = DataServices.ConvertData(currentIndexValue, PFTypes.UInt16);
                currentIndexValue *= port.GetDomainSize();
            }
            return indexingArray;
        }
    }
}
