using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Class to generate the homogeneous vi as a homogeneous vi wrapper around a multirate component
    /// </summary>
    public class HomogeneousBuddyClumpActorGenerator
    {
        Configuration.DspDiagramCompileInfo _compileInfo;
        HomogeneousBuddyClumpNode _clumpNode;
        DfirRoot _clumpDfirRoot;
        Diagram _clumpDiagram;
        private ActorTemplateFactory _actorTemplateFactory;

        public DfirRoot ClumpDfirRoot => _clumpDfirRoot;

        /// <summary>
        /// Factory function for asynchronous creation
        /// </summary>
        /// <param name="actor">Clump node</param>
        /// <param name="actorTemplateFactory">Factory for the decomposed actor templates</param>
        /// <param name="compileInfo">Compile info</param>
        public static async Task<HomogeneousBuddyClumpActorGenerator> CreateAsync(HomogeneousBuddyClumpNode actor, ActorTemplateFactory actorTemplateFactory, Configuration.DspDiagramCompileInfo compileInfo)
        {
            // Construction goes through CreateAsync so the clump diagram is fully scripted before
            // the generator is returned.
            var generator = new HomogeneousBuddyClumpActorGenerator();
            await generator.InitAsync(actor, actorTemplateFactory, compileInfo);
            return generator;
        }

        private async Task InitAsync(HomogeneousBuddyClumpNode actor, ActorTemplateFactory actorTemplateFactory, Configuration.DspDiagramCompileInfo compileInfo)
        {
            _clumpNode = actor;
            _actorTemplateFactory = actorTemplateFactory;
            _compileInfo = compileInfo;

            // UniqueId keeps the sub-diagram name distinct for each clump node.
            _clumpDfirRoot = DSPDHelpers.CreateSubDfirRoot($"HomogeneousBuddyClump{actor.UniqueId}", actor.ParentDiagram);
            _clumpDiagram = _clumpDfirRoot.BlockDiagram;

            //get the mulitrate actor node and generate the dfir
            await GenerateDfirFromClumpAsync();
        }

        /// <summary>
        /// Performs the main actions of starting with the multirate dfir for the actor and Homogeneous logic then piecing 
        /// those together into the new dfir
        /// </summary>
        private async Task GenerateDfirFromClumpAsync()
        {
            Node multirateActor = _clumpNode.MultirateActor;
            ActorAttributes actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(multirateActor.DfirRoot, multirateActor);

            DfirRoot preFetchVi = null;
            // The multirate node is decomposed even when there is neither an upstream nor a
            // downstream layer.
            DecomposedActor decomposedMultirate = await _actorTemplateFactory.GetDecomposedActorAsync(multirateActor, _clumpDfirRoot, $"Multirate component");
            if (_clumpNode.HasUpstreamLayer)
            {
                // The template is loaded only when there is an upstream layer and is shared by
                // every pre-fetch copy.
                preFetchVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_One Element Buffer.gcdl", _clumpDiagram);
                await ScriptUpstreamDfirAsync(decomposedMultirate, preFetchVi);
            }
            if (_clumpNode.HasDownstreamLayer)
            {
                await ScriptDownstreamDfirAsync(decomposedMultirate);
            }
        }

        private async Task ScriptUpstreamDfirAsync(DecomposedActor multirateNode, DfirRoot preFetchVi)
        {
            ActorAttributes multirateNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(multirateNode.Actor.DfirRoot, multirateNode.Actor);

            //Process all the inputs of the multirate node
            IReadOnlyList<DataValidPair> actorDataAccessorsIn = multirateNode.DataIn;
            // inputIndex follows the multirate node's own inputs and indexes DataIn and DataRFI,
            // while clumpInputIndex numbers the clump's data ports. For example, if input 0 has an
            // upstream node with 3 inputs and input 1 has none, clump ports 0-2 go to the upstream
            // node and port 3 goes to input 1.
            int inputIndex = 0;
            int clumpInputIndex = 0;

            // Rewire control terminals to new feedback nodes

            foreach (var control in multirateNode.Controls)
            {
                FeedbackNodeCreator feedbackNodeCreator = FeedbackNodeCreator.Create(_clumpDiagram, false, 1, default(InitializationStyle), null, control.DataItem.DataType);

                // This assumes control nodes will never depend on other upstream nodes.
                IEnumerable<Terminal> immediateSinks = control.Terminal.GetImmediateSinkTerminals();
                // The sinks are collected before unwiring so they can be rewired to the feedback
                // output, which then holds the setting for them.
                control.Terminal.Unwire();
                foreach (var sink in immediateSinks)
                {
                    WiringHelpers.WireTogether(feedbackNodeCreator.OutputNode.OutputTerminal, sink, SourceModelIdCollection.Empty, true);
                }
                // The control now feeds only the feedback input, so readers see the held value
                // rather than the terminal directly.
                WiringHelpers.WireTogether(control.Terminal, feedbackNodeCreator.InputNode.FeedbackTerminal, SourceModelIdCollection.Empty, true);
            }

            // Terminals are walked in DSPD order so the position of each terminal matches the
            // DataIn and DataRFI entries at inputIndex.
            foreach (Terminal dataInTerminal in multirateNodeAttributes.InputDataTerminalsDSPDOrdered)
            {
                //if the terminal is not a HomogenousActorDataInTerminalPair then that pair does not have an Upstream node for the multirate actor
                //therefore it should be exported and passed to the pre-fetch with a new data accessor to replace the one that is passed to the multirate node
                if (!_clumpNode.TerminalToHomogeneousActorMap.ContainsKey(dataInTerminal))
                {
                    DataAccessor associatedRfi = null;
                    //check if there is an associated Rfi to the multirate node accessor, if so the prefetch needs to be replicated and joined 
                    //with that rfi as a source
                    if (multirateNode.DataRFI.Count > inputIndex)
                    {
                        associatedRfi = multirateNode.DataRFI.ElementAt(inputIndex);
                    }

                    var multirateActorDataPair = actorDataAccessorsIn[inputIndex];
                    // The post-increment gives this input exactly one clump port.
                    ExportAccessorsWithPreFetchLogic(multirateActorDataPair, associatedRfi, clumpInputIndex++, preFetchVi, dataInTerminal.DataType);
                }
                else 
                {
                    Node upstreamNode = _clumpNode.TerminalToHomogeneousActorMap[dataInTerminal];
                    var upstreamNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(upstreamNode.DfirRoot, upstreamNode);

                    //get the template of the upstream node
                    //replace its accessors with the current multirate nodes accessors
                    DecomposedActor upstreamAccessors = await _actorTemplateFactory.GetDecomposedActorAsync(upstreamNode, _clumpDfirRoot, $"upstream component{ inputIndex }");
                    foreach (var accessor in upstreamAccessors.Controls)
                    {
                        // Controls are matched by name, ignoring case. An upstream control with no
                        // matching multirate control is left unchanged.
                        var multirateActorAccessors = multirateNode.Controls.FirstOrDefault((a) => string.Equals(a.DataItem.Name, accessor.DataItem.Name, StringComparison.OrdinalIgnoreCase));
                        if (multirateActorAccessors is not null)
                        {
                            DSPDHelpers.ReplaceAccessorWithNodeConnection(accessor, multirateActorAccessors.Terminal);
                        }
                    }

                    var multirateActorDataPair = actorDataAccessorsIn[inputIndex];

                    // The first clump port of this upstream node is captured before the loop below
                    // advances clumpInputIndex, because the pre-fetch numbers its ready ports from
                    // it.
                    int newAccessorIndex = clumpInputIndex;
                    var multirateRfiAccessor = multirateNode.DataRFI.FirstOrDefault(a => a.DataItem.Name.Equals(CycleAccurateHelpers.ReadyForInputLabel(inputIndex)));
                    // Each upstream input is exported as its own clump port. The upstream node's
                    // own ready accessor is removed because readiness for these ports comes from
                    // the pre-fetch logic.
                    for (int i = 0; i < upstreamNodeAttributes.InputDataTerminalsDSPDOrdered.Count; ++i) 
                    {
                        upstreamAccessors.DataIn[i].ReplaceWithNewDataValidPair(
                            CycleAccurateHelpers.DataInLabel(clumpInputIndex),
                            CycleAccurateHelpers.DataInValidLabel(clumpInputIndex),
                            upstreamAccessors.DataIn[i].Data.DataItem.DataType);

                        // The ready label is looked up by the upstream node's local input index i,
                        // not by the clump port number.
                        var rfiForTerminal = upstreamAccessors.DataRFI.FirstOrDefault(a => a.DataItem.Name.Equals(CycleAccurateHelpers.ReadyForInputLabel(i)));
                        if (rfiForTerminal is not null)
                        {
                            rfiForTerminal.RemoveFromGraphWithUnwire();
                        }
                        
                        clumpInputIndex++;
                    }

                    if (IsCombinational(upstreamNode))
                    {
                        // Only the upstream node's first output is joined to the multirate input.
                        JoinAccessorsWithPreFetchLogic(
                            upstreamAccessors.DataOut.First(),
                            multirateActorDataPair,
                            multirateRfiAccessor,
                            upstreamNode,
                            newAccessorIndex,
                            preFetchVi,
                            upstreamNodeAttributes.OutputTerminalsDSPDOrdered.First().DataType);
                    }
                }
                // This advances for both branches so that DataIn and DataRFI stay aligned with the
                // terminal order.
                inputIndex++;
            }
        }

        private async Task ScriptDownstreamDfirAsync(DecomposedActor multirateNode)
        {
            ActorAttributes multirateNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(multirateNode.Actor.DfirRoot, multirateNode.Actor);

            IReadOnlyList<DataValidPair> actorDataAccessorsOut = multirateNode.DataOut;
            int outputIndex = 0;
            // This works like the input numbering. For example, if output 0 has no downstream node
            // and output 1 feeds a downstream node with 2 outputs, the clump outputs are 0, 1 and
            // 2.
            int clumpOutputIndex = 0;
            //Process the outputs to the multirate node
            foreach(Terminal multirateOutputTerminal in multirateNodeAttributes.OutputTerminalsDSPDOrdered)
            {
                //if the terminal is not a HomogneousActorDataOutTerminalPair then the Multirate Actor does not have a Downstream Node to it
                //therefore it should be exported as is from the the Homogeneuous VI
                if (!_clumpNode.TerminalToHomogeneousActorMap.ContainsKey(multirateOutputTerminal))
                {
                    DataValidPair dataValidPair = actorDataAccessorsOut[outputIndex];
                    // A multirate output with no downstream node is exported directly under the
                    // next clump output number.
                    dataValidPair.ReplaceWithNewDataValidPair(CycleAccurateHelpers.DataOutLabel(clumpOutputIndex), CycleAccurateHelpers.DataOutValidLabel(clumpOutputIndex), dataValidPair.Data.DataItem.DataType);
                    clumpOutputIndex++;
                }
                else
                {
                    Node downstreamNode = _clumpNode.TerminalToHomogeneousActorMap[multirateOutputTerminal];
                    var downstreamNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(downstreamNode.DfirRoot, downstreamNode);

                    //get the template of the downstream node
                    DecomposedActor downtreamActorAccessors = await _actorTemplateFactory.GetDecomposedActorAsync(downstreamNode, _clumpDfirRoot, $"downstream component{outputIndex}");
                    //connect the multirate actors data output (valid pair) with the downstream actors associated single data in (valid pair)
                    //bare in mind that for homogeneousActors only single inputs on a homogeneous actor are supported as that is
                    //the way instantaneous actors are defined
                    DataValidPair multirateActorData = actorDataAccessorsOut[outputIndex];
                    // A downstream node is taken to have a single data input, so only the first
                    // DataIn is connected.
                    DataValidPair downtreamActorDataAccessor = downtreamActorAccessors.DataIn.First();
                    if (IsCombinational(downstreamNode))
                    {
                        multirateActorData.CreateConnectionWithOptionalDelay(
                        downtreamActorDataAccessor, 1, multirateOutputTerminal.DataType);
                    }

                    //remove the RFI as no new validity of data is needed for downstream processors in New site or any site for instantaneous actors
                    downtreamActorAccessors.DataRFI.FirstOrDefault()?.RemoveFromGraphWithUnwire();

                    // Each downstream output becomes its own clump output, in DSPD order.
                    for (int i = 0; i < downstreamNodeAttributes.OutputTerminalsDSPDOrdered.Count; ++i)
                    {
                        var downstreamOutputDataPair = downtreamActorAccessors.DataOut[i];
                        downstreamOutputDataPair.ReplaceWithNewDataValidPair(
                            CycleAccurateHelpers.DataOutLabel(clumpOutputIndex),
                            CycleAccurateHelpers.DataOutValidLabel(clumpOutputIndex),
                            downstreamOutputDataPair.Data.DataItem.DataType);
                        clumpOutputIndex++;
                    }

                }

                outputIndex++;
            }
        }

        private static bool IsCombinational(Node node)
        {
            return true;
        }

        private void ExportAccessorsWithPreFetchLogic(DataValidPair dataAccessor, DataAccessor associatedRfi, int index, DfirRoot preFetchVi, NationalInstruments.DataTypes.ValriTor preFetchType)
        {
            // Every call copies the template afresh, so each exported input gets its own pre-fetch
            // logic.
            var nodeCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(_clumpNode, _clumpDiagram, preFetchVi, "pre-fetch logic");
            var preFetch = DecomposedActor.Create(_clumpNode, preFetchVi, nodeCopyInfo);
            // Accessors are found in the template and mapped through nodeCopyInfo to their
            // counterparts in the copy.
            List<DataAccessor> allAccessors = new List<DataAccessor>(preFetchVi.BlockDiagram.Nodes.OfType<DataAccessor>());
            DataAccessor defaultValueAccessor = nodeCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(allAccessors, "Rfi")) as DataAccessor;
            // The pre-fetch default is the default value of the input's data type, placed as a
            // constant.
            var computedDefaultValue = preFetchType.CreateDefaultValue();
            DSPDHelpers.ReplaceAccessorWithObjectConstant(nodeCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(allAccessors, "Default Value")) as DataAccessor, computedDefaultValue, preFetchType);
            DataValidPair clumpInputDataAccessorPair = preFetch.DataIn.First();
            clumpInputDataAccessorPair.ReplaceWithNewDataValidPair(CycleAccurateHelpers.DataInLabel(index), 
                                                                CycleAccurateHelpers.DataInValidLabel(index), 
                                                                clumpInputDataAccessorPair.Data.DataItem.DataType);
            var newRfiLabel = CycleAccurateHelpers.ReadyForInputLabel(index);
            // The pre-fetch ready output becomes a Boolean clump port numbered the same as its
            // data port.
            DSPDHelpers.ReplaceAccessorWithNewAccessor(preFetch.DataRFI.First(), newRfiLabel, PFTypes.Boolean);
            // The pre-fetch output takes the place of the multirate node's input accessor.
            preFetch.DataOut.First().ConnectAndRemoveAccessors(dataAccessor);
            HandlePreFetchRfi(associatedRfi, defaultValueAccessor);
        }

        private void JoinAccessorsWithPreFetchLogic(DataValidPair dataSourceAccessorPair, 
            DataValidPair dataSinkAccessorPair, DataAccessor associatedRfi, Node node, int startingIndex, DfirRoot preFetchVi, NationalInstruments.DataTypes.ValriTor preFetchType)
        {
            // As with exported inputs, each join gets a separate copy of the pre-fetch template.
            var nodeCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(node, _clumpDiagram, preFetchVi, "pre-fetch logic");
            var preFetch = DecomposedActor.Create(_clumpNode, preFetchVi, nodeCopyInfo);
            List<DataAccessor> allAccessors = new List<DataAccessor>(preFetchVi.BlockDiagram.Nodes.OfType<DataAccessor>());
            DataAccessor defaultValueAccessor = nodeCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(allAccessors, "Rfi")) as DataAccessor;
            var computedDefaultValue = preFetchType.CreateDefaultValue();
            DSPDHelpers.ReplaceAccessorWithObjectConstant(nodeCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(allAccessors, "Default Value")) as DataAccessor, computedDefaultValue, preFetchType);

            //if the node has more than a single input i.e the fan in is not equal to one, then there will be
            //more than one input terminal for that nodes rfi.
            //multiple calls into the task from individual upstream actors is not supported
            //All other inputs to the node need to have the same post-fetch rfi logic as the dataSinkAccessorPair
            DataValidPair clumpInputDataAccessorPair = preFetch.DataIn.First();

            //Replace the datain accessors inside the prefetch with the Sources DataValidPair
            dataSourceAccessorPair.ConnectAndRemoveAccessors(clumpInputDataAccessorPair);

            //the dataout accessor pair sink in the preFetch is replaced with the DataAccessor Pair pased into the method
            preFetch.DataOut.First().ConnectAndRemoveAccessors(dataSinkAccessorPair);

            //Take the only rfi out of the prefetch vi
            DataAccessor rfaAccessorFromPreFetch = preFetch.DataRFI.First();

            //start from index 1 as that is the rfa for the multirate input actor terminal
            //for all other inputs from the clump vi to this multirate node, new rfi accessors pairs need to be created which is done in this for loop
            for (int i = 1; i < node.InputTerminals.Count; ++i)
            {
                // The source is read from the original ready accessor on every pass, so all
                // created ready ports share one source. For example, with startingIndex 2 and 3
                // inputs, ports 2, 3 and 4 are all driven by the same signal.
                Terminal sourceTerminal = rfaAccessorFromPreFetch.Terminal.GetImmediateSourceTerminal();
                string accessorPairLabel = CycleAccurateHelpers.ReadyForInputLabel(startingIndex + i);
                sourceTerminal.CreateAccessorOnTerminal(accessorPairLabel);
            }

            //the original rfa is replaced with its new port
            DSPDHelpers.ReplaceAccessorWithNewAccessor(rfaAccessorFromPreFetch, CycleAccurateHelpers.ReadyForInputLabel(startingIndex), PFTypes.Boolean);

            HandlePreFetchRfi(associatedRfi, defaultValueAccessor);

        }

        /// <summary>
        /// The ready signal feeding the pre-fetch is either the multirate node's own ready accessor
        /// or a constant true when there is none.
        /// </summary>
        private void HandlePreFetchRfi(DataAccessor associatedRfi, DataAccessor reafyForInputAccessor)
        {
            //if there was no initial rfi to a terminal, then the readyForInput accessor will be of a constant value of true
            //otherwise it is replaced with the rfi accessor which takes the task from pre Fetch to post Fetch and therefore the original rfi node will be its source
            if (associatedRfi is not null)
            {
                //replace readyForInput in prefetch vi with original sourcing readyForInput
                associatedRfi.ConnectAndRemoveAccessors(reafyForInputAccessor);
            }
            else
            {
                //replace readyForInput in the prefetch vi with a boolean constant which will always be true
                reafyForInputAccessor.ReplaceAccessorWithBooleanConstant(true);
            }
        }
    }
}
