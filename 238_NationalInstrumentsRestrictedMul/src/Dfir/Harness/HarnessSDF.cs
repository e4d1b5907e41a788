using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Core;


namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness
{
    /// <summary>
    /// Responsible for the implementation of a node generator general harness.
    /// </summary>
    /// <remarks>This class is for the use in SDF diagrams.  It will utilize the port order information for connectors.</remarks>
    public abstract class HarnessSDF : NodeGroup
    {
        #region Properties
        /// <summary>
        /// The actor attributes of the actor the harness will be testing.
        /// </summary>
        public ActorAttributes ActorAttributes
        {
            get;
            private set;
        }

        /// <summary>
        /// The actual actor EI.
        /// </summary>
        public Node Actor
        {
            get;
            private set;
        }

        /// <summary>
        /// The list of DataAccessors used to send data into the harness from DSPD; these are connected to the actor's inputs.
        /// </summary>
        public IList<DataAccessor> InputAccessors
        {
            get;
            private set;
        }

        /// <summary>
        /// The list of DataAccessors used to read data out of the harness and into DSPD; these are connected to the actor's outputs.
        /// </summary>
        public IList<DataAccessor> OutputAccessors
        {
            get;
            private set;
        }
        #endregion

        #region Private and Protected Members
        /// <summary>
        /// The diagram for this Harness.
        /// </summary>
        protected DfirRoot HarnessVI
        {
            get;
            set;
        }

        /// <summary>
        /// The constants in this harness that are contained within the harness VI.
        /// </summary>
        protected IList<Constant> Constants { get; private set; }

        /// <summary>
        /// The method calls in this harness that are contained within the harness VI.
        /// </summary>
        /// <remarks>
        /// Simulation harnesses call methods on the FPGA proxy to get the results of actor inputs/outputs.  The general harness needs to do no such thing.
        /// </remarks>
        protected IList<MethodCall> MethodCalls { get; private set; }

        /// <summary>
        /// The accessors in this harness that we'll potentially replace with the actor connections.
        /// </summary>
        protected IReadOnlyList<DataAccessor> Accessors { get; private set; }

        /// <summary>
        /// The total number of inputs and outputs we expect the harness to have - this will match the harness to the diagram based on number of total inputs and outputs to have been safe.
        /// </summary>
        protected int NumberInputsAndOutputs { get; private set; }

        /// <summary>
        /// Just a handy reference to the diagram contained by HarnessVI.
        /// </summary>
        protected Diagram HarnessDiagram { get; private set; }

        /// <summary>
        /// The number of harnesses of any sort that we've generated since starting the compile.
        /// </summary>
        /// <remarks>
        /// Since we copy our internal template VIs, we keep on getting an _XXX appended to them.
        /// This counts up a number for each harness that we use to disambiguate them.
        /// </remarks>
        protected static int HarnessCount { get; set; }

        /// <summary>
        /// The number of actors of any sort that we've generated since starting the compile.
        /// </summary>
        /// <remarks>
        /// Since we copy our internal template VIs, we keep on getting an _XXX appended to them.
        /// This counts up a number for each actor that we use to disambiguate them.
        /// </remarks>
        protected static int ActorCount { get; set; }

        /// <summary>
        /// Compile info for the project
        /// </summary>
        protected static DspDiagramCompileInfo CompileInfo { get; private set; }
        #endregion

        #region Initialization
        /// <summary>
        /// Base Init.
        /// </summary>
        /// <param name="actor">Actor node.</param>
        /// <param name="templateName">Template name.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <param name="parentDiagram">Diagram in which the harness should be created.</param>
        /// <param name="compileInfo">The compile info for this diagram.</param>
        protected async virtual Task InitAsync(Node actor, string templateName, DspDiagramCompileInfo compileInfo, CompileCancellationToken cancellationToken, Diagram parentDiagram)
        {
            //Check for compile cancellation
            if (DspDiagramMocPlugin.ShouldAbandonCompile(actor.DfirRoot, cancellationToken))
            {
                // The check runs before any property is set, so an abandoned compile leaves this
                // harness uninitialised rather than half built.
                throw new DspDiagramCompilerException("Compile should be abandoned.");
            }

            this.Actor = actor;
            this.ActorAttributes = Operations.DspDiagramDfirUtilities.GetActorAttributes(actor);
            // CompileInfo is static, so every InitAsync overwrites it.
            // HandleFIFOInitializationAsync uses whichever harness initialised last.
            HarnessSDF.CompileInfo = compileInfo;

            //get the non-noisy harness
            DfirRoot harnessVI = await compileInfo.GetDfirFromTemplateAsync(templateName, parentDiagram);

            this.HarnessVI = harnessVI;

            //quickly handy
            this.HarnessDiagram = harnessVI.BlockDiagram;

            //get the constants that make up the harness
            this.Constants = new List<Constant>(this.HarnessDiagram.Nodes.OfType<Constant>());

            //get the method calls that make up the harness
            this.MethodCalls = new List<MethodCall>(this.HarnessDiagram.Nodes.OfType<MethodCall>());

            //get the accessors we need to replace with actual terminals
            this.Accessors = new List<DataAccessor>(this.HarnessDiagram.Nodes.OfType<DataAccessor>());

            //the sum of the audio and control inputs and outputs
            this.NumberInputsAndOutputs = this.ActorAttributes.InputTerminalsDSPDOrdered.Count + this.ActorAttributes.OutputTerminalsDSPDOrdered.Count;

            //assume the user is not testing all actor inputs and outputs
            this.InputAccessors = new List<DataAccessor>();
            this.OutputAccessors = new List<DataAccessor>();

            //replace bogus accessors with actual values
            if (!DspDiagramDfirUtilities.GetActorAttributes(actor.DfirRoot, actor).IsParameterized)
            {
                // II and ET become constants only for non-parameterized actors. Each value is cast
                // to ulong and given the smallest unsigned fixed-point type that holds it.
                DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "II"), this.ActorAttributes.InitiationInterval.SingleValue, DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)this.ActorAttributes.InitiationInterval.SingleValue));
                DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ET"), this.ActorAttributes.ExecutionTime.SingleValue, DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)this.ActorAttributes.ExecutionTime.SingleValue));
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected HarnessSDF()
        {
        }
        #endregion

        /// <summary>
        /// Generates a new And node with as many inputs as outputs of the actor, waiting for outputs of FIFOs to be ready.
        /// </summary>
        /// <returns>The new compound and node.</returns>
        protected Node CreateInitFIFOReadyAnd()
        {
            DataAccessor initFIFOReady = DSPDHelpers.FindAccessorWithLabel(this.Accessors, "Init FIFOs ready");
            // There is one And input per actor output. HandleFIFOInitializationAsync must drive
            // every input for its outputCount, either with the "done" signal or with a true
            // constant.
            Node initFIFOReadyAnd = DSPDHelpers.CreateCompoundAnd(this.HarnessDiagram, ActorAttributes.NumberOutputTerminals); // Needs to wait for all fifos to have been initialized.

            // The template's "Init FIFOs ready" accessor is replaced by the And result, so that
            // signal rises only once every output FIFO is initialised.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOReady, DSPDHelpers.GetCompoundAndOutputTerminal(initFIFOReadyAnd));
            return initFIFOReadyAnd;
        }

        /// <summary>
        /// Connect actor inputs and outputs to harness accessors.
        /// </summary>
        public async Task ConnectActorAndHarnessAsync(DfirRoot targetVI,
                                                       Node actorNode,
                                                       ActorTemplateFactory actorTemplateFactory)
        {
            Diagram diagram = targetVI.BlockDiagram;

            // HarnessCount is static and post-incremented, so the first harness copy is named
            // "Ha0_<name>X" and later ones count up. Nothing here resets it between compiles.
            NodeCopyInfo harnessCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(actorNode, diagram, HarnessVI, "Ha" + HarnessCount++ + "_" + DSPDHelpers.RemoveNationalInstrumentsAndPrimitivePrefix(this.ActorAttributes.Name) + "X");

            // ActorCount is a separate static counter, so actor copies are numbered "Ac0_", "Ac1_"
            // and so on, independently of the harness numbers.
            DecomposedActor decomposedActor = await actorTemplateFactory.GetDecomposedActorAsync(actorNode, targetVI, "Ac" + ActorCount++ + "_" + DSPDHelpers.RemoveNationalInstrumentsAndPrimitivePrefix(this.ActorAttributes.Name) + "X");

            IReadOnlyList<DataValidPair> harnessDataValidPairsIn;
            IReadOnlyList<DataValidPair> harnessDataValidPairsOut;

            List<DataAccessor> harnessDataAccessorsRFI = new List<DataAccessor>();
            List<DataAccessor> harnessControlAccessors = new List<DataAccessor>();

            // Accessors are read from the template diagram and mapped to their copies through
            // harnessCopyInfo. InputAccessors and OutputAccessors are appended to, not cleared, so
            // they accumulate if this method runs again.
            ClassifyHarnessAccessors(new List<DataAccessor>(HarnessDiagram.Nodes.OfType<DataAccessor>()),
                                     harnessCopyInfo,
                                     out harnessDataValidPairsIn,
                                     out harnessDataValidPairsOut,
                                     harnessDataAccessorsRFI,
                                     this.InputAccessors,
                                     this.OutputAccessors,
                                     harnessControlAccessors);

            Log.Assert(3404087442, harnessDataValidPairsIn.Count == decomposedActor.DataIn.Count, "HarnessSDF assertion failure: harness input count does not match actor");
            Log.Assert(1782904430, harnessDataValidPairsOut.Count == decomposedActor.DataOut.Count, "HarnessSDF assertion failure: harness output count does not match actor");

            //connect the Input accessors to the actor nodes
            int i = 0;
            ConnectActorAndHarnessAccessorsOfSameKind(harnessDataValidPairsIn, decomposedActor.DataIn);

            //connect the Output accessors to the actor nodes
            ConnectActorAndHarnessAccessorsOfSameKind(harnessDataValidPairsOut, decomposedActor.DataOut);

            //Gracefully handle harnesses without Ready for inputs RFI
            //This saves users from modifying the older harnesses(pre 0.9 SDF) while enabling support for them
            if (decomposedActor.DataRFI.Count > 0)
            {
                i = 0;
                // RFI accessors are paired with the actor's DataRFI by index after the name sort
                // in ClassifyHarnessAccessors. The actor must have at least as many RFI terminals
                // as the harness has RFI accessors, or the indexer throws.
                foreach (DataAccessor RFI in harnessDataAccessorsRFI)
                {
                    DSPDHelpers.ConnectAndRemoveAccessors(decomposedActor.DataRFI[i++], RFI);
                }
            }
            else
            {
                foreach (DataAccessor RFI in harnessDataAccessorsRFI)
                {
                    // The actor has no ready-for-input terminals, so each harness RFI is held at
                    // true and never holds back input.
                    DSPDHelpers.ReplaceAccessorWithBooleanConstant(RFI, true);
                }
            }

            //connect the control accessors and make sure to keep the right labels (since one actor control input can map to multiple harness accessors
            i = 0;
            // A snapshot list lets the index i walk the actor controls while harness accessors are
            // removed from the graph.
            List<DataAccessor> actorControlAccessors = decomposedActor.Controls.ToList();
            foreach (DataAccessor harnessAccessor in harnessControlAccessors)
            {
                //since we are ordering the intended accessor list we can do this to make sure to go through all the labels correctly for accessors it actually should be connected to
                string controlInputLabel = ((actorControlAccessors.Count <= i) ? "Not a valid label" : actorControlAccessors[i].DataItem.Name);
                //if the harness input label has the correct actor control's name inside, we can safley connect it, but it can map to multiple accessors
                if (harnessAccessor.DataItem.Name.ToUpperInvariant().Contains(controlInputLabel.ToUpperInvariant()))
                {
                    // The harness accessor's direction decides which side is passed first, the
                    // same rule ConnectActorAndHarnessAccessorsOfSameKind applies to data pairs.
                    if (harnessAccessor.Terminal.Direction == Direction.Output)
                    {
                        DSPDHelpers.ConnectAndRemoveAccessors(actorControlAccessors[i++], harnessAccessor);
                    }
                    else
                    {
                        DSPDHelpers.ConnectAndRemoveAccessors(harnessAccessor, actorControlAccessors[i++]);
                    }
                }
                //otherwise it's some weird debug accessor that we shouldn't keep around since the actor doesn't have them. ex. "DebugTerminal"
                else if (!harnessAccessor.DataItem.Name.ToUpperInvariant().Contains("DEBUG"))
                {
                    harnessAccessor.RemoveFromGraphWithUnwire();
                }
            }

            if (ActorAttributes.IsParameterized)
            {
                this.HandleParameterConnections(decomposedActor, harnessCopyInfo);
            }
        }

        /// <summary>
        /// Classify harness accessors into their respective direction of data flow.
        /// </summary>
        /// <param name="harnessAccessors">Initial set of harness accessors.</param>
        /// <param name="harnessCopyInfo">Node copy info provided by IDE.</param>
        /// <param name="harnessDataValidPairsIn">List of data accessors which indicate input dataflow.</param>
        /// <param name="harnessDataValidPairsOut">List of data accessors which indicate output dataflow.</param>
        /// <param name="harnessDataAccessorsRFI">List of rfi accessors.</param>
        /// <param name="harnessInputAccessors">List of simple input accessors (needed for signature names)</param>
        /// <param name="harnessOutputAccessors">List of simple output accessors (needed for signature names)</param>
        /// <param name="harnessControlAccessors">List of control accessors.</param>
        private static void ClassifyHarnessAccessors(IEnumerable<DataAccessor> harnessAccessors,
                                                     NodeCopyInfo harnessCopyInfo,
                                                     out IReadOnlyList<DataValidPair> harnessDataValidPairsIn,
                                                     out IReadOnlyList<DataValidPair> harnessDataValidPairsOut,
                                                     IList<DataAccessor> harnessDataAccessorsRFI,
                                                     IList<DataAccessor> harnessInputAccessors,
                                                     IList<DataAccessor> harnessOutputAccessors,
                                                     IList<DataAccessor> harnessControlAccessors)
        {
            //if the harness has any accessor that matches an element in the following list, it's a control accessor
            //all valid control accessors are as follows:
            //  "actorterm_input enable"
            //  "actorterm_last cycle"
            //  "actorterm_firing start nc"
            //  "actorterm_firing start"
            //  "actorterm_firing cycle# nc"
            string[] harnessKnownControlAccessors = {"actorterm_input enable", "actorterm_last cycle", "actorterm_firing start nc", "actorterm_firing start", "actorterm_firing cycle# nc"};

            //extract harness accessors with input and output direction, ready indicator accessors and controls from the harness
            List<DataAccessor> harnessAccessorsWithInputDirection = new List<DataAccessor>();
            List<DataAccessor> harnessAccessorsWithOutputDirection = new List<DataAccessor>();
            foreach (DataAccessor dAC in harnessAccessors)
            {
                // Labels are lowered once here. The data, RFI and harness checks below are
                // substring tests, but control labels must equal a known name exactly.
                // "actorterm_firing start" therefore does not also match "actorterm_firing start
                // nc".
                string label = dAC.DataItem.Name.ToLowerInvariant();

                //get a ref to the actual harness accessor, not the copy-paste originated one
                DataAccessor actualHarnessAccessor = (DataAccessor)harnessCopyInfo.GetMappingFor(dAC);
                // Accessors with no mapping were not copied into the target diagram and are
                // skipped.
                if (actualHarnessAccessor != null)
                {
                    //if it's any of these types append it to that respective list
                    if (label.Contains("actorterm_data in"))
                    {
                        harnessAccessorsWithInputDirection.Add(actualHarnessAccessor);
                    }
                    else if (label.Contains("actorterm_data out"))
                    {
                        harnessAccessorsWithOutputDirection.Add(actualHarnessAccessor);
                    }
                    else if (label.Contains("actorterm_ready for input"))
                    {
                        harnessDataAccessorsRFI.Add(actualHarnessAccessor);
                    }
                    else if (label.Contains("harness_data in"))
                    {
                        harnessInputAccessors.Add(actualHarnessAccessor);
                    }
                    else if (label.Contains("harness_data out"))
                    {
                        harnessOutputAccessors.Add(actualHarnessAccessor);
                    }
                    //not a read/write/RFI accessor, but is it a control?
                    else
                    {
                        //if any of the following controls match the contents of the label
                        foreach (string harnessLabel in harnessKnownControlAccessors.Where(harnessLabel => string.Equals(label, harnessLabel, System.StringComparison.OrdinalIgnoreCase)))
                        {
                            //add it to the control list
                            harnessControlAccessors.Add(actualHarnessAccessor);
                        }
                    }
                }
            }

            //sort the harness accessors in the way they go (by label) so that they are in lockstep with the actor accessors, in accordance with their names
            //ConnectActorAndHarnessAccessorsOfSameKind relies on this index based algorithm to connect the right harnesses to correct actors
            harnessDataValidPairsIn = DataValidPairExtensions.ConvertDataAccessorList(harnessAccessorsWithInputDirection);
            harnessDataValidPairsOut = DataValidPairExtensions.ConvertDataAccessorList(harnessAccessorsWithOutputDirection);
            (harnessInputAccessors as List<DataAccessor>).Sort(DSPDHelpers.DataAccessorComparerByName);
            (harnessOutputAccessors as List<DataAccessor>).Sort(DSPDHelpers.DataAccessorComparerByName);
            (harnessDataAccessorsRFI as List<DataAccessor>).Sort(DSPDHelpers.DataAccessorComparerByName);
            (harnessControlAccessors as List<DataAccessor>).Sort(DSPDHelpers.DataAccessorComparerByName);
        }

        /// <summary>
        /// Connect actor and harness accessors directly based on the provided lists.
        /// </summary>
        /// <param name="harnessAccessors">List of data accessors pertaining to the harness.</param>
        /// <param name="actorAccessors">The list of corresponding actor accessors which need to be connected to.</param>
        private static void ConnectActorAndHarnessAccessorsOfSameKind(IEnumerable<DataValidPair> harnessAccessors,
                                                                      IReadOnlyList<DataValidPair> actorAccessors)
        {
            foreach (DataValidPair harness in harnessAccessors)
            {
                DataValidPair actor = HarnessSDF.FindDataValidPairWithSameSuffixInName(actorAccessors, harness);
                Log.Assert(671605525, actor != null, "HarnessSDF assertion failure: did not find expected actor accessor matching harness accessor " + harness.Data.DataItem.Name);
                if (actor != null)
                {
                    // An input-direction harness pair is passed first and the actor pair second;
                    // for outputs the order is reversed.
                    if (harness.Data.Terminal.Direction == Direction.Input)
                    {
                        harness.ConnectAndRemoveAccessors(actor);
                    }
                    else
                    {
                        actor.ConnectAndRemoveAccessors(harness);
                    }
                }
            }
        }

        /// <summary>
        /// Find and return a datavalidpair from a given corresponding list via name matching with given dataValidPair parameter.
        /// </summary>
        /// <param name="dataValidPairList">List of datavalidpairs to search within.</param>
        /// <param name="dataValidPair">The datavalidpair to search for within the list.</param>
        /// <returns>the dataValidPair from the given list which matches the desired dataValidPair</returns>
        private static DataValidPair FindDataValidPairWithSameSuffixInName(IReadOnlyList<DataValidPair> dataValidPairList,
                                                                           DataValidPair dataValidPair)
        {
            // First throws when no actor name is a suffix of the harness name, so a harness data
            // accessor with no matching actor pair stops the compile here. Names are lowered with
            // the current culture and compared ordinally. If several actor names are suffixes, the
            // earliest in list order wins. For example, a harness "actorterm_data in x" matches an
            // actor pair named "x".
            return dataValidPairList.First(a => dataValidPair.Data.DataItem.Name.ToLower(CultureInfo.CurrentCulture).EndsWith(a.Data.DataItem.Name.ToLower(CultureInfo.CurrentCulture), StringComparison.Ordinal));
        }

        /// <summary>
        /// Handles the output FIFO initialization logic.
        /// </summary>
        /// <param name="outputCount">The output count.</param>
        /// <param name="initFIFOReadyAnd">The compound and which waits for outputs of FIFOs to be ready.</param>
        /// <param name="theFIFOAccessor">The FIFO Accessor.</param>
        protected async Task HandleFIFOInitializationAsync(int outputCount, Node initFIFOReadyAnd, DataAccessor theFIFOAccessor)
        {
            // outputCount indexes OutputTerminalsDSPDOrdered, OutputTypes and the And inputs
            // alike, so it must lie in [0, NumberOutputTerminals).
            ParsedDataValues initialTokens = DspDiagramDfirUtilities.GetTerminalAttributes(ActorAttributes.OutputTerminalsDSPDOrdered[outputCount]).InitialTokens;
            if (initialTokens != null)
            {
                int numTokens = initialTokens.NumberOfTokens;

                // More than one initial token needs the addressed-memory template. Zero or one
                // token uses the single-element template, which takes the value as one constant.
                if (numTokens > 1)
                {
                    DfirRoot initFIFOVi = await CompileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Initialize Delay FIFOs.gcdl", this.HarnessDiagram);

                    //get any actor template methodcalls and dataaccessors
                    IList<DataAccessor> initFIFOVIAccessorList = new List<DataAccessor>(initFIFOVi.BlockDiagram.Nodes.OfType<DataAccessor>());

                    // The label carries the output index, so each output's copy is told apart.
                    // Output 2 gives "$OcT:2initFIFO".
                    NodeCopyInfo initFIFOVIDiagramCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(Actor, HarnessDiagram, initFIFOVi, "$OcT:" + outputCount + "initFIFO");

                    // numTokens was read before this append, so "init size" below counts only the
                    // given tokens, while the memory built next also holds the appended entry.
                    initialTokens.AppendDefaultToken();

                    Terminal fifoReadAddress, fifoWriteData;

                    CycleAccurateHelpers.CreateReadOnlyMemory(HarnessDiagram, this.ActorAttributes.OutputTypes[outputCount], initialTokens, out fifoReadAddress, out fifoWriteData);

                    //FIFO init logic
                    foreach (DataAccessor initFIFOVICopyInfo in initFIFOVIAccessorList.Select(initFIFOVIDiagramCopyInfo.GetMappingFor).OfType<DataAccessor>())
                    {
                        switch (initFIFOVICopyInfo.DataItem.Name.ToLower(CultureInfo.InvariantCulture))
                        {
                            // Output FIFO to Init
                            case "output fifo":
                                Log.Assert(3938965542u, theFIFOAccessor != null, "null FIFO accessor");
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, theFIFOAccessor.Terminal);
                                break;
                            /* Initialize the Delay FIFOs */
                            // Init Size
                            case "init size":
                                DSPDHelpers.ReplaceAccessorWithNumericConstant(initFIFOVICopyInfo, numTokens, DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)numTokens));
                                break;
                            //Counter Initial Value
                            case "counter initial value":
                                // The counter starts at 0 but is typed from numTokens rather than
                                // from 0, so the counter type can hold every value up to the init
                                // size.
                                DSPDHelpers.ReplaceAccessorWithNumericConstant(initFIFOVICopyInfo, 0, DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)numTokens));
                                break;
                            // Done (attach to the and node)
                            case "done":
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, DSPDHelpers.GetCompoundAndInputTerminal(initFIFOReadyAnd, outputCount));
                                break;
                            // Address
                            case "address":
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, fifoReadAddress);
                                break;
                            // Data
                            case "data":
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, fifoWriteData);
                                break;
                        }
                    }
                }
                else
                {
                    DfirRoot initFIFOViAlt = await CompileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Initialize Delay FIFOs One element.gcdl", this.HarnessDiagram);
                    Diagram harnessDiagram = initFIFOViAlt.BlockDiagram;
                    IList<DataAccessor> initFifoVAIAccessorList = new List<DataAccessor>(harnessDiagram.Nodes.OfType<DataAccessor>());
                    NodeCopyInfo initFIFOVIDiagramCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(Actor, HarnessDiagram, initFIFOViAlt, "$OcT:" + outputCount + "initFIFO");
                    foreach (DataAccessor initFIFOVICopyInfo in initFifoVAIAccessorList.Select(initFIFOVIDiagramCopyInfo.GetMappingFor).OfType<DataAccessor>())
                    {
                        switch (initFIFOVICopyInfo.DataItem.Name.ToLower(CultureInfo.InvariantCulture))
                        {
                            // Output FIFO to Init
                            case "output fifo":
                                Log.Assert(815772829, theFIFOAccessor != null, "null FIFO accessor");
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, theFIFOAccessor.Terminal);
                                break;
                            // Done (attach to the and node)
                            case "done":
                                DSPDHelpers.ReplaceAccessorWithNodeConnection(initFIFOVICopyInfo, DSPDHelpers.GetCompoundAndInputTerminal(initFIFOReadyAnd, outputCount));
                                break;
                            case "initial value":
                                DSPDHelpers.ReplaceAccessorWithObjectConstant(initFIFOVICopyInfo, initialTokens.DataForDfirConstant(this.ActorAttributes.OutputTypes[outputCount]), this.ActorAttributes.OutputTypes[outputCount]);
                                break;
                        }
                    }
                } // End Else
            }
            else
            {
                // This output has no initial tokens, so its And input is tied to true and the
                // ready signal does not wait on it.
                DSPDHelpers.CreateBooleanConstantOnTerminal(DSPDHelpers.GetCompoundAndInputTerminal(initFIFOReadyAnd, outputCount), true);
            }
        }

        /// <summary>
        /// Functionality specific to handle adding necessary blocks for parameterized Actor.
        /// </summary>
        /// <param name="decomposedActor">Decomposed actor.</param>
        /// <param name="harnessCopyInfo">Harness copy info.</param>
        protected virtual void HandleParameterConnections(DecomposedActor decomposedActor, NodeCopyInfo harnessCopyInfo)
        {
            // ConnectActorAndHarnessAsync calls this for every parameterized actor, so a harness
            // that accepts such actors must override it.
            throw new NotSupportedException();
        }
    }
}
