using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Builds the port labels and scripts the indexer, memory and case-structure logic used when
    /// lowering actors to cycle-accurate FPGA logic.
    /// </summary>
    public static class CycleAccurateHelpers
    {
        public const string FiringStartLabel = "Firing start";
        public const string FiringStartNCLabel = "Firing start NC";
        public const string InputEnableLabel = "Input enable";
        public const string FiringCycleNCLabel = "Firing cycle# NC";
        public const string DataInPrefixLabel = "Data in ";
        public const string DataOutPrefixLabel = "Data out ";
        public const string DataSuffixLabel = ".data";
        public const string ValidSuffixLabel = ".valid";
        public const string ReadyForInputPrefixLabel = "Ready for input ";
        public const string LastCycleLabel = "Last cycle";
        public const string ParameterIndexPrefixLabel = "Parameter Index ";
        public const string ParameterIndexValidPrefixLabel = "Parameter Index Valid ";
        public const string ValueFromParameterLookupPrefixLabel = "Value From Parameter ";

        /// <summary>
        /// The label format is prefix, index, suffix, so DataInLabel(2) gives "Data in 2.data".
        /// </summary>
        public static string DataInLabel(int index)
        {
            return DataInPrefixLabel + index + DataSuffixLabel;
        }
        
        /// <summary>
        /// DataInValidLabel(2) gives "Data in 2.valid", which pairs with the data label of the same
        /// index.
        /// </summary>
        public static string DataInValidLabel(int index)
        {
            return DataInPrefixLabel + index + ValidSuffixLabel;
        }

        public static string DataOutLabel(int index)
        {
            return DataOutPrefixLabel + index + DataSuffixLabel;
        }

        public static string DataOutValidLabel(int index)
        {
            return DataOutPrefixLabel + index + ValidSuffixLabel;
        }

        public static string ReadyForInputLabel(int index)
        {
            return ReadyForInputPrefixLabel + index;
        }

        /// <summary>
        /// Labels use the parameter's position among the actor's parameter ports in canonical
        /// order, so ParameterIndexLabel(1) gives "Parameter Index 1".
        /// </summary>
        public static string ParameterIndexLabel(int index)
        {
            return ParameterIndexPrefixLabel + index;
        }

        /// <summary>
        /// This returns the "Parameter Index Valid N" label, and the indexer wires this accessor to
        /// its update input.
        /// </summary>
        public static string UpdateParameterLabel(int index)
        {
            return ParameterIndexValidPrefixLabel + index;
        }

        /// <summary>
        /// CreateIndexerForActorAsync looks an indexer up by this label to reuse it, so the label
        /// must stay unique per parameter index.
        /// </summary>
        public static string ValueFromParameterLookupLabel(int index)
        {
            return ValueFromParameterLookupPrefixLabel + index;
        }

        /// <summary>
        /// Creates and connects parameter indexing logic for a <see cref="DataAccessor"/> of an actor parameter terminal copied from the cycle accurate template.
        /// </summary>
        /// <param name="actorDiagramConnectionPoint">A <see cref="DataAccessor"/> on the actor diagram that contains the cycle accurate template results.
        /// Such results include the parameter index, parameter update signal, and the lookup value.</param>
        /// <param name="dataType">The desired data type of the parameter.</param>
        /// <remarks>
        /// parameterTerminal is the terminal to an actor's parameter port on the main diagram.
        /// actorDiagramConnectionPoint is the destination for the lookup value computed by the indexor.
        /// </remarks>
        public static async Task CreateAndConnectIndexerLogicForParameterTerminalAsync(Terminal parameterTerminal, DataAccessor actorDiagramConnectionPoint, ValriTor dataType, DfirRoot vi, DspDiagramCompileInfo compileInfo)
        {
            // This is checked before reading upstream domain values, which only make sense for a
            // parameter terminal.
            if (!DspDiagramDfirUtilities.GetTerminalAttributes(parameterTerminal).IsParameterTerminal)
            {
                throw new InvalidOperationException("cannot create indexer logic for a non-parameter terminal!");
            }

            // These domain values become the indexer's lookup table and its initial value, so the
            // order of values is the order of indexes.
            var parameterValues = DSPDHelpers.GetUpstreamDomainValues(parameterTerminal);

            await CreateAndConnectIndexerLogicForParameterTerminalAsync(parameterTerminal, actorDiagramConnectionPoint, parameterValues, dataType, vi, compileInfo);
        }

        /// <remarks>
        /// actorDiagramConnectionPoint is the destination for the lookup value computed by the indexor.
        /// </remarks>
        public static async Task CreateAndConnectIndexerLogicForParameterTerminalAsync(Terminal parameterTerminal, DataAccessor actorDiagramConnectionPoint, IEnumerable<object> values, ValriTor dataType, DfirRoot vi, DspDiagramCompileInfo compileInfo)
        {
            var lookupValueAccessor = await CreateIndexerForActorAsync(parameterTerminal, values, dataType, vi, compileInfo);

            // The connection uses the ultimate source, so wire-through nodes between the accessor
            // and the indexer output are skipped.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(
                actorDiagramConnectionPoint,
                lookupValueAccessor.Terminal.GetUltimateSourceTerminal());
        }

        /// <remarks>
        /// actorDiagramConnectionPoint is the destination for the lookup value computed by the indexor.
        /// </remarks>
        public static async Task CreateAndConnectIndexerLogicForParameterTerminalAsync(Terminal parameterTerminal, Terminal actorDiagramConnectionPoint, IEnumerable<object> values, ValriTor dataType, DfirRoot vi, DspDiagramCompileInfo compileInfo)
        {
            var lookupValueAccessor = await CreateIndexerForActorAsync(parameterTerminal, values, dataType, vi, compileInfo);

            WiringHelpers.WireTogether(actorDiagramConnectionPoint, lookupValueAccessor.Terminal.GetUltimateSourceTerminal());
        }

        /// <summary>
        /// Returns the lookup value accessor, either reused or newly scripted, and labelled "Value
        /// From Parameter N".
        /// </summary>
        private static async Task<DataAccessor> CreateIndexerForActorAsync(Terminal parameterTerminal, IEnumerable<object> values, ValriTor dataType, DfirRoot vi, DspDiagramCompileInfo compileInfo)
        {
            if (!DspDiagramDfirUtilities.GetTerminalAttributes(parameterTerminal).IsParameterTerminal)
            {
                throw new InvalidOperationException("cannot create indexer logic for a non-parameter terminal!");
            }

            var actor = parameterTerminal.ParentNode;
            // The position counted here sets N in every label below, so it must follow canonical
            // port order.
            var parameterPorts = BehavioralSimulationUtilities.GetParameterPortsToActorInCanonicalOrder(actor);
            var parameterIndex = 0;
            foreach (var parameterPort in parameterPorts)
            {
                // The object casts force a reference comparison. If no port matches, the index
                // ends equal to the port count.
                if ((object)DSPDHelpers.GetUpstreamParameterPort(parameterTerminal) == (object)parameterPort)
                {
                    break;
                }
                parameterIndex++;
            }

            // An accessor already carrying this label means an indexer exists for this parameter
            // index, so it is reused instead of scripting a second one.
            var existingLookupValue = DSPDHelpers.FindAccessorWithLabel(
                vi.BlockDiagram.Nodes.OfType<DataAccessor>().ToList(),
                ValueFromParameterLookupLabel(parameterIndex));
            if (existingLookupValue != null)
            {
                return existingLookupValue;
            }

            // New index and update accessors are created as sources on the root block diagram and
            // get fed by the indexer inputs.
            var indexAccessor = DataAccessor.Create(vi.BlockDiagram, vi.CreateDataItem(ParameterIndexLabel(parameterIndex), PFTypes.Int32), Direction.Output);
            var updateAccessor = DataAccessor.Create(vi.BlockDiagram, vi.CreateDataItem(UpdateParameterLabel(parameterIndex), PFTypes.Boolean), Direction.Output);
            // This query is deferred, so each Count, First or ToArray downstream converts the
            // values again.
            var convertedValues = values.Select(value => (object)DataServices.ConvertData(value, dataType));

            var lookupValue = await ScriptAndWireIndexerAsync(
                vi.BlockDiagram,
                actor,
                convertedValues,
                dataType,
                indexAccessor.Terminal,
                updateAccessor.Terminal,
                compileInfo,
                "IndexStreamActorDiagram");

            // The rename has to happen so that the lookup at the top of this method finds this
            // indexer on later calls.
            return DSPDHelpers.ReplaceAccessorWithNewAccessor(lookupValue, ValueFromParameterLookupLabel(parameterIndex), lookupValue.DataItem.DataType);
        }

        /// <summary>
        /// Copies the parameter indexor template into a diagram, wires its index and update inputs,
        /// and returns the accessor to its lookup value.
        /// </summary>
        /// <remarks>
        /// The template must contain:
        ///  1) 1 scalar input of data type (normally I32) named "Parameter index";
        ///  2) 1 scalar Boolean input named "Parameter updated";
        ///  3) 2 array constants of the parameter value type representing the
        ///     lookup values named "Lookup values LUT" and "Lookup values RAM";
        ///  4) 1 integer constant named "Number of parameters";
        ///  5) 1 constant or number updated actor parameter named "initial value".
        ///  6) 1 constant of zero named "Zero constant".
        /// Output must contain 1 scalar of the parameter value type named "Lookup value".
        /// </remarks>
        /// <param name="parameterValueType">
        ///     The type of the valid parameters and the output of the lookup.
        /// </param>
        /// <param name="indexTerminal">
        ///     Terminal to receive the parameter index input. Should be an integer data type.
        /// </param>
        /// <param name="updateTerminal">
        ///     Terminal to receive the new parameter update input.
        /// </param>
        /// <param name="compileInfo">
        ///     Required for looking up the Parameter Indexor VI.
        /// </param>
        /// <param name="label">
        ///     Optional label for the Diagram node added.
        /// </param>
        /// <returns>
        /// Accessor to the lookup value.
        /// </returns>
        public static async Task<DataAccessor> ScriptAndWireIndexerAsync(
            Diagram diagramToInlineInto,
            Node actor,
            IEnumerable<object> parameterValues,
            ValriTor parameterValueType,
            Terminal indexTerminal,
            Terminal updateTerminal,
            DspDiagramCompileInfo compileInfo,
            string label)
        {
            // The template is resolved against the actor's own diagram, which may differ from
            // diagramToInlineInto.
            var diagram = actor.ParentDiagram;
            var actorAttributes = actor.GetActorAttributes();
            var singleRateIndexVi = await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Parameter Indexor.gcdl", diagram);
            var allAccessors = singleRateIndexVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList();
            // First throws if the template lacks any named accessor, so these names must match the
            // template exactly.
            var actorParameterCountConstant = allAccessors.First(a => a.DataItem.Name.Equals("Number of parameters"));
            var actorParameterConstant = allAccessors.First(a => a.DataItem.Name.Equals("initial value"));
            var zeroConstant = allAccessors.First(a => a.DataItem.Name.Equals("Zero constant"));
            
            // Replace the existing parameterCount and paramaterValue constants in the provided Indexor
            // with the constants from your actor's parameterValues
            actorParameterCountConstant.ReplaceAccessorWithNumericConstant(parameterValues.Count(), PFTypes.Int32);
            // The first parameter value is the initial value, and an empty value sequence throws
            // here.
            actorParameterConstant.ReplaceAccessorWithObjectConstant(parameterValues.First(), parameterValueType);
            zeroConstant.ReplaceAccessorWithObjectConstant(0, parameterValueType);

            // Update the lookuptable constant during indexing.
            // In the Xilinx case, there are two lookup tables, LUT and RAM.
            // The FPGA target has only one lookup table, LUT.
            // The Parameter Indexer used on the FPGA will always have LUT.
            // In the Xilinx case, where there is RAM, we just update it for simplicity.
            var lookupValuesLUT = allAccessors.First(a => a.DataItem.Name.Equals("Lookup values LUT"));
            // The table size comes from the value count, so four values give a four-element
            // fixed-size array.
            lookupValuesLUT.ReplaceAccessorWithObjectConstant(parameterValues.ToArray(), parameterValueType.MakeFixedSizeArray(parameterValues.Count()));

            var lookupValuesRAM = allAccessors.First(a => a.DataItem.Name.Equals("Lookup values RAM"));
            lookupValuesRAM.ReplaceAccessorWithObjectConstant(parameterValues.ToArray(), parameterValueType.MakeFixedSizeArray(parameterValues.Count()));

            // These template accessors are looked up before copying because the copy info maps
            // template nodes to their copies.
            var parameterIndex = allAccessors.First(a => a.DataItem.Name.Equals("Parameter index"));
            var updateParameter = allAccessors.First(a => a.DataItem.Name.Equals("Parameter updated"));
            var lookupValue = allAccessors.First(a => a.DataItem.Name.Equals("Lookup value"));

            // The copied node is named "Parameter_Indexor_" + label + the trimmed actor name +
            // "X".
            var newIntegrationViCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(
                actor,
                diagramToInlineInto,
                singleRateIndexVi,
                "Parameter_Indexor_" + label + actorAttributes.Name.RemoveNationalInstrumentsAndPrimitivePrefix() + "X");

            var newDataIndex = (DataAccessor)newIntegrationViCopyInfo.GetMappingFor(parameterIndex);
            var newDataIngress = (DataAccessor)newIntegrationViCopyInfo.GetMappingFor(updateParameter);
            var newDataEgress = (DataAccessor)newIntegrationViCopyInfo.GetMappingFor(lookupValue);
          
            // The index and update inputs are replaced by direct connections, while the lookup
            // output stays an accessor so callers can relabel or rewire it.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(newDataIndex, indexTerminal);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(newDataIngress, updateTerminal);

            return newDataEgress;
        }

        /// <summary>
        /// The cluster holds a UInt16 "Repetition count" and an Int32 fixed-size "Parameter" array
        /// with one element per actor parameter, so 3 parameters give an array of 3.
        /// </summary>
        public static ValriTor GetParameterClusterType(int numberOfParametersToActor)
        {
            var builder = PFTypes.Factory.DefineCluster();
            builder.DefineField(PFTypes.UInt16, "Repetition count");
            builder.DefineField(PFTypes.Int32.MakeFixedSizeArray(numberOfParametersToActor), "Parameter");
            return builder.CreateType();
        }

        /// <summary>
        /// Creates a read-only Memory node initialized with the given values, read through a feedback node.
        /// </summary>
        public static void CreateReadOnlyMemory(Diagram diagram, ValriTor dataType, ParsedDataValues initialValues, out Terminal addressTerminal, out Terminal valueOutTerminal)
        {
            var initialvalues = initialValues.DataForDfirConstant(dataType.MakeArray());
            // More than 255 tokens selects block RAM, so 256 values use block RAM and 255 use
            // distributed RAM.
            var memType = initialValues.NumberOfTokens > 255 ? MemoryType.BlockRam : MemoryType.DistributedRam;

            // The fifth argument is 1 for block RAM and 0 for distributed RAM.
            var memory = MemoryMethods.CreateMemoryWithInitialValues(
                diagram,
                "Memory",
                memType,
                MemoryMode.SynchronousReadSynchronousWrite,
                memType.Equals(MemoryType.BlockRam) ? 1 : 0,
                dataType,
                initialvalues as Array);

            var read = MemoryMethods.CreateRead(diagram);
            WiringHelpers.WireTogether(read.RefInTerminal, memory.RefOutTerminal);
            var feedback = FeedbackNodeCreator.Create(diagram, false, 1, InitializationStyle.None, null, dataType);

            // An initialization value is wired only for types that are or contain a fixed-size
            // array, and other types get none.
            if (dataType.IsOrContainsFixedSizeArray())
            {
                var defaultInitValue = dataType.CreateDefaultValueAllocatingArrays();
                WiringHelpers.WireTogether(Constant.Create(diagram, defaultInitValue, dataType).OutputTerminal, feedback.InputNode.InitializationTerminalReference);
            }

            // Callers read values from the feedback output, not straight from the memory read.
            WiringHelpers.WireTogether(read.DataTerminal, feedback.InputNode.FeedbackTerminal);
            addressTerminal = read.AddressTerminal;
            valueOutTerminal = feedback.OutputNode.OutputTerminal;
        }

        /// <summary>
        /// Creates a Case Structure and calls script case for each scenario
        /// </summary>
        public static void CreateParameterizedCaseStructure(NationalInstruments.Dfir.Diagram parentDiagram,
            NationalInstruments.Dfir.Terminal parameterTerminal, IReadOnlyList<int> parameterValues,
            IReadOnlyList<NationalInstruments.Dfir.Terminal> upstreamTerminals,
            IReadOnlyList<NationalInstruments.Dfir.Terminal> downstreamTerminals,
            Action<NationalInstruments.Dfir.Diagram, int, IReadOnlyList<NationalInstruments.Dfir.Terminal>, IReadOnlyList<NationalInstruments.Dfir.Terminal>> scriptCase)
        {
            // The new structure already holds one diagram, so the loop below creates diagrams only
            // from the second value on.
            var caseStructure = NationalInstruments.Dfir.CaseStructure.Create(parentDiagram);
            var caseSelector = caseStructure.Selector;
            // Diagram 0, which handles the first parameter value, also takes every selector value
            // not listed.
            caseSelector.DefaultDiagramIndex = 0;

            // Input parameter
            if (parameterTerminal.Direction == Direction.Output)
            {
                WiringHelpers.WireTogether(parameterTerminal, caseSelector.GetOuterTerminal(0));
            }
            else
            {
                Log.Assert(parameterTerminal.ParentNode is DataAccessor, "Expecting a DataAccessor");
                parameterTerminal.ReconnectTo(caseSelector.GetOuterTerminal(0));
                parameterTerminal.ParentNode.RemoveFromGraphWithUnwire();
            }

            var parameterTunnels = new List<Tunnel>();
            // Tunnel order follows upstreamTerminals, and each case receives its inner terminals
            // in this same order.
            foreach (var terminal in upstreamTerminals)
            {
                var tunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.Conditional, terminal.DataType, terminal.DataType);
                parameterTunnels.Add(tunnel);
                if (terminal.Direction == Direction.Output)
                {
                    WiringHelpers.WireTogether(terminal, tunnel.GetOuterTerminal());
                }
                else
                {
                    Log.Assert(terminal.ParentNode is DataAccessor, "Expecting a DataAccessor");
                    terminal.ReconnectTo(tunnel.GetOuterTerminal());
                    terminal.ParentNode.RemoveFromGraphWithUnwire();
                }
            }

            var outputTunnels = new List<Tunnel>();
            // Output directions are reversed: a sink is wired to the tunnel, and a DataAccessor
            // source is rewired so its readers take the tunnel instead.
            foreach (var terminal in downstreamTerminals)
            {
                var tunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.Conditional, terminal.DataType, terminal.DataType);
                outputTunnels.Add(tunnel);
                if (terminal.Direction == Direction.Input)
                {
                    WiringHelpers.WireTogether(terminal, tunnel.GetOuterTerminal());
                }
                else
                {
                    Log.Assert(terminal.ParentNode is DataAccessor, "Expecting a DataAccessor");
                    terminal.RewireToNewSource(tunnel.GetOuterTerminal());
                    terminal.ParentNode.RemoveFromGraphWithUnwire();
                }
            }

            var numberOfParameterValues = parameterValues.Count();
            for (var i = 0; i < numberOfParameterValues; i++)
            {
                // Case i uses Diagrams[i], so diagrams must be created in step with the ranges.
                if (i > 0)
                {
                    caseStructure.CreateDiagram();
                }

                // Each diagram matches exactly one parameter value. With an empty list no range is
                // added and scriptCase is never called.
                caseStructure.Selector.CreateRange(i, DataRange.CreateSingleValueRange(parameterValues[i]));
                // The inner terminals of diagram i are passed in the same order as the tunnels
                // were created.
                scriptCase(caseStructure.Diagrams[i], parameterValues[i],
                    parameterTunnels.Select(inputTunnel => inputTunnel.GetInnerTerminal(i)).ToArray(),
                    outputTunnels.Select(outputTunnel => outputTunnel.GetInnerTerminal(i)).ToArray());
            }
        }
    }
}
