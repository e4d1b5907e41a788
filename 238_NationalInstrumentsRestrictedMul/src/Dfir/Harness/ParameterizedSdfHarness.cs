/*
 * Builds the harness around an SDF actor whose firings per iteration, initiation interval or input
 * token counts can be parameterized, on top of the general SDF harness. CreateAsync records the
 * parameter ports and the non-parameter inputs, then runs the base initialization with one fixed
 * harness template. During preamble scripting, AddParameterFrontMatterAsync copies in a
 * front-matter template and saves its parameter index, update flag and parameter FIFO accessors.
 * PackParameterToActorAsync, the II lookup and the input-count lookups all wire into those saved
 * accessors, so the front matter has to be scripted first. Each lookup indexes a per-configuration
 * value table and is reduced to derived signals such as value minus two and value equals one. When
 * the harness is copied, HandleParameterConnections remaps every saved accessor and terminal
 * through the copy info and joins the wrapper's parameter signals to the decomposed actor's
 * per-parameter accessors.
 */
using NationalInstruments.Fpga.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MultirateDiagram.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness
{
    /// <summary>
    /// SubSdf harness/wrapper used to support parameterized firings per iteration,
    /// initiation interval and/or input token counts in SubSDF's.
    /// </summary>
    public sealed class ParameterizedSdfHarness : GeneralSDFHarness
    {
        /// <summary>
        /// Set by PackParameterToActorAsync: the packed parameter FIFO accessor, the mapped "Actor
        /// FIFO ready" accessor, and a map from each actor parameter port to the array element
        /// input that carries its value. HandleParameterConnections replaces all three with their
        /// copied versions.
        /// </summary>
        private Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>> _parameterHarnessingConnectionInfo;
        /// <summary>
        /// Mapped "Global Index" and "Combined index valid" accessors from the pack template.
        /// HandleParameterConnections overwrites them with their copies in the copied harness.
        /// </summary>
        private DataAccessor _globalIndexAccessor;
        private DataAccessor _globalIndexValidAccessor;
        /// <summary>
        /// Front-matter "Parameter Index" accessor. Every II and input-count lookup takes its table
        /// index from this accessor's ultimate source, so it must be set before those lookups are
        /// scripted.
        /// </summary>
        private DataAccessor _parameterIndexAccessor;
        /// <summary>
        /// Front-matter "Update Parameterized Lookups" accessor. Its ultimate source is the update
        /// flag for each lookup indexer, and in the copy it also drives each parameter's update
        /// input on the actor.
        /// </summary>
        private DataAccessor _updateParameterizedLookupsAccessor;
        /// <summary>
        /// Front-matter "Parameter input FIFO" accessor. PackParameterToActorAsync joins the pack
        /// template's reference output to it.
        /// </summary>
        private DataAccessor _parameterFifoAccessor;
        /// <summary>
        /// Parameter ports of the SDF node, in the order given to CreateAsync. It is used together
        /// with either the connected ports or the actor's ports to slice each parameterized value
        /// table per configuration.
        /// </summary>
        private IEnumerable<DataAccessor> _parameterPortsOrdered;
        private IEnumerable<DataAccessor> _connectedParameterPorts;
        /// <summary>
        /// Actor parameter ports in canonical order. Their count sets the cluster type, the array
        /// sizes and whether per-parameter lookups exist, and their order fixes each port's element
        /// index in the packed array.
        /// </summary>
        private IEnumerable<DataAccessor> _parameterPortsToActor;
        /// <summary>
        /// Data inputs of the SDF that are not parameters, in DSPD order; both the compound AND
        /// width and the input processing loop use them.
        /// </summary>
        private IEnumerable<Terminal> _nonParameterTerminals;
        /// <summary>
        /// One held Int32 lookup per actor parameter, in index order. It is created only when there
        /// is more than one parameter, and HandleParameterConnections reads it only when the count
        /// isn't one.
        /// </summary>
        private List<DataAccessor> _individualParameterLookups;

        /// <summary>
        /// The index for accessing the parameter lookup tables.
        /// </summary>
        public DataAccessor CombinedParameterIndexAccessor
        {
            // Returns the pack template's accessor, or its copy once HandleParameterConnections
            // has run; the same holds for the valid accessor below.
            get { return _globalIndexAccessor; }
        }

        /// <summary>
        /// The index valid signal for the parameterized actor.
        /// </summary>
        public DataAccessor CombinedParameterIndexValidAccessor
        {
            get { return _globalIndexValidAccessor; }
        }

        /// <summary>
        /// Factory method used to create an instance of a ParameterizedSdfHarness
        /// </summary>
        /// <param name="actor">The actor being wrapped in the harness</param>
        /// <param name="compileInfo">A fresh copy of the compileInfo for DspDiagramCompile</param>
        /// <param name="parentDiagram">Diagram the harness is being placed into</param>
        /// <param name="parameterPortsOrdered">The ports on the SDF node that are parameter ports</param>
        /// <param name="connectedParameterPorts">Connected parameter ports</param>
        /// <param name="cancellationToken">Token used to indicate to other compiler threads that there has been an error</param>
        /// <returns>an instance of a ParameterizedSdfHarness</returns>
        public static async Task<ParameterizedSdfHarness> CreateAsync(
            Node actor,
            DspDiagramCompileInfo compileInfo,
            Diagram parentDiagram,
            IEnumerable<DataAccessor> parameterPortsOrdered,
            IEnumerable<DataAccessor> connectedParameterPorts,
            CompileCancellationToken cancellationToken)
        {
            // The instance is returned only after InitAsync has awaited the whole setup, including
            // the base initialization.
            var instance = new ParameterizedSdfHarness();
            await instance.InitAsync(actor, compileInfo, parentDiagram, parameterPortsOrdered, connectedParameterPorts, cancellationToken);
            return instance;
        }

        private async Task InitAsync(
            Node actor,
            DspDiagramCompileInfo compileInfo,
            Diagram parentDiagram,
            IEnumerable<DataAccessor> parameterPortsOrdered,
            IEnumerable<DataAccessor> connectedParameterPorts,
            CompileCancellationToken cancellationToken)
        {
            // These fields are read by the scripting methods, so they are assigned before the base
            // initialization is awaited.
            _parameterPortsOrdered = parameterPortsOrdered;
            _connectedParameterPorts = connectedParameterPorts;

            var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(actor);
            _nonParameterTerminals = actorAttributes.InputDataTerminalsDSPDOrdered;
            _parameterPortsToActor = BehavioralSimulationUtilities.GetParameterPortsToActorInCanonicalOrder(actor);
            // The base initialization uses one fixed harness template; the parameterized behaviour
            // comes from the overrides in this class.
            await InitAsync(
                actor,
                "DSPD_SCTL_IC_M_OC_N_II_ET_T_0_0.gcdl",
                compileInfo,
                cancellationToken,
                parentDiagram);
        }

        /// <inheritdoc/>
        protected override async Task<IEnumerable<Terminal>> ScriptHarnessPreambleCodeAsync(Diagram parentDiagram)
        {
            var indicatorXAndTerm = DSPDHelpers.FindAccessorWithLabel(Accessors, "And");
            var andInputTermCount = _nonParameterTerminals.Count()    // Each input of our SDF
                + ActorAttributes.NumberOutputTerminals      // Each output of our SDF
                + 2 /*Enable/InOrEqual*/;                    // And 2 more for enable + the fixed iteration period

            // The template's "And" placeholder becomes a compound AND with one input per data
            // input, per output, plus two more. For example, 3 non-parameter inputs and 2 outputs
            // give 7 inputs.
            var newAnd = DSPDHelpers.CreateCompoundAnd(HarnessDiagram, andInputTermCount);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(indicatorXAndTerm, DSPDHelpers.GetCompoundAndOutputTerminal(newAnd));
            // The list is materialized once so that slots can be addressed by position, such as
            // the second-to-last one below. The same list is returned.
            var andInputs = newAnd.InputTerminals.ToList();

            // ADD PARAMETER FRONT MATTER
            var frontMatterAccessors = await AddParameterFrontMatterAsync(HarnessSDF.CompileInfo, parentDiagram);

            // We need to pack our input parameter array into the format that the user VI is expecting.
            await PackParameterToActorAsync(HarnessSDF.CompileInfo, parentDiagram);

            // The copied front-matter accessors are searched by label;
            // AddParameterFrontMatterAsync already mapped them into the harness diagram.
            var rolloverAccessor = frontMatterAccessors.ToList().FindAccessorWithLabel("Iteration Rollover");

            // Handle II
            if (ActorAttributes.InitiationInterval.IsParameterized)
            {
                // The lookup for our II is scripted into the harness diagram. We wire the returned terminals into our harness.
                var iiResultTerminals = await AddInitiationIntervalLookupAsync(HarnessSDF.CompileInfo);
                // "ii - 2" receives the saturated II minus two, which is zero for an II of one or
                // less, and "ii == 1" receives the equality flag.
                DSPDHelpers.ReplaceAccessorWithNodeConnection(
                    DSPDHelpers.FindAccessorWithLabel(Accessors, "ii - 2"),
                    iiResultTerminals.Item1);
                DSPDHelpers.ReplaceAccessorWithNodeConnection(
                    DSPDHelpers.FindAccessorWithLabel(Accessors, "ii == 1"),
                    iiResultTerminals.Item2);
            }
            else
            {
                // A static II needs no lookup; the inherited method scripts constants in place of
                // these two accessors.
                ScriptConstantsForStaticInitiationInterval();
            }

            var okToFireAccessor = frontMatterAccessors.ToList().FindAccessorWithLabel("Ok to fire actor");
            var fireStartAccessor = frontMatterAccessors.ToList().FindAccessorWithLabel("Fire start NC");
            var lastCycleAccessor = frontMatterAccessors.ToList().FindAccessorWithLabel("Actor last cycle NC");

            // Builds (okToFire AND NOT rollover) and wires it into the second-to-last compound AND
            // input. The inverted rollover also replaces the AllowRefireOnLC accessor.
            var andGate = AndPrimitive.Create(HarnessDiagram);
            var notGate = NotPrimitive.Create(HarnessDiagram);

            DSPDHelpers.ReplaceAccessorWithNodeConnection(rolloverAccessor, notGate.XTerminal);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(okToFireAccessor, andGate.XTerminal);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(Accessors, "AllowRefireOnLC"), notGate.IsNotXTerminal);
            WiringHelpers.WireTogether(notGate.IsNotXTerminal, andGate.YTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(andGate.IsXAndYTerminal, andInputs.ElementAt(andInputs.Count() - 2), SourceModelIdCollection.Empty);

            var wrapperFiringStart = DSPDHelpers.FindAccessorWithLabel(Accessors, "ACTORTERM_Firing start NC");
            var wrapperLastCycle = DSPDHelpers.FindAccessorWithLabel(Accessors, "ACTORTERM_Last cycle NC");
            // The front matter's fire-start input is driven by whatever already drives the
            // wrapper's firing start accessor. The wrapper and front-matter last-cycle accessors
            // are then joined and removed.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(fireStartAccessor, WiringHelpers.GetUltimateSourceTerminal(wrapperFiringStart.Terminal));
            DSPDHelpers.ConnectAndRemoveAccessors(wrapperLastCycle, lastCycleAccessor);

            return andInputs;
        }
        /// <inheritdoc/>
        protected override async Task ProcessInputTerminalsAsync(IEnumerable<Terminal> andInputs)
        {
            // Both state-machine source terminals are looked up once and passed to the handler of
            // every input.
            var stateMachineNextCycleInputEnableTerm = DSPDHelpers.FindAccessorWithLabel(Accessors, "ACTORTERM_Input enable NC").Terminal.GetImmediateSourceTerminal();
            var stateMachineNextCycleFiringStartTerminal = DSPDHelpers.FindAccessorWithLabel(Accessors, "ACTORTERM_Firing start NC").Terminal.GetImmediateSourceTerminal();

            int inputIndex = 0; // Only for non parameter inputs
            foreach (var inputTerm in _nonParameterTerminals)
            {
                var termAttr = DspDiagramDfirUtilities.GetTerminalAttributes(inputTerm);

                // Static token counts go to the inherited handler. A parameterized count first
                // scripts a lookup for this input, then passes the derived signals to
                // ProcessSingleInputAsync.
                if (!termAttr.TokenCount.IsParameterized)
                {
                    await HandleInputTerminalWithStaticTokenCountAsync(
                        andInputs, inputTerm, inputIndex, stateMachineNextCycleInputEnableTerm, stateMachineNextCycleFiringStartTerminal);
                }
                else
                {
                    var inputCounts = await AddInputCountsLookupAsync(HarnessSDF.CompileInfo, termAttr.TokenCount, inputIndex);
                    await ProcessSingleInputAsync(andInputs, inputIndex, -1, inputTerm, inputCounts, stateMachineNextCycleInputEnableTerm, stateMachineNextCycleFiringStartTerminal);
                }
                // The index advances for every non-parameter input, static or parameterized, so it
                // matches the input's position and the "IC_<index>_" lookup name.
                inputIndex++;
            }
        }

        /// <summary>
        /// Adds the IndexArray script to the first frame. This is used for parameterized firings per iteration, input tokens counts and initiation intervals.
        /// DSPD_SCTL_HarnessFrontMatter.
        /// </summary>
        /// <param name="compileInfo">A new DspDiagramCompileInfo.</param>
        /// <param name="parentDiagram">The diagram being compiled</param>
        /// <returns>The front matter accessors as copied into the harness diagram.</returns>
        private async Task<IEnumerable<DataAccessor>> AddParameterFrontMatterAsync(
            DspDiagramCompileInfo compileInfo,
            Diagram parentDiagram)
        {
            // Constants are replaced in the template before it is copied, so the copy carries
            // them. Only top-level accessors of the template block diagram are collected here.
            var templateDfirRoot = await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_HarnessFrontMatter.gcdl", parentDiagram);
            var templateSubsetBlockDiagramAccessors = templateDfirRoot.BlockDiagram.Nodes.OfType<DataAccessor>();
            var templateSubsetAccessorsList = templateSubsetBlockDiagramAccessors.ToList();

            var frontMatterparameterInputFifo = templateSubsetAccessorsList.FindAccessorWithLabel("Parameter input FIFO");
            var frontMatterUpdateParameterizedLookups = templateSubsetAccessorsList.FindAccessorWithLabel("Update Parameterized Lookups");
            var frontMatterParameterIndex = templateSubsetAccessorsList.FindAccessorWithLabel("Parameter Index");

            // Replace the front matter constants with the counts for the script
            var actorParameterCount = _parameterPortsToActor.Count();
            // The parameter count becomes a UInt16 constant. "Front Matter II" is 0 for a single
            // parameter and the count otherwise; for example, 3 parameters give 3.
            DSPDHelpers.ReplaceAccessorWithNumericConstant(templateSubsetAccessorsList.FindAccessorWithLabel("Number of parameters"), actorParameterCount, PFTypes.UInt16);
            DSPDHelpers.ReplaceAccessorWithNumericConstant(templateSubsetAccessorsList.FindAccessorWithLabel("Front Matter II"), actorParameterCount == 1 ? 0 : actorParameterCount, PFTypes.UInt16);

            // The cluster constant only fixes the type for the parameter count, so its default
            // value is enough.
            var parameterPortClusterType = CycleAccurateHelpers.GetParameterClusterType(actorParameterCount);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(
                templateSubsetAccessorsList.FindAccessorWithLabel("Cluster Constant"),
                parameterPortClusterType.CreateDefaultValue(),
                parameterPortClusterType);

            var indexingFromParameters = templateSubsetAccessorsList.FindAccessorWithLabel("Indexing Array");
            var parameterArray = templateSubsetAccessorsList.FindAccessorWithLabel("Parameter Array");
            var individualParamUpdate = templateSubsetAccessorsList.FindAccessorWithLabel("Update Individual Lookup");

            // The copy is named after the actor count and the trimmed actor name. Template
            // accessors must be mapped through the copy info to reach their copies in the harness.
            var frontMatterCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(Actor, HarnessDiagram, templateDfirRoot, "ParamFrontMatter" + HarnessSDF.ActorCount + "_" + DSPDHelpers.RemoveNationalInstrumentsAndPrimitivePrefix(ActorAttributes.Name) + 'X');
            indexingFromParameters = frontMatterCopyInfo.GetMappingFor(indexingFromParameters) as DataAccessor;
            parameterArray = frontMatterCopyInfo.GetMappingFor(parameterArray) as DataAccessor;
            individualParamUpdate = frontMatterCopyInfo.GetMappingFor(individualParamUpdate) as DataAccessor;

            // With several parameters, the front matter gets the combined indexing array and one
            // held lookup per parameter. Otherwise a single-element default array fills the slot
            // and no per-parameter lookups are created.
            if (_parameterPortsToActor.Count() > 1)
            {
                // Indexing values are derived from the actor's parameter ports and converted to
                // Int32. They fill a fixed-size array whose length equals the parameter count.
                var indexingValues = ParameterCombiner.CalculateIndexingArrayFromParameterPorts(_parameterPortsToActor)
                    .Select(i => DataServices.ConvertData(i, PFTypes.Int32)).ToArray();

                DSPDHelpers.ReplaceAccessorWithObjectConstant(
                    indexingFromParameters,
                    indexingValues,
                    PFTypes.Int32.MakeFixedSizeArray(_parameterPortsToActor.Count()));

                // The list is only allocated on this branch; see the field's note on when it is
                // read.
                _individualParameterLookups = new List<DataAccessor>();
                for (int i = 0; i < _parameterPortsToActor.Count(); i++)
                {
                    ScriptLogicForIndividualParameterLookup(i, parameterArray, individualParamUpdate);
                }
            }
            else
            {
                var constantType = PFTypes.Int32.MakeFixedSizeArray(1);
                DSPDHelpers.ReplaceAccessorWithObjectConstant(indexingFromParameters, constantType.CreateDefaultValue(), constantType);
            }

            // Clean up
            parameterArray.RemoveFromGraphWithUnwire();
            individualParamUpdate.RemoveFromGraphWithUnwire();

            // Save these for front matter connection.
            _parameterFifoAccessor = frontMatterCopyInfo.GetMappingFor(frontMatterparameterInputFifo) as DataAccessor;
            _updateParameterizedLookupsAccessor = frontMatterCopyInfo.GetMappingFor(frontMatterUpdateParameterizedLookups) as DataAccessor;
            _parameterIndexAccessor = frontMatterCopyInfo.GetMappingFor(frontMatterParameterIndex) as DataAccessor;

            // Every top-level template accessor is returned as its harness copy, so the preamble
            // can find them by label.
            return templateSubsetBlockDiagramAccessors.Select(acessor => (DataAccessor)frontMatterCopyInfo.GetMappingFor(acessor)).ToList();
        }

        /// <summary>
        /// Scripts a held value for one parameter. When the update flag is true, the select passes
        /// element "index" of the parameter array; otherwise it passes the feedback node's previous
        /// output. The result goes back into the feedback node and into a new output local. For
        /// example, with array [4,7,2] and index 1, an update yields 7, which holds until the next
        /// update.
        /// </summary>
        private void ScriptLogicForIndividualParameterLookup(
            int index,
            DataAccessor parameterArrayAccessor,
            DataAccessor updateIndividualParameterAccessor)
        {
            var localStorageAccessor = DataAccessor.Create(HarnessDiagram, HarnessVI.CreateDataItem("Param " + index + " Lookup", PFTypes.Int32), Direction.Output);
            // Locals are added in index order, so a local's list position is the parameter index
            // that HandleParameterConnections pairs it with.
            _individualParameterLookups.Add(localStorageAccessor);

            var select = SelectPrimitive.Create(HarnessDiagram);
            var feedback = FeedbackNodeCreator.Create(HarnessDiagram, false, 1, InitializationStyle.ClusterOrDefault, null, PFTypes.Int32);
            var indexer = ArrayIndexNode.Create(HarnessDiagram, 1, 1);

            DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(indexer.GetIndexTerminal(0, 0), index, PFTypes.Int32);
            // The indexer wires to the ultimate source rather than the accessor, because the
            // caller removes the accessor afterwards.
            WiringHelpers.WireTogether(indexer.ArrayInTerminal, parameterArrayAccessor.Terminal.GetUltimateSourceTerminal(), SourceModelIdCollection.Empty);

            WiringHelpers.WireTogether(select.TTerminal, indexer.GetElementOutTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(select.STerminal, updateIndividualParameterAccessor.Terminal.GetUltimateSourceTerminal(), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(select.FTerminal, feedback.OutputNode.OutputTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(select.SelectTrueOrFalseTerminal, feedback.InputNode.FeedbackTerminal, SourceModelIdCollection.Empty);

            WiringHelpers.WireTogether(select.SelectTrueOrFalseTerminal, localStorageAccessor.Terminal, SourceModelIdCollection.Empty);
        }

        /// <summary>
        /// Fills the pack template's constants from the firings per iteration, copies it into the
        /// harness, and builds the per-parameter value array that replaces its "Parameter"
        /// accessor. It links the template's reference output to the saved front-matter parameter
        /// FIFO, so AddParameterFrontMatterAsync must run first.
        /// </summary>
        private async Task PackParameterToActorAsync(
            DspDiagramCompileInfo compileInfo,
            Diagram parentDiagram)
        {
            var templateDfirRoot = await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Pack parameter to actor.gcdl", parentDiagram);
            // GetAllNodes is used here, so accessors nested inside structures of the template are
            // found too.
            var subsetAccessorsInOrder = templateDfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList();

            var repCountLookup = subsetAccessorsInOrder.FindAccessorWithLabel("Repetition count lookup");
            var repCountWhenDomainSize1 = subsetAccessorsInOrder.FindAccessorWithLabel("Rep count when cumulative domain size == 1");

            var firings = ActorAttributes.FiringsPerIteration;
            var combinedParameterCount = _parameterPortsToActor.Count();

            var parameterClusterType = CycleAccurateHelpers.GetParameterClusterType(combinedParameterCount);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(
                subsetAccessorsInOrder.FindAccessorWithLabel("Cluster type"),
                parameterClusterType.CreateDefaultValue(),
                parameterClusterType);

            // "Number of combined parameter values" is set to the firings' parameter domain size.
            DSPDHelpers.ReplaceAccessorWithNumericConstant(
                subsetAccessorsInOrder.FindAccessorWithLabel("Number of combined parameter values"),
                firings.ParameterDomainSize,
                PFTypes.Int32);

            // Parameterized firings fill the lookup with one UInt16 count per configuration, and
            // the domain-size-one value comes from configuration 0. Static firings use a
            // one-element default array and the single value.
            if (firings.IsParameterized)
            {
                var maxFiringsPerIteration = DSPDHelpers.GetSubsetByParameterDomain<uint>(firings, _parameterPortsOrdered, _connectedParameterPorts, PFTypes.UInt16);
                DSPDHelpers.ReplaceAccessorWithObjectConstant(
                    repCountLookup,
                    maxFiringsPerIteration,
                    PFTypes.UInt16.MakeFixedSizeArray(maxFiringsPerIteration.Count()));

                DSPDHelpers.ReplaceAccessorWithNumericConstant(repCountWhenDomainSize1, (int)firings.ForConfigurationIndex(0), PFTypes.UInt16);
            }
            else
            {
                var constantType = PFTypes.UInt16.MakeFixedSizeArray(1);
                DSPDHelpers.ReplaceAccessorWithObjectConstant(repCountLookup, constantType.CreateDefaultValue(), constantType);
                DSPDHelpers.ReplaceAccessorWithNumericConstant(repCountWhenDomainSize1, (int)firings.SingleValue, PFTypes.UInt16);
            }

            var globalIndexAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("Global Index");
            var combinedIndexValidAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("Combined index valid");
            var packedFifoAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("To actor FIFO");
            var referenceOutAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("reference out");
            var parameterAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("Parameter");
            var actorFifoReadyAccessor = subsetAccessorsInOrder.FindAccessorWithLabel("Actor FIFO ready");

            var packerCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(Actor, HarnessDiagram, templateDfirRoot, "ToActor" + HarnessSDF.ActorCount + "_" + DSPDHelpers.RemoveNationalInstrumentsAndPrimitivePrefix(ActorAttributes.Name));

            // The global index and valid accessors are kept as their harness copies and exposed
            // through the two properties.
            _globalIndexAccessor = packerCopyInfo.GetMappingFor(globalIndexAccessor) as DataAccessor;
            _globalIndexValidAccessor = packerCopyInfo.GetMappingFor(combinedIndexValidAccessor) as DataAccessor;

            var parameterToTerminalDictionary = new Dictionary<DataAccessor, Terminal>();
            // A zero-filled Int32 array, whose length is the parameter count, feeds a
            // replace-subset node with one index and element pair per parameter. That node's
            // output replaces the template's "Parameter" accessor.
            var emptyArray = InitializeArrayNode.Create(HarnessDiagram, 1);
            DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(emptyArray.ValueInTerminal, PFTypes.Int32.CreateDefaultValue(), PFTypes.Int32);

            DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(emptyArray.GetDimensionSizeTerminal(0), combinedParameterCount, PFTypes.UInt16);
            var replaceParamDataArray = ReplaceArraySubsetNode.Create(HarnessDiagram, 1, combinedParameterCount);
            WiringHelpers.WireTogether(replaceParamDataArray.ArrayInTerminal, emptyArray.ArrayOutTerminal, SourceModelIdCollection.Empty);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(packerCopyInfo.GetMappingFor(parameterAccessor) as DataAccessor, replaceParamDataArray.ArrayOutTerminal);

            // Port k in canonical order writes element k; for example, the third port gets index
            // constant 2. Its element input terminal is recorded in the map exposed by
            // GetParameterHarnessingConnectionInfo.
            int portIndex = 0;
            foreach (var parameterPort in _parameterPortsToActor)
            {
                DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(replaceParamDataArray.GetIndexTerminal(portIndex, 0), portIndex, PFTypes.Int32);
                parameterToTerminalDictionary.Add(parameterPort, replaceParamDataArray.GetElementInTerminal(portIndex++));
            }

            packedFifoAccessor = packerCopyInfo.GetMappingFor(packedFifoAccessor) as DataAccessor;
            referenceOutAccessor = packerCopyInfo.GetMappingFor(referenceOutAccessor) as DataAccessor;

            // Joins the template's reference output to the front matter's parameter FIFO accessor,
            // which therefore must already exist.
            DSPDHelpers.ConnectAndRemoveAccessors(referenceOutAccessor, _parameterFifoAccessor);
            // The packed FIFO accessor is replaced by a new "Parameter FIFO" accessor, typed as a
            // local FIFO of the parameter cluster type.
            packedFifoAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(packedFifoAccessor, "Parameter FIFO", FpgaTypes.CreateLocalFifoType(parameterClusterType));

            // Item1 is the FIFO accessor, Item2 is the mapped "Actor FIFO ready" accessor and
            // Item3 is the port-to-element map; HandleParameterConnections relies on this order.
            _parameterHarnessingConnectionInfo = new Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>>(
                packedFifoAccessor,
                packerCopyInfo.GetMappingFor(actorFifoReadyAccessor) as DataAccessor,
                parameterToTerminalDictionary);
        }

        /// <summary>
        /// Adds the indexArray corresponding to different indices for different values of parameter input and IndexInSubSdf.
        /// </summary>
        /// <returns>The looked up II minus two (zero when the II is not greater than one) and the terminal telling whether the II equals one</returns>
        private async Task<Tuple<Terminal, Terminal>> AddInitiationIntervalLookupAsync(DspDiagramCompileInfo compileInfo)
        {
            // II values use the smallest unsigned fixed-point type that holds the maximum II. The
            // table holds the II for each parameter configuration.
            var initiationIntervalType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)ActorAttributes.InitiationInterval.MaximumValue);
            var ii = DSPDHelpers.GetSubsetByParameterDomain<int>(
                ActorAttributes.InitiationInterval,
                _parameterPortsOrdered,
                _parameterPortsToActor,
                initiationIntervalType);
            // Get the terminals we will wire our lookup to.
            var globalIndexSource = WiringHelpers.GetUltimateSourceTerminal(_parameterIndexAccessor.Terminal);
            // Both sources come from the front-matter accessors saved by
            // AddParameterFrontMatterAsync.
            var lookupParameterizedValuesTerm = WiringHelpers.GetUltimateSourceTerminal(_updateParameterizedLookupsAccessor.Terminal);
            // Build the lookup
            var indexArray = await CycleAccurateHelpers.ScriptAndWireIndexerAsync(HarnessDiagram, Actor, ii, initiationIntervalType, globalIndexSource, lookupParameterizedValuesTerm, compileInfo, "II Lookup");
            // The source terminal is captured first because the indexer's accessor is removed
            // below, after the derived signals are wired to it.
            var indexArrayTerminal = indexArray.Terminal.GetUltimateSourceTerminal();
            // Replace zero constant of indexarray with more appropriate type
            DSPDHelpers.ReplaceAccessorWithObjectConstant(
                DSPDHelpers.FindAccessorWithLabel(Accessors, "ii zero value"),
                initiationIntervalType.CreateDefaultValue(),
                initiationIntervalType);

            Terminal valueEqualsOneTerminal;
            // For example, an II of 4 gives 2 and false, and an II of 1 gives 0 and true.
            var value = SubtractLookupValueByTwo(indexArrayTerminal, initiationIntervalType, out valueEqualsOneTerminal);

            // II holds onto a lot of data, so we need to remove it since we are done with it now
            indexArray.RemoveFromGraphWithUnwire();
            // Item1 feeds "ii - 2" and Item2 feeds "ii == 1" in the preamble.
            return new Tuple<Terminal, Terminal>(value, valueEqualsOneTerminal);
        }

        /// <summary>
        /// Adds the indexArray corresponding to different indices for different values of parameter input and IndexInSubSdf.
        /// </summary>
        /// <param name="compileInfo">DspDiagramCompileInfo</param>
        /// <param name="tokenCount">Token Count</param>
        /// <param name="index">The input index this is for</param>
        /// <returns>The input-count-is-zero terminal, the count minus one, the count minus two, the count-equals-one terminal and the count type</returns>
        private async Task<Tuple<Terminal, Terminal, Terminal, Terminal, ValriTor>> AddInputCountsLookupAsync(
            DspDiagramCompileInfo compileInfo,
            ITokenCount tokenCount,
            int index)
        {
            // The count type is the smallest unsigned fixed-point type that holds this input's
            // largest token count.
            var inputCountType  = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant(tokenCount.MaximumValue);
            var inputCounts = DSPDHelpers.GetSubsetByParameterDomain<uint>(
                tokenCount,
                _parameterPortsOrdered,
                _parameterPortsToActor,
                inputCountType);

            // The same front-matter index and update sources as the II lookup; the name
            // "IC_<index>_" keeps each input's lookup distinct.
            var globalIndexSource = WiringHelpers.GetUltimateSourceTerminal(_parameterIndexAccessor.Terminal);
            var lookupParameterizedValuesTerm = WiringHelpers.GetUltimateSourceTerminal(_updateParameterizedLookupsAccessor.Terminal);

            var indexArray = await CycleAccurateHelpers.ScriptAndWireIndexerAsync(
                HarnessDiagram, Actor, inputCounts, inputCountType,
                globalIndexSource, lookupParameterizedValuesTerm, compileInfo, "IC_" + index + "_");
            var indexArrayTerminal = indexArray.Terminal.GetUltimateSourceTerminal();

            Terminal inputIfZeroParamTerminal;
            // A zero test is scripted only when some configuration has zero tokens. For example,
            // counts [0, 4] get an IsEqualTo0 on the looked-up count, while counts [2, 4] get a
            // constant false.
            if (Enumerable.Range(0, tokenCount.ParameterDomainSize)
                    .Any(i => tokenCount.ForConfigurationIndex(i) == 0))
            {
                var isInputTermEqual0 = IsEqualTo0Primitive.Create(HarnessDiagram);
                WiringHelpers.WireTogether(isInputTermEqual0.XTerminal, indexArrayTerminal, SourceModelIdCollection.Empty);
                inputIfZeroParamTerminal = isInputTermEqual0.IsXEqualTo0Terminal;
            }
            else
            {
                inputIfZeroParamTerminal = Constant.Create(HarnessDiagram, DataServices.ConvertData(false, PFTypes.Boolean), PFTypes.Boolean).OutputTerminal;
            }

            Terminal valueEqualsOneTerminal;
            // Uses the same derived signals as the II lookup: the saturated count minus two and
            // the count-equals-one flag.
            var value = SubtractLookupValueByTwo(indexArrayTerminal, inputCountType, out valueEqualsOneTerminal);

            indexArray.RemoveFromGraphWithUnwire();

            // The count minus one saturates in the unsigned count type, so a count of 0 gives 0
            // and a count of 4 gives 3. It becomes the second tuple item.
            var decr = DecrementPrimitive.Create(HarnessDiagram);
            WiringHelpers.WireTogether(decr.XTerminal, indexArrayTerminal, SourceModelIdCollection.Empty);
            decr.XMinus1Terminal.Override(inputCountType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Truncate));
            var maximumInputBuffersForSubSdf = decr.XMinus1Terminal;
            // The tuple order is zero flag, count minus one, count minus two, equals-one flag,
            // then type; ProcessSingleInputAsync receives it whole.
            return new Tuple<Terminal, Terminal, Terminal, Terminal, ValriTor>(
                inputIfZeroParamTerminal,
                maximumInputBuffersForSubSdf,
                value,
                valueEqualsOneTerminal,
                inputCountType);
        }

        /// <summary>
        /// Returns value minus two when value is greater than one, and zero otherwise; it also
        /// outputs whether value equals one. The subtraction saturates and truncates into
        /// constantType. For example, 5 gives 3 and false, 2 gives 0 and false, 1 gives 0 and true,
        /// and 0 gives 0 and false.
        /// </summary>
        private Terminal SubtractLookupValueByTwo(Terminal value, ValriTor constantType, out Terminal valueEqualsOneTerminal)
        {
            // All three constants share constantType, so the comparisons and the subtraction work
            // in the lookup's own type.
            var two = Constant.Create(HarnessDiagram, DataServices.ConvertData(2, constantType), constantType).OutputTerminal;
            var one = Constant.Create(HarnessDiagram, DataServices.ConvertData(1, constantType), constantType).OutputTerminal;
            var zero = Constant.Create(HarnessDiagram, constantType.CreateDefaultValue(), constantType).OutputTerminal;

            var isGreaterThan1 = IsGreaterPrimitive.Create(HarnessDiagram);
            WiringHelpers.WireTogether(one, isGreaterThan1.YTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(value, isGreaterThan1.XTerminal, SourceModelIdCollection.Empty);

            var ii_minus_2 = SubtractPrimitive.Create(HarnessDiagram);
            WiringHelpers.WireTogether(value, ii_minus_2.XTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(two, ii_minus_2.YTerminal, SourceModelIdCollection.Empty);
            ii_minus_2.XMinusYTerminal.Override(constantType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Truncate));

            // The select uses the greater-than-one test to choose between the subtracted value and
            // zero.
            var select = SelectPrimitive.Create(HarnessDiagram);
            WiringHelpers.WireTogether(select.STerminal, isGreaterThan1.IsXGreaterThanYTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(zero, select.FTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(ii_minus_2.XMinusYTerminal, select.TTerminal, SourceModelIdCollection.Empty);

            var isEqualTo1 = IsEqualPrimitive.Create(HarnessDiagram);
            WiringHelpers.WireTogether(one, isEqualTo1.YTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(value, isEqualTo1.XTerminal, SourceModelIdCollection.Empty);

            valueEqualsOneTerminal = isEqualTo1.IsXEqualToYTerminal;

            return select.SelectTrueOrFalseTerminal;
        }

        /// <summary>
        /// Accessor to get the parameter fifo, actor FIFO ready, and a dictionary from parameter port to actor to
        /// its equivalent element in the wrapped version. One of the items in the tuple will be null depending
        /// on if II is parameterized or not.
        /// </summary>
        public Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>> GetParameterHarnessingConnectionInfo
        {
            // Null until PackParameterToActorAsync runs; after HandleParameterConnections it holds
            // the copied accessors and terminals.
            get { return _parameterHarnessingConnectionInfo; }
        }

        /// <inheritdoc/>
        protected override void HandleParameterConnections(DecomposedActor decomposedActor, NodeCopyInfo harnessCopyInfo)
        {
            // Remaps the saved harness objects into the copy. It then joins the wrapper's update
            // and index signals to the decomposed actor's per-parameter accessors and removes the
            // actor's parameter value accessors.
            var connectionInfo = _parameterHarnessingConnectionInfo;
            var parameterPacker = harnessCopyInfo.GetMappingFor(connectionInfo.Item1) as DataAccessor;
            var actorFifo = harnessCopyInfo.GetMappingFor(connectionInfo.Item2) as DataAccessor;
            var parameterToTerminalDict = connectionInfo.Item3;

            // Keys stay the actor parameter ports; only the element terminals are mapped into the
            // copy.
            var mappedParameterToTerminalDict = new Dictionary<DataAccessor, Terminal>();
            foreach (var param in parameterToTerminalDict.Keys)
            {
                mappedParameterToTerminalDict.Add(param, harnessCopyInfo.GetMappingFor(parameterToTerminalDict[param]));
            }

            _parameterHarnessingConnectionInfo = new Tuple<DataAccessor, DataAccessor, Dictionary<DataAccessor, Terminal>>(parameterPacker, actorFifo, mappedParameterToTerminalDict);

            // parameter harnessing to the actor
            _globalIndexAccessor = harnessCopyInfo.GetMappingFor(CombinedParameterIndexAccessor) as DataAccessor;
            // Each property still returns the pre-copy accessor when it is read here, so each
            // field is replaced by its own copy.
            _globalIndexValidAccessor = harnessCopyInfo.GetMappingFor(CombinedParameterIndexValidAccessor) as DataAccessor;

            var wrapperUpdateParamLookup = harnessCopyInfo.GetMappingFor(_updateParameterizedLookupsAccessor) as DataAccessor;
            var wrapperParamIndex = harnessCopyInfo.GetMappingFor(_parameterIndexAccessor) as DataAccessor;
            // The update source is captured before any accessor is removed. In the multi-parameter
            // branch it drives every parameter's update input.
            Terminal mappingTerm = wrapperUpdateParamLookup.Terminal.GetUltimateSourceTerminal();
            var totalParams = _parameterPortsToActor.Count();
            // With exactly one parameter, the wrapper's update and index accessors connect
            // straight to the actor's slot-0 accessors.
            if (totalParams == 1)
            {
                var actorUpdateParamLookup = DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamUpdate, CycleAccurateHelpers.UpdateParameterLabel(0));
                var actorParamIndex = DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamIndex, CycleAccurateHelpers.ParameterIndexLabel(0));

                DSPDHelpers.ConnectAndRemoveAccessors(wrapperUpdateParamLookup, actorUpdateParamLookup);
                DSPDHelpers.ConnectAndRemoveAccessors(wrapperParamIndex, actorParamIndex);

                // The actor's value-from-lookup accessor for slot 0 is removed; only its index and
                // update accessors are connected.
                DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamValue, CycleAccurateHelpers.ValueFromParameterLookupLabel(0)).RemoveFromGraphWithUnwire();
            }
            else
            {
                // Otherwise each parameter's index comes from its own held lookup, mapped into the
                // copy and paired by position with the actor's index accessor.
                var wrapperLocals = _individualParameterLookups.Select(a => harnessCopyInfo.GetMappingFor(a) as DataAccessor).ToList();
                for (int index = 0; index < totalParams; index++)
                {
                    var actorUpdateParamLookup = DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamUpdate, CycleAccurateHelpers.UpdateParameterLabel(index));
                    var actorParamIndex = DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamIndex, CycleAccurateHelpers.ParameterIndexLabel(index));

                    DSPDHelpers.ReplaceAccessorWithNodeConnection(actorUpdateParamLookup, mappingTerm);
                    DSPDHelpers.ConnectAndRemoveAccessors(wrapperLocals.ElementAt(index), actorParamIndex);

                    // As in the single-parameter case, the actor's value-from-lookup accessor for
                    // this slot is removed.
                    DSPDHelpers.FindAccessorWithLabel(decomposedActor.ParamValue, CycleAccurateHelpers.ValueFromParameterLookupLabel(index)).RemoveFromGraphWithUnwire();
                }
                // In this branch the wrapper's update and index accessors stay unconnected, so
                // they are removed; their source is already captured in mappingTerm.
                wrapperUpdateParamLookup.RemoveFromGraphWithUnwire();
                wrapperParamIndex.RemoveFromGraphWithUnwire();
            }
        }
    }
}
