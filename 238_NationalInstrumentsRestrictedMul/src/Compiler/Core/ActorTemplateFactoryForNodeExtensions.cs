/*
 * Builds a dataflow template (a DfirRoot) for each supported multirate node extension so the
 * cycle-accurate compiler can expand the node into primitives. GetNodeExtensionTemplateAsync picks
 * a builder by the node's runtime type. A few builders assemble a fresh sub-diagram from scratch.
 * The rest load a named .gcdl template through the shared compile info and then fill its labeled
 * DataAccessors: with constants when the actor has fixed settings, or with parameter-indexer logic
 * when a setting comes from an upstream parameter. Those labels are either CycleAccurateHelpers
 * labels or literal strings that must match the template exactly. Two private script methods are
 * handed to CreateParameterizedCaseStructure as callbacks that fill one case per parameter value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
   /// <summary>
   /// Holds only the compile info given at construction. Each call to GetNodeExtensionTemplateAsync
   /// returns a new template root for one node.
   /// </summary>
   internal class ActorTemplateFactoryForNodeExtensions
   {
      /// <summary>
      /// The compile info is used to load .gcdl templates and is passed on to every indexer-logic
      /// helper call. It is not checked for null here, so a null only fails later, when a builder
      /// uses it.
      /// </summary>
      internal ActorTemplateFactoryForNodeExtensions(DspDiagramCompileInfo compileInfo)
      {
         _compileInfo = compileInfo;
      }

      /// <summary>
      /// The checks run in the order written and the first match wins. BitEaterNode and
      /// DataProbeNode share one builder. The branch, access-pattern-enforcer and bit-eater
      /// builders are synchronous, and their result is returned without awaiting. Any other node
      /// type reaches the NotImplementedException below.
      /// </summary>
      internal async Task<DfirRoot> GetNodeExtensionTemplateAsync(NodeExtension dspdNode)
      {
         if (dspdNode is UpsampleNode)
         {
            return await GetDfirForUpsampleAsync(dspdNode);
         }

         if (dspdNode is ReverseStreamNode)
         {
            return await GetDfirForReverseStreamAsync(dspdNode);
         }

         if (dspdNode is StreamToArrayNode)
         {
            return await GetDfirForStreamToArrayAsync(dspdNode);
         }

         if (dspdNode is ArrayToStreamNode)
         {
            return await GetDfirForArrayToStreamAsync(dspdNode);
         }

         if (dspdNode is StreamConstantNode)
         {
            return await GetDfirForStreamConstantAsync(dspdNode);
         }

         if (dspdNode is DistributeStreamNode)
         {
            return await GetDfirForDistributeStreamAsync(dspdNode);
         }

         if (dspdNode is InterleaveStreamNode)
         {
            return await GetDfirForInterleaveStreamAsync(dspdNode);
         }

         if (dspdNode is BranchNode)
         {
            return GetDfirForBranch(dspdNode);
         }

         if (dspdNode is StreamMaxAndMinNode)
         {
            return await GetDfirForStreamMaxMinAsync(dspdNode);
         }

         if (dspdNode is DownsampleNode)
         {
            return await GetDfirForDownsampleAsync(dspdNode);
         }

         if (dspdNode is BitSliceNode)
         {
            return await GetDfirForBitSliceAsync(dspdNode);
         }

         if (dspdNode is CounterNode)
         {
            return await GetDfirForCounterAsync(dspdNode);
         }

         if (dspdNode is DisaggregateNode)
         {
            return await GetDfirForDisaggregateAsync(dspdNode);
         }

         if (dspdNode is AggregateNode)
         {
            return await GetDfirForAggregateAsync(dspdNode);
         }

         if (dspdNode is MuxNode)
         {
            return await GetDfirForMuxAsync(dspdNode);
         }

         if (dspdNode is StreamSubsetNode)
         {
            return await GetDfirForStreamSubsetAsync(dspdNode);
         }

         if (dspdNode is IndexStreamNode)
         {
            return await GetDfirForIndexStreamAsync(dspdNode);
         }

         if (dspdNode is LookupTableNode)
         {
            return await GetDfirForLookupTableAsync(dspdNode);
         }

         if (dspdNode is ParameterToDataNode)
         {
            return await GetDfirForParameterToDataAsync(dspdNode);
         }

         if (dspdNode is AccessPatternEnforcerNode)
         {
            return GetDfirForAccessPatternEnforcer(dspdNode);
         }

         if (dspdNode is BitEaterNode || dspdNode is DataProbeNode)
         {
            // Create core template for bit eater
            return GetDfirForBitEater(dspdNode);
         }

         // The message embeds the node's string form, so an unsupported node can be identified
         // from the exception text.
         throw new NotImplementedException("Unsupported nodeExtension: " + dspdNode);
      }

      /// <summary>
      /// Built from scratch with no template. An OR of delayed firing-start signals decides when
      /// the actor is ready for input. That readiness, ANDed with data-in-valid, gates the data
      /// through a select: data is passed on only when valid, and the type's default value is sent
      /// otherwise.
      /// </summary>
      private DfirRoot GetDfirForAccessPatternEnforcer(NodeExtension dspdNode)
      {
         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot("AccessPatternEnforcerNode" + dspdNode.UniqueId, dspdNode.DfirRoot.BlockDiagram);
         var actorBd = actorDfirRoot.BlockDiagram;

         var actorInTerm = dspdNode.InputTerminals.First();
         // Only the first input terminal is read. Its access pattern must be a single value, not a
         // parameterized one, because SingleValue is used directly.
         var actorInAttribs = DspDiagramDfirUtilities.GetTerminalAttributes(actorInTerm);
         var accessPattern = actorInAttribs.AccessPattern.SingleValue;
         // Collects the positions where the pattern is true. For example, the pattern [true,
         // false, true, true] gives tokenIndices [0, 2, 3].
         var tokenIndices = Enumerable.Range(0, accessPattern.Length).Where(i => accessPattern[i]).ToList();
         // TokenCount sets both the OR's input count and the number of delay entries. The loop
         // below indexes tokenIndices by offset, so TokenCount must not exceed the number of true
         // positions in the pattern.
         var lenTokenTable = accessPattern.TokenCount;
         // An OR with one input per token, so the output is true when any of the delayed
         // firing-start copies is true.
         var tokenSumAdder = CompoundArithmeticNode.Create(actorBd, lenTokenTable, CompoundArithmeticNodeMode.Or);

         var delayGenerator = new DelayGenerator();
         // OR input k is paired with the pattern position of the k-th token. With tokenIndices [0,
         // 2, 3], inputs 0, 1 and 2 are registered with 0, 2 and 3.
         for (int offset = 0; offset < lenTokenTable; offset++)
         {
            delayGenerator.Add(tokenSumAdder.InputTerminals[offset], tokenIndices[offset]);
         }

         // The delays are generated only after every OR input is registered. They are built for
         // the Boolean signal labeled "Firing start NC" on this diagram.
         delayGenerator.GenerateDelays("Firing start NC", actorBd, PFTypes.Boolean);

         var dataInValidAndFiringStartAnd = AndPrimitive.Create(actorBd);
         // The OR output must be wired before the delay is inserted, because the delay goes on the
         // wire returned by GetWireIfConnected, which exists only once the terminal is connected.
         WiringHelpers.WireTogether(tokenSumAdder.OutputTerminal, dataInValidAndFiringStartAnd.XTerminal, SourceModelIdCollection.Empty);
         DSPDHelpers.InsertOptionalDelayOnWire(1, tokenSumAdder.OutputTerminal.GetWireIfConnected());

         // The OR result is exposed as ready-for-input for input 0. The AND's second operand comes
         // from data-in-valid, and its result becomes data-out-valid.
         DSPDHelpers.CreateAccessorOnTerminal(tokenSumAdder.OutputTerminal, CycleAccurateHelpers.ReadyForInputLabel(0));
         DSPDHelpers.CreateAccessorOnTerminal(dataInValidAndFiringStartAnd.YTerminal, CycleAccurateHelpers.DataInValidLabel(0));
         DSPDHelpers.CreateAccessorOnTerminal(dataInValidAndFiringStartAnd.IsXAndYTerminal, CycleAccurateHelpers.DataOutValidLabel(0));

         // The select's condition is the same AND result that drives data-out-valid, so the data
         // output and its valid flag always agree.
         var strqSelect = SelectPrimitive.Create(actorBd);
         WiringHelpers.WireTogether(dataInValidAndFiringStartAnd.IsXAndYTerminal, strqSelect.STerminal, SourceModelIdCollection.Empty);
         DSPDHelpers.CreateAccessorOnTerminal(strqSelect.TTerminal, CycleAccurateHelpers.DataInLabel(0));
         // When not valid, the output carries the input type's default value instead of stale
         // data.
         DSPDHelpers.CreateNumericConstantOnTerminal(strqSelect.FTerminal, actorInTerm.DataType.CreateDefaultValue(), actorInTerm.DataType);
         DSPDHelpers.CreateAccessorOnTerminal(strqSelect.SelectTrueOrFalseTerminal, CycleAccurateHelpers.DataOutLabel(0));

         return actorDfirRoot;
      }

      /// <summary>
      /// Built from scratch. Int32 data and a Boolean "Firing start" flag are passed straight
      /// through to data-out and data-out-valid. The data input is then driven by indexer logic
      /// that maps the node's first input terminal, a parameter, onto the data-in accessor.
      /// </summary>
      private async Task<DfirRoot> GetDfirForParameterToDataAsync(NodeExtension dspdNode)
      {
         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot("ParameterToDataNode" + dspdNode.UniqueId, dspdNode.DfirRoot.BlockDiagram);
         var dataInAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), PFTypes.Int32), Direction.Input);
         var dataInValidAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem("Firing start", PFTypes.Boolean), Direction.Input);
         var dataOutAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutLabel(0), PFTypes.Int32), Direction.Output);
         var dataOutValidAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(0), PFTypes.Boolean), Direction.Output);

         // Both pass-through wires are made first. The indexer step below attaches to
         // dataInAccessor, so that accessor must already exist in the diagram.
         WiringHelpers.WireTogether(dataInAccessor.Terminal, dataOutAccessor.Terminal, SourceModelIdCollection.Empty);
         WiringHelpers.WireTogether(dataInValidAccessor.Terminal, dataOutValidAccessor.Terminal, SourceModelIdCollection.Empty);

         await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(dspdNode.InputTerminals.First(), dataInAccessor, PFTypes.Int32, actorDfirRoot, _compileInfo);

         return actorDfirRoot;
      }

      /// <summary>
      /// Builds a sink-style template for bit-eater and data-probe nodes. Both node kinds get a
      /// root named with "DataProbe" plus the node's unique id.
      /// </summary>
      private DfirRoot GetDfirForBitEater(NodeExtension dspdNode)
      {
         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot("DataProbe" + dspdNode.UniqueId, dspdNode.DfirRoot.BlockDiagram);

         // The data-in type is taken from the node's first terminal in its Terminals order.
         var dataInType = dspdNode.Terminals.First().DataType;
         var dataInAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), dataInType), Direction.Input);
         var dataInValidAccessor = DataAccessor.Create(actorDfirRoot.BlockDiagram, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(0), PFTypes.Boolean), Direction.Input);
         // Data-in-valid is consumed by a NOT whose output is not wired. Its only role is to give
         // the valid accessor a connection.
         var dataInValidNot = NotPrimitive.Create(actorDfirRoot.BlockDiagram);
         WiringHelpers.WireTogether(dataInValidAccessor.Terminal, dataInValidNot.XTerminal, SourceModelIdCollection.Empty);

         Terminal additiveSource;
         // A NOT consumes Boolean data. Any other type goes to an increment primitive. Neither
         // result is wired onward, so the template only reads its inputs and produces no outputs.
         if (dataInType.IsBoolean())
         {
            additiveSource = NotPrimitive.Create(actorDfirRoot.BlockDiagram).XTerminal;
         }
         else
         {
            additiveSource = IncrementPrimitive.Create(actorDfirRoot.BlockDiagram).XTerminal;
         }

         WiringHelpers.WireTogether(additiveSource, dataInAccessor.Terminal, SourceModelIdCollection.Empty);

         return actorDfirRoot;
      }

      /// <summary>
      /// Loads the lookup-table template and adds a read-only memory built from the node's data
      /// type and parsed values. The memory's input and output are exposed as data-in 0 and
      /// data-out 0, so the incoming data acts as the lookup index.
      /// </summary>
      private async Task<DfirRoot> GetDfirForLookupTableAsync(NodeExtension dspdNode)
      {
         // The cast uses as, but the dispatcher calls this builder only for LookupTableNode, so
         // the result is not null on that path.
         var actor = dspdNode as LookupTableNode;
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_LookupTable.gcdl", dspdNode.ParentDiagram);
         CycleAccurateHelpers.CreateReadOnlyMemory(actorTemplateVi.BlockDiagram, actor.DataType, actor.ParsedDataValues, out var dataInTerm, out var dataOutTerm);
         DSPDHelpers.CreateAccessorOnTerminal(dataInTerm, CycleAccurateHelpers.DataInLabel(0));
         DSPDHelpers.CreateAccessorOnTerminal(dataOutTerm, CycleAccurateHelpers.DataOutLabel(0));
         return actorTemplateVi;
      }

      /// <summary>
      /// Chooses between two templates. The general template is used when the actor is
      /// parameterized or consumes more than one token per firing. The "_IC_1_Case" template
      /// handles the fixed single-input case. In both templates, "Zero constant" is set to the
      /// default of the input stream's type.
      /// </summary>
      private async Task<DfirRoot> GetDfirForStreamSubsetAsync(NodeExtension dspdNode)
      {
         var actor = dspdNode as StreamSubsetNode;
         var inputCount = actor.InputCount;

         // The template choice tests the actor-level flag, while the fills below test each
         // terminal's own token count. So a parameterized actor can still get a fixed constant for
         // whichever count is not parameterized.
         if (DspDiagramDfirUtilities.GetActorAttributes(actor).IsParameterized || inputCount > 1u)
         {
            var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamSubset.gcdl", dspdNode.ParentDiagram);
            var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());
            var inputCountAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "IC");
            var outputCountAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Length");


            // These token counts are read from the input-stream and subset terminals. They decide,
            // count by count, whether indexer logic or a constant fills "IC" and "Length".
            ITokenCount inputCount1 = DspDiagramDfirUtilities.GetTerminalAttributes(actor.InputStreamTerminal).TokenCount;
            ITokenCount outputCount = DspDiagramDfirUtilities.GetTerminalAttributes(actor.StreamSubsetTerminal).TokenCount;

            // For a parameterized count, the indexer logic drives the "IC" accessor from the
            // input-count parameter terminal as UInt16. Otherwise "IC" becomes the fixed
            // InputCount; for example, InputCount 4 gives the UInt16 constant 4.
            if (inputCount1.IsParameterized)
            {
               await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(actor.InputCountParameterTerminal, inputCountAccessor, PFTypes.UInt16, actorTemplateVi, _compileInfo);
            }
            else
            {
               DSPDHelpers.ReplaceAccessorWithNumericConstant(inputCountAccessor, (int)actor.InputCount, PFTypes.UInt16);
            }

            // "Length" is filled the same way from the output-count parameter or the fixed
            // OutputCount, again typed UInt16 to match "IC".
            if (outputCount.IsParameterized)
            {
               await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(actor.OutputCountParameterTerminal, outputCountAccessor, PFTypes.UInt16, actorTemplateVi, _compileInfo);
            }
            else
            {
               DSPDHelpers.ReplaceAccessorWithNumericConstant(outputCountAccessor, (int)actor.OutputCount, PFTypes.UInt16);
            }

            // The zero constant takes the stream's data type, so filler values match the data
            // being subset.
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), actor.InputStreamTerminal.DataType);

            return actorTemplateVi;
         }

         // Only "Zero constant" needs filling in the single-case template. It is reached when the
         // actor is not parameterized and InputCount is 0 or 1.
         var singleCaseTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamSubset_IC_1_Case.gcdl", dspdNode.ParentDiagram);
         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(singleCaseTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList(), "Zero constant"), actor.InputStreamTerminal.DataType);
         return singleCaseTemplateVi;
      }

      /// <summary>
      /// Reuses the stream-subset templates and always takes a subset of length 1. Index stream
      /// therefore becomes subset with "IC" equal to the stream size and "Length" fixed at 1.
      /// </summary>
      private async Task<DfirRoot> GetDfirForIndexStreamAsync(NodeExtension dspdNode)
      {
         var actor = dspdNode as IndexStreamNode;
         var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(actor);

         // The general template is needed when more than one token arrives per firing or the size
         // comes from a parameter. Otherwise the single-case template suffices, as in the
         // stream-subset builder.
         if (actor.StreamSize > 1 || actorAttributes.IsParameterized)
         {
            var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamSubset.gcdl", dspdNode.ParentDiagram);
            var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

            // A fixed stream size becomes the "IC" constant; for example, StreamSize 8 gives
            // UInt16 8. A parameterized size is driven by indexer logic on the input-size
            // parameter terminal.
            if (!actorAttributes.IsParameterized)
            {
               DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "IC"), (int)actor.StreamSize, PFTypes.UInt16);
            }
            else
            {
               await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(actor.InputSizeParameterTerminal, DSPDHelpers.FindAccessorWithLabel(accessors, "IC"), PFTypes.UInt16, actorTemplateVi, _compileInfo);
            }


            // The output length is always one token, which is what turns the subset into a single
            // indexed element.
            DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Length"), 1, PFTypes.Factory.UInt16);
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), actor.InputStreamTerminal.DataType);

            return actorTemplateVi;
         }

         var singleCaseTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamSubset_IC_1_Case.gcdl", dspdNode.ParentDiagram);
         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(singleCaseTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList(), "Zero constant"), actor.InputStreamTerminal.DataType);
         return singleCaseTemplateVi;
      }

      /// <summary>
      /// Loads the mux template and sizes it to the node's input count. The per-input data and
      /// valid signals are gathered into two build arrays that replace the template's "Data ins"
      /// and "Input valids" accessors. Each array element gets its own accessor.
      /// </summary>
      private async Task<DfirRoot> GetDfirForMuxAsync(NodeExtension dspdNode)
      {
         var actor = dspdNode as MuxNode;

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_Mux.gcdl", dspdNode.ParentDiagram);
         var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

         // set the number of inputs terminal
         var lastInputIndex = actor.NumberOfInputStreams - 1;
         // The selector range is typed as the smallest unsigned fixed-point type that holds the
         // last index. For 4 inputs, the last index is 3, so the type is the smallest one that
         // holds 3.
         var inputAccessorType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant(lastInputIndex);
         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Number of inputs minus one"), (int)lastInputIndex, inputAccessorType);

         // set zero constant to the correct data type
         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero value"), 0, inputAccessorType);

         // stream input arrays => wire through an array build node
         var dataInsAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Data ins");
         // Both accessors are asserted non-null because ReplaceAccessorWithNodeConnection is
         // applied to them right after, and a template without these labels cannot be sized.
         Log.Assert(3236385036, dataInsAccessor != null, "dataInsAccessor != null");

         // Each build array has exactly NumberOfInputStreams elements. The loop below fills
         // element indices 0 through N-1.
         var buildArrayNode1 = BuildArrayNode.Create(actorTemplateVi.BlockDiagram, (int)actor.NumberOfInputStreams, true);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(dataInsAccessor, buildArrayNode1.ArrayOutTerminal);
         var dataInsValidAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Input valids");
         Log.Assert(1726710806, dataInsValidAccessor != null, "dataInsValidAccessor != null");
         var buildArrayNode2 = BuildArrayNode.Create(actorTemplateVi.BlockDiagram, (int)actor.NumberOfInputStreams, true);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(dataInsValidAccessor, buildArrayNode2.ArrayOutTerminal);

         // configure the muxNode based on the outputType and the number of inputs        
         var actorOutType = actor.OutTerm.DataType;
         var outputTypeIsArray = actorOutType.IsArray();

         for (var index = 0; index < actor.NumberOfInputStreams; index++)
         {
            // set the data input types of the build arrays
            var dataInTerminal = buildArrayNode1.GetElementInTerminal(index);

            // For array outputs, each element input gets a build cluster in front of it. Data then
            // enters through the cluster, and the element type becomes the cluster's output type.
            // After the loop, actorOutType holds the cluster type that the unbundle at the output
            // removes.
            if (outputTypeIsArray)
            {
               dataInTerminal = DSPDHelpers.InsertBuildClusterOnTerminal(dataInTerminal);
               actorOutType = DSPDHelpers.CalculateBuildClusterOutputType(actorOutType);
            }

            // The type is set on the build array's own element terminal, not on dataInTerminal. In
            // the array case, dataInTerminal is the cluster input, while the element still
            // receives the cluster.
            buildArrayNode1.GetElementInTerminal(index).DataType = actorOutType;
            buildArrayNode2.GetElementInTerminal(index).DataType = PFTypes.Boolean;

            // wire on downstream accessors, to keep track of what the user pre-placed
            DSPDHelpers.CreateAccessorOnTerminal(dataInTerminal, CycleAccurateHelpers.DataInLabel(index + 1));
            // Labels are offset by one, so stream 0 gets data-in 1 and data-in-valid 1. Label
            // index 0 is not created by this loop.
            DSPDHelpers.CreateAccessorOnTerminal(buildArrayNode2.GetElementInTerminal(index), CycleAccurateHelpers.DataInValidLabel(index + 1));
         }

         // unbundle the output arrays coming into the template to make the returning template type the actor's out type
         if (outputTypeIsArray)
         {
            var upstreamWire = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataOutLabel(0)).Terminal;
            DSPDHelpers.InsertUnbundleOnUpstreamWire(upstreamWire, actorOutType);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Loads the counter template and fixes every setting as a constant. Initial value, limit and
      /// step are typed to the count terminal's type. The free-running, reset-present and
      /// count-down flags become Boolean constants.
      /// </summary>
      private async Task<DfirRoot> GetDfirForCounterAsync(NodeExtension dspdNode)
      {
         var counter = dspdNode as CounterNode;
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_Counter.gcdl", dspdNode.ParentDiagram);
         var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

         // All three numeric settings share the count terminal's data type, so the template's
         // comparisons and additions work in the same type as the counter output.
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "initial value"), Number.Create(counter.InitialValue), counter.CountTerminal.DataType);
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "limit value"), Number.Create(counter.LimitValue), counter.CountTerminal.DataType);
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "step size"), Number.Create(counter.StepSize), counter.CountTerminal.DataType);

         DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Free running"), counter.IsFreeRunning);
         DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Reset terminal"), counter.IsResetTerminalPresent);
         DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "count down"), counter.Direction == CounterDirection.Down);

         // With a reset terminal, "Firing start" is fixed true. Without one, data-in 0 and
         // data-in-valid 0 are fixed true instead, so the counter does not wait on an input
         // stream.
         if (counter.IsResetTerminalPresent)
         {
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Firing start"), true);
         }
         else
         {
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInLabel(0)), true);
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInValidLabel(0)), true);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Loads the max/min template and sets only "IC", the number of tokens consumed per firing.
      /// The value is cast to ushort to match the UInt16 constant.
      /// </summary>
      private async Task<DfirRoot> GetDfirForStreamMaxMinAsync(NodeExtension dspdNode)
      {
         var minMax = dspdNode as StreamMaxAndMinNode;
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamMaxAndMin.gcdl", dspdNode.ParentDiagram);
         var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "IC"), (ushort)minMax.StreamInputCount, PFTypes.UInt16);

         return actorTemplateVi;
      }

      /// <summary>
      /// Built from scratch as a fan-out. One data input and one valid input are wired to a
      /// matching pair of output accessors for every output terminal of the node. For example, 3
      /// outputs give data-out 0 to 2 and data-out-valid 0 to 2, all fed by the same two sources.
      /// </summary>
      private DfirRoot GetDfirForBranch(NodeExtension dspdNode)
      {
         var branch = dspdNode as BranchNode;

         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot("Branch_" + dspdNode.UniqueId, dspdNode.ParentDiagram);
         var actorBd = actorDfirRoot.BlockDiagram;

         var dataInAccessor = DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), branch.InTerm.DataType), Direction.Input);
         var dataInValidAccessor = DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(0), PFTypes.Boolean), Direction.Input);

         // The output count comes from the node's terminals with Direction.Output. All outputs
         // carry the input terminal's data type.
         var outputCount = branch.Terminals.Count(t => t.Direction == Direction.Output);
         for (int i = 0; i < outputCount; i++)
         {
            WiringHelpers.WireTogether(DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(i), PFTypes.Boolean), Direction.Output).Terminal, dataInValidAccessor.Terminal, SourceModelIdCollection.Empty, true);
            WiringHelpers.WireTogether(DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutLabel(i), branch.InTerm.DataType), Direction.Output).Terminal, dataInAccessor.Terminal, SourceModelIdCollection.Empty, true);
         }

         return actorDfirRoot;
      }

      /// <summary>
      /// Builds a disaggregate template that splits one wide word into narrower chunks. Word
      /// lengths are measured in elements for fixed-size arrays and in bits otherwise. The template
      /// works on Boolean arrays, with its counters held in the smallest unsigned fixed-point type
      /// that can hold the sum of both lengths. Parameter-dependent steps are expanded into case
      /// structures with one case per possible output length.
      /// </summary>
      private async Task<DfirRoot> GetDfirForDisaggregateAsync(NodeExtension dspdNode)
      {
         var disaggregateNode = dspdNode as DisaggregateNode;
         ValriTor inputType = disaggregateNode.InTerm.DataType;
         ValriTor outputType = disaggregateNode.OutTerm.DataType;

         // A 16-element fixed-size Boolean array gives 16, while a 32-bit number gives 32 from its
         // size in bits. The same rule is applied to the output type.
         int inputWordLength = (int)(inputType.IsOneDimFixedSizeArray() ? inputType.GetOneDimFixedSize() : (uint)inputType.GetSizeOfTypeInBits());
         int outputWordLength = (int)(outputType.IsOneDimFixedSizeArray() ? outputType.GetOneDimFixedSize() : (uint)outputType.GetSizeOfTypeInBits());
         var inputBooleanType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { inputWordLength });
         var outputBooleanType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { outputWordLength });
         // Sized for input plus output length. For a 32-bit input and an 8-bit output, the type
         // holds 40.
         var internalFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)(inputWordLength + outputWordLength));
         var isParameterized = DspDiagramDfirUtilities.GetActorAttributes(dspdNode).IsParameterized;

         if (!isParameterized)
         {
            // For fixed settings, the output length must equal the input length divided by
            // OutputChunks, with integer division. For example, 32 bits in 4 chunks gives 8. A
            // single chunk is handled by the dedicated by-one builder instead of the template.
            Log.Assert(48751604, outputWordLength > 0 && outputWordLength == (int)(inputWordLength / disaggregateNode.OutputChunks), "ActorTemplateFactoryForNodeExtensions assertion failure");
            if (disaggregateNode.OutputChunks == 1)
            {
               return HandleAggregateDisaggregateByOneForCycleAccurate(dspdNode, inputType, outputType);
            }
         }
         else
         {
            // Each possible chunk count p maps to a chunk length of inputWordLength / p. The
            // assert requires the output length to be at least every such length and equal to one
            // of them, which means it equals the largest. For a 32-bit input and chunk values {2,
            // 4}, the lengths are {16, 8}, so the output must be 16.
            var chunkWordLengths = DSPDHelpers.GetUpstreamDomainValues(disaggregateNode.OutputChunksParameterTerm).Select(p => inputWordLength / (int)p);
            Log.Assert(192767158, outputWordLength > 0 && chunkWordLengths.All(p => outputWordLength >= p) && chunkWordLengths.Any(p => outputWordLength == p),
             "ActorTemplateFactoryForNodeExtensions assertion failure");
         }



         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_Disaggregate_Numeric_Output.gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;
         var accessors = new List<DataAccessor>(actorTemplateDiagram.GetAllNodes().OfType<DataAccessor>());

         // The template's length constants and its zero constant all take the internal type, so
         // the length arithmetic happens in one type wide enough for input plus output.
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Input wordlength"), inputWordLength, internalFxpType);
         // The reference to the created Boolean-array constant is kept because its output terminal
         // is an input to the second case structure below.
         var inputBooleanArrayConst = DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Input boolean array const"), inputBooleanType.CreateDefaultValue(), inputBooleanType);
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Output boolean array const"), outputBooleanType.CreateDefaultValue(), outputBooleanType);
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), 0, internalFxpType);

         // Every add and subtract in the template is forced to the internal type with saturation.
         // Their results therefore cannot wrap, and they stay consistent with the length
         // constants.
         actorTemplateDiagram.GetAllNodes().OfType<CompoundArithmeticNode>().Where(node => node.Mode == CompoundArithmeticNodeMode.Add).SafeForEach((CompoundArithmeticNode node) =>
         {
            node.OutputTerminal.Override(internalFxpType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
         });

         actorTemplateDiagram.GetAllNodes().OfType<SubtractPrimitive>().SafeForEach(node =>
         {
            node.XMinusYTerminal.Override(internalFxpType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
         });


         var outputWordLengthAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Output wordlength");

         // The case values are the possible output lengths. Parameterized nodes use one value per
         // domain value, computed as inputWordLength / p, matching the assert above. Fixed nodes
         // use a single case with outputWordLength.
         List<int> parameterValues;
         if (isParameterized)
         {
            parameterValues = DSPDHelpers.GetUpstreamDomainValues(disaggregateNode.OutputChunksParameterTerm).Select(p => inputWordLength / (int)p).ToList();
         }
         else
         {
            var outputChunks = new List<int>() { outputWordLength };
            parameterValues = outputChunks;
         }

         // The first case structure is keyed on "Output wordlength" and rotates the working array
         // by minus the chosen length in each case. For example, the case for 8 rotates by -8.
         Action<Diagram, int, IReadOnlyList<Terminal>, IReadOnlyList<Terminal>> executeScript = ScriptRotateArrayForDisaggregate;
         CycleAccurateHelpers.CreateParameterizedCaseStructure(actorTemplateDiagram, outputWordLengthAccessor.Terminal, parameterValues, new Terminal[]
               {
                     DSPDHelpers.FindAccessorWithLabel(accessors, "Rotate array in").Terminal
               }, new Terminal[]
               {
                     DSPDHelpers.FindAccessorWithLabel(accessors, "Rotate array out").Terminal
               }, executeScript);

         // The second case structure uses the same key and inserts the input Boolean-array
         // constant into the "Null data in" array at the chosen length.
         executeScript = ScriptParameterizedStreamSubset;
         CycleAccurateHelpers.CreateParameterizedCaseStructure(actorTemplateDiagram, outputWordLengthAccessor.Terminal, parameterValues,
                  new Terminal[]
                  {
                        DSPDHelpers.FindAccessorWithLabel(accessors, "Null data in").Terminal,
                        inputBooleanArrayConst.OutputTerminal,
                  },
                  new Terminal[]
                  {
                        DSPDHelpers.FindAccessorWithLabel(accessors, "Null data out").Terminal
                  }, executeScript);

         // create accessor for "Output wordlength"
         if (isParameterized)
         {
            await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(disaggregateNode.OutputChunksParameterTerm, outputWordLengthAccessor, parameterValues.Cast<object>(), internalFxpType, actorTemplateVi, _compileInfo);
         }
         else
         {
            DSPDHelpers.ReplaceAccessorWithObjectConstant(outputWordLengthAccessor, outputWordLength, internalFxpType);
         }

         // A numeric input does not arrive as a Boolean array. A number-to-Boolean-array
         // conversion is therefore put in front of data-in 0, whose accessor is retyped to the
         // input type. The result side goes through a Boolean-array-to-number conversion that
         // saturates into the output type at data-out 0.
         if (!inputType.IsOneDimFixedSizeArray())
         {
            var numberToArray = NumberToBooleanArrayPrimitive.Create(actorTemplateDiagram);
            var to0Array = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInLabel(0));
            to0Array.SetAllDataTypes(inputType);
            // The accessor's existing connections are moved onto the converter's Boolean-array
            // side first. Only then is the accessor wired to the converter's number side, placing
            // the converter between the accessor and the rest of the template.
            WiringHelpers.ReconnectTo(to0Array.Terminal, numberToArray.BooleanArrayTerminal);
            WiringHelpers.WireTogether(to0Array.Terminal, numberToArray.NumberTerminal, SourceModelIdCollection.Empty);

            var to1Array = BooleanArrayToNumberPrimitive.Create(actorTemplateDiagram);
            to1Array.NumberTerminal.Override(outputType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
            var resultAcessor = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataOutLabel(0));
            resultAcessor.SetAllDataTypes(outputType);
            WiringHelpers.ReconnectTo(resultAcessor.Terminal, to1Array.BooleanArrayTerminal);
            WiringHelpers.WireTogether(to1Array.NumberTerminal, resultAcessor.Terminal, SourceModelIdCollection.Empty);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Builds an aggregate template that packs narrow inputs into one wide word. The template
      /// file is chosen by whether the input is Boolean and whether the actor is parameterized. The
      /// same internal fixed-point sizing and numeric-to-Boolean-array conversions as disaggregate
      /// are then applied.
      /// </summary>
      private async Task<DfirRoot> GetDfirForAggregateAsync(NodeExtension dspdNode)
      {
         var aggregateNode = dspdNode as AggregateNode;
         ValriTor inputType = aggregateNode.InTerm.DataType;
         ValriTor outputType = aggregateNode.OutTerm.DataType;
         bool inputIsBoolArray = inputType.IsOneDimFixedSizeArray();
         bool inputIsBoolean = inputType.IsBoolean();
         // When the input is a fixed-size array, both lengths are element counts. Otherwise both
         // are bit sizes; the output length is measured the same way as the input.
         int inputWordLength = (int)(inputIsBoolArray ? inputType.GetOneDimFixedSize() : (uint)inputType.GetSizeOfTypeInBits());
         int outputWordLength = (int)(inputIsBoolArray ? outputType.GetOneDimFixedSize() : (uint)outputType.GetSizeOfTypeInBits());
         var isParameterized = DspDiagramDfirUtilities.GetActorAttributes(dspdNode).IsParameterized;
         var internalFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)(inputWordLength + outputWordLength));

         // A fixed single-chunk aggregate needs no packing logic and uses the by-one builder.
         if (!isParameterized && aggregateNode.InputChunks == 1)
         {
            return HandleAggregateDisaggregateByOneForCycleAccurate(dspdNode, inputType, outputType);
         }

         // A positive input length is also what makes the division in the parameterized offset
         // loop valid.
         Log.Assert(4152929999, inputWordLength > 0, "ActorTemplateFactoryForNodeExtensions assertion failure");
         var parameterizedTemplateExtention = isParameterized ? "_Parameterized" : String.Empty;
         var booleanOrNumericTemplateExtension = inputIsBoolean ? "DSPD_SCTL_PrimTemplate_Aggregate_Boolean" : "DSPD_SCTL_PrimTemplate_Aggregate_Numeric";
         // For example, a parameterized numeric aggregate loads
         // "DSPD_SCTL_PrimTemplate_Aggregate_Numeric_Parameterized.gcdl". A Boolean-array input is
         // not IsBoolean, so it also uses a Numeric template.
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync(booleanOrNumericTemplateExtension + parameterizedTemplateExtention + ".gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;
         var accessors = new List<DataAccessor>(actorTemplateDiagram.GetAllNodes().OfType<DataAccessor>());

         // One case per insertion offset: 0, L, 2L, and so on, up to outputWordLength / L cases.
         // With 8-bit inputs and a 32-bit output, the offsets are {0, 8, 16, 24}. In each case,
         // data-in 0 is written into the "Replace subset in" array at that offset.
         if (isParameterized && !inputIsBoolean)
         {
            var parameterValues = new List<int>();
            for (int i = 0; i < outputWordLength / inputWordLength; i++)
            {
               parameterValues.Add(i * inputWordLength);
            }

            Action<Diagram, int, IReadOnlyList<Terminal>, IReadOnlyList<Terminal>> executeScript = ScriptParameterizedStreamSubset;
            CycleAccurateHelpers.CreateParameterizedCaseStructure(actorTemplateDiagram, DSPDHelpers.FindAccessorWithLabel(accessors, "Replace subset index").Terminal, parameterValues, new Terminal[]
              {
                     DSPDHelpers.FindAccessorWithLabel(accessors, "Replace subset in").Terminal,
                     DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInLabel(0)).Terminal,
              }, new Terminal[]
              {
                     DSPDHelpers.FindAccessorWithLabel(accessors, "Replace subset out").Terminal
              }, executeScript);
         }


         // create accessor for "Output wordlength"
         var outputWordLengthAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Output wordlength");
         // Fixed nodes get the output length as a constant. Parameterized nodes map each chunk
         // count p to p * inputWordLength; for example, chunks {2, 4} with 8-bit inputs give {16,
         // 32}.
         if (!isParameterized)
         {
            DSPDHelpers.ReplaceAccessorWithNumericConstant(outputWordLengthAccessor, outputWordLength, internalFxpType);
         }
         else
         {
            var parameterValues = DSPDHelpers.GetUpstreamDomainValues(aggregateNode.InputChunksParameterTerm).Select(p => (int)p * inputWordLength).Cast<object>().ToList();
            await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(aggregateNode.InputChunksParameterTerm, outputWordLengthAccessor, parameterValues, internalFxpType, actorTemplateVi, _compileInfo);
         }

         // Only the numeric templates carry the "Input wordlength" and "Zero constant" accessors,
         // so these are filled for non-Boolean inputs only.
         if (!inputIsBoolean)
         {
            DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Input wordlength"), inputWordLength, internalFxpType);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), 0, internalFxpType);
         }

         // The accumulator starts as an all-false Boolean array exactly outputWordLength long.
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Boolean array const"), new bool[outputWordLength],
            PFTypes.Boolean.MakeFixedSizeArray(new int[] { outputWordLength }));

         // override our precision-losing functions
         if (!inputIsBoolArray && !inputIsBoolean)
         {
            var numberToArray = NumberToBooleanArrayPrimitive.Create(actorTemplateDiagram);
            var to0Array = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInLabel(0));
            to0Array.SetAllDataTypes(inputType);
            WiringHelpers.ReconnectTo(to0Array.Terminal, numberToArray.BooleanArrayTerminal);
            WiringHelpers.WireTogether(to0Array.Terminal, numberToArray.NumberTerminal, SourceModelIdCollection.Empty);

            var to1Array = BooleanArrayToNumberPrimitive.Create(actorTemplateDiagram);
            to1Array.NumberTerminal.Override(outputType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
            var resultAcessor = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataOutLabel(0));
            resultAcessor.SetAllDataTypes(outputType);
            WiringHelpers.ReconnectTo(resultAcessor.Terminal, to1Array.BooleanArrayTerminal);
            WiringHelpers.WireTogether(to1Array.NumberTerminal, resultAcessor.Terminal, SourceModelIdCollection.Empty);
         }
         else if (inputIsBoolean)
         {
            actorTemplateDiagram.GetAllNodes().OfType<BooleanArrayToNumberPrimitive>().SafeForEach(node =>
            {
               node.NumberTerminal.Override(outputType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
            });
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Loads the upsample template and fills the zero-insertion flag, the zero value and "OC-1",
      /// which is one less than the upsampling factor.
      /// </summary>
      private async Task<DfirRoot> GetDfirForUpsampleAsync(NodeExtension dspdNode)
      {
         var un = dspdNode as UpsampleNode;

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_Upsample.gcdl", dspdNode.ParentDiagram);
         var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

         DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "UpsampleWithZeroes"), un.UseZeroValue);
         // The zero value uses the input type, so inserted samples match the stream's data.
         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), un.InTerm.DataType);

         var ocMinusOneAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "OC-1");
         // A fixed factor of 4 gives the Int32 constant 3. A parameterized factor maps every
         // upstream domain value p to p - 1 through the indexer logic.
         if (!DspDiagramDfirUtilities.GetActorAttributes(un).IsParameterized)
         {
            DSPDHelpers.ReplaceAccessorWithNumericConstant(ocMinusOneAccessor, (int)un.Factor - 1, PFTypes.Int32);
         }
         else
         {
            var ocValues = DSPDHelpers.GetUpstreamDomainValues(un.SamplingFactorParameterTerminal).Select(p => (int)p - 1).Cast<object>().ToList();
            await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(un.SamplingFactorParameterTerminal, ocMinusOneAccessor, ocValues, PFTypes.Int32, actorTemplateVi, _compileInfo);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Uses the plain ReverseStream template when the stream length is parameterized and the
      /// "Reverse Stream Pipelined" template otherwise. Either way, "Input Size", the internal
      /// buffer and the zero constant are filled.
      /// </summary>
      private async Task<DfirRoot> GetDfirForReverseStreamAsync(NodeExtension dspdNode)
      {
         var reverseStreamNode = dspdNode as ReverseStreamNode;
         var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(reverseStreamNode);
         var templateExtension = actorAttributes.IsParameterized ? "DSPD_SCTL_PrimTemplate_ReverseStream" : "DSPD_SCTL_PrimTemplate_Reverse Stream Pipelined";
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync(templateExtension + ".gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;
         var accessors = new List<DataAccessor>(actorTemplateDiagram.GetAllNodes().OfType<DataAccessor>());

         var internalBufferSize = 0;
         // The buffer is sized for the largest possible length, so every parameter value fits. For
         // domain values {4, 8, 16}, the size is 16. An empty domain makes Max throw
         // InvalidOperationException.
         if (actorAttributes.IsParameterized)
         {
            internalBufferSize = DSPDHelpers.GetUpstreamDomainValues(reverseStreamNode.StreamLengthParameterTerminal).Select(p => (int)p).Max();
            await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(reverseStreamNode.StreamLengthParameterTerminal, DSPDHelpers.FindAccessorWithLabel(accessors, "Input Size"), PFTypes.Int32, actorTemplateVi, _compileInfo);
         }
         else
         {
            internalBufferSize = (int)reverseStreamNode.StreamLength;
            DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Input Size"), (int)reverseStreamNode.StreamLength, PFTypes.Int32);
         }

         // The buffer is always an Int32 fixed-size array of internalBufferSize zeros, whatever
         // the stream's own data type.
         var internalBufferType = PFTypes.Int32.MakeFixedSizeArray(new int[] { internalBufferSize });
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Internal Buffer"), new int[internalBufferSize], internalBufferType);
         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant"), reverseStreamNode.StreamTerminal.DataType);

         return actorTemplateVi;
      }

      /// <summary>
      /// Loads the downsample template. The phase becomes an Int32 constant, and "IC", the
      /// downsampling factor, becomes either an Int32 constant or indexer logic on the
      /// sampling-factor parameter.
      /// </summary>
      private async Task<DfirRoot> GetDfirForDownsampleAsync(NodeExtension dspdNode)
      {
         var downSampleNode = dspdNode as DownsampleNode;

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_Downsample.gcdl", dspdNode.ParentDiagram);
         var accessors = new List<DataAccessor>(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>());

         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Phase"), (int)downSampleNode.Phase, PFTypes.Int32);
         var factorAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "IC");
         if (!DspDiagramDfirUtilities.GetActorAttributes(downSampleNode).IsParameterized)
         {
            DSPDHelpers.ReplaceAccessorWithNumericConstant(factorAccessor, (int)downSampleNode.Factor, PFTypes.Int32);
         }
         else
         {
            await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(downSampleNode.SamplingFactorParameterTerminal, factorAccessor, PFTypes.Int32, actorTemplateVi, _compileInfo);
         }
         return actorTemplateVi;
      }

      /// <summary>
      /// A one-element array uses a single-token template that needs no changes. Longer arrays use
      /// the general template, whose "Buffer" accessor becomes a default value of the output array
      /// type.
      /// </summary>
      private async Task<DfirRoot> GetDfirForStreamToArrayAsync(NodeExtension dspdNode)
      {
         var node = dspdNode as StreamToArrayNode;

         if (node.ArrayLength == 1)
         {
            return await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamToArray_Single.gcdl", dspdNode.ParentDiagram);
         }

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_StreamToArray.gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;

         var bufferType = node.ArrayOutTerminal.DataType;
         // The default value is created with arrays allocated, so the buffer constant already has
         // the output array's full fixed size.
         DSPDHelpers.ReplaceAccessorWithObjectConstant(actorTemplateDiagram, "Buffer", bufferType.CreateDefaultValueAllocatingArrays(), bufferType);
         return actorTemplateVi;
      }

      /// <summary>
      /// Builds the template synchronously and wraps it in a completed task, because nothing here
      /// needs awaiting.
      /// </summary>
      private Task<DfirRoot> GetDfirForStreamConstantAsync(NodeExtension dspdNode)
      {
         var streamConstant = dspdNode as StreamConstantNode;

         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot("StreamConstant_" + dspdNode.UniqueId, dspdNode.ParentDiagram);

         // The "Input enable" input is passed out as data-out-valid 0, so the output is valid
         // exactly when the actor is enabled.
         var inputEnableAccessor = DSPDHelpers.CreateAccessor(actorDfirRoot, PFTypes.Boolean, Direction.Input, "Input enable");
         DSPDHelpers.CreateAccessorOnTerminal(inputEnableAccessor.Terminal, CycleAccurateHelpers.DataOutValidLabel(0));

         // A read-only memory holds the node's parsed constant values. It is addressed by the
         // "Firing cycle# NC" accessor and read out as data-out 0.
         CycleAccurateHelpers.CreateReadOnlyMemory(actorDfirRoot.BlockDiagram, streamConstant.ValueTerminal.DataType, streamConstant.ParsedDataValues, out var dataInTerm, out var dataOutTerm);
         DSPDHelpers.CreateAccessorOnTerminal(dataInTerm, "Firing cycle# NC");
         DSPDHelpers.CreateAccessorOnTerminal(dataOutTerm, CycleAccurateHelpers.DataOutLabel(0));

         return Task.FromResult(actorDfirRoot);
      }

      /// <summary>
      /// A one-element array uses the single-token template unchanged. Otherwise only "Array
      /// constant" is filled, with the default of the input array's type.
      /// </summary>
      private async Task<DfirRoot> GetDfirForArrayToStreamAsync(NodeExtension dspdNode)
      {
         var node = dspdNode as ArrayToStreamNode;

         if (node.ArrayLength == 1)
         {
            return await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_ArrayToStream_Single.gcdl", dspdNode.ParentDiagram);
         }

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_ArrayToStream.gcdl", dspdNode.ParentDiagram);
         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(actorTemplateVi.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList(), "Array constant"), node.ArrayInTerminal.DataType);
         return actorTemplateVi;
      }

      /// <summary>
      /// Builds the stream-distribution template, which routes incoming tokens to N outputs in
      /// turn. The "OCVals" table of per-stream counts is either a constant or a build array of
      /// constants and indexer logic. The template's "OutputValids" array is then split into one
      /// valid output per stream, and every stream's data output shares the single data input.
      /// </summary>
      private async Task<DfirRoot> GetDfirForDistributeStreamAsync(NodeExtension dspdNode)
      {
         var distributeStreamNode = dspdNode as DistributeStreamNode;
         var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(dspdNode);

         var templateExtension = actorAttributes.IsParameterized
            ? "DSPD_SCTL_PrimTemplate_DistributeStream_Parameterized"
            : "DSPD_SCTL_PrimTemplate_DistributeStream";

         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync(templateExtension + ".gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;

         var accessors = new List<DataAccessor>(actorTemplateDiagram.GetAllNodes().OfType<DataAccessor>());
         var accessorDataIn = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataInLabel(0));
         var accessorOCArray = DSPDHelpers.FindAccessorWithLabel(accessors, "OCVals");

         if (!actorAttributes.IsParameterized)
         {
            // Running boundaries start at -1, so each entry is the zero-based index of a stream's
            // last token in the firing. Counts {2, 3, 1} give [1, 4, 5].
            var streamCounts = new Number[(int)distributeStreamNode.NumberOfStreams];
            var tokenCount = -1;

            for (uint i = 0; i < distributeStreamNode.NumberOfStreams; i++)
            {
               tokenCount += (int)distributeStreamNode.GetStreamCount(i);
               streamCounts[(int)i] = (Number)tokenCount;
            }

            // The table type is the smallest unsigned fixed-point type that can hold the final
            // boundary, 5 in the example.
            var smallestFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)tokenCount);

            DSPDHelpers.ReplaceAccessorWithObjectConstant(accessorOCArray, streamCounts, smallestFxpType.MakeFixedSizeArray(new long[] { distributeStreamNode.NumberOfStreams }));
         }
         else
         {
            var streamCountAccessor = DSPDHelpers.FindAccessorWithLabel(accessors, "Counter Type Constant");
            var lengthOfArray = (int)distributeStreamNode.NumberOfStreams;
            // Parameterized counts are sized by the actor's maximum initiation interval, because
            // the largest count is not known as one value here.
            var smallestFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)actorAttributes.InitiationInterval.MaximumValue);
            var buildArray = BuildArrayNode.Create(actorTemplateDiagram, lengthOfArray, true);

            // Unlike the fixed case, element i holds stream i's own count rather than a running
            // total. The parameterized template receives these raw counts.
            for (int i = 0; i < lengthOfArray; ++i)
            {
               var outputTerm = distributeStreamNode.OutputTerminals.ElementAt(i);
               // Input terminals are offset by one, so stream i's count parameter is input i + 1.
               // Input 0 is not used by this loop.
               var inputTerm = distributeStreamNode.InputTerminals.ElementAt(i + 1);
               var streamCountAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(outputTerm);
               var streamCount = streamCountAttributes.TokenCount;

               if (!streamCount.IsParameterized)
               {
                  DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(buildArray.GetElementInTerminal(i), streamCount.SingleValue, smallestFxpType);
               }
               else
               {
                  // this algorithm works only for upstream parameters, if it's a wired constant the diagram that contains this node must be inlined before this point.
                  var parameters = DSPDHelpers.GetUpstreamDomainValues(inputTerm);
                  await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(inputTerm, buildArray.GetElementInTerminal(i), parameters, smallestFxpType, actorTemplateVi, _compileInfo);
               }
            }

            DSPDHelpers.ReplaceAccessorWithNodeConnection(accessorOCArray, buildArray.ArrayOutTerminal);
            // The template's counter type is fixed by replacing "Counter Type Constant" with a
            // default value of the same fixed-point type as the counts.
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(streamCountAccessor, smallestFxpType);
         }

         // "NumOut" and its zero constant share the smallest type that holds the stream count, so
         // comparisons between them match in type.
         var replaceOutColorNumericType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant(distributeStreamNode.NumberOfStreams);
         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "NumOut"), (int)distributeStreamNode.NumberOfStreams, replaceOutColorNumericType);
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero constant for NumOut type"), replaceOutColorNumericType.CreateDefaultValue(), replaceOutColorNumericType);

         // The template's output-valids source terminal is recorded before its accessor is
         // removed. After RemoveFromGraphWithUnwire there is no accessor left to find it from.
         var accessorOutputColorIndices = DSPDHelpers.FindAccessorWithLabel(accessors, "OutputValids");
         var colorArrayOutputTerminal = accessorOutputColorIndices.Terminal.GetImmediateSourceTerminal();
         accessorOutputColorIndices.RemoveFromGraphWithUnwire();
         for (var streamIndex = 0; streamIndex < distributeStreamNode.NumberOfStreams; ++streamIndex)
         {
            // For each stream, a one-index ArrayIndexNode picks element streamIndex from the valid
            // array and feeds data-out-valid streamIndex. The data output is wired straight to the
            // shared data input, so only the valid flag tells which stream a token belongs to.
            var indexNode = ArrayIndexNode.Create(actorTemplateDiagram, 1, 1);
            WiringHelpers.WireTogether(indexNode.ArrayInTerminal, colorArrayOutputTerminal, SourceModelIdCollection.Empty, true);
            DSPDHelpers.CreateNumericConstantOnTerminal(indexNode.GetIndexTerminal(0, 0), streamIndex, PFTypes.Int32);
            WiringHelpers.WireTogether(DataAccessor.Create(actorTemplateDiagram, actorTemplateVi.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(streamIndex), PFTypes.String), Direction.Output).Terminal, indexNode.GetElementOutTerminal(0), SourceModelIdCollection.Empty, true);
            WiringHelpers.WireTogether(DataAccessor.Create(actorTemplateDiagram, actorTemplateVi.CreateDataItem(CycleAccurateHelpers.DataOutLabel(streamIndex), distributeStreamNode.InTerm.DataType), Direction.Output).Terminal, accessorDataIn.Terminal, SourceModelIdCollection.Empty, true);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Loads the bit-slice template and configures its array subset, numeric conversions and the
      /// type of the final output. The input number is converted to a Boolean array, a slice is
      /// taken from the least significant bit position, and the slice is converted back to the
      /// output type.
      /// </summary>
      private async Task<DfirRoot> GetDfirForBitSliceAsync(NodeExtension dspNode)
      {
         var bitSliceNode = dspNode as BitSliceNode;
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_PrimTemplate_BitSlice.gcdl", dspNode.ParentDiagram);
         var arraySubset = actorTemplateVi.BlockDiagram.GetAllNodes().OfType<ArraySubsetNode>().First();

         // set the offset into the input array to be the LSB
         DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(arraySubset.GetIndexTerminal(0), (int)bitSliceNode.LeastSignificantBit, PFTypes.Int32);

         // based on the output type, configure a length terminal and array output type for the ArraySubset
         var outputWordLength = DataTypeHelpers.DspdGetWordLength(bitSliceNode.OutTerm.DataType);
         var inputWordLength = DataTypeHelpers.DspdGetWordLength(bitSliceNode.InTerm.DataType);
         DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(arraySubset.GetLengthTerminal(0), outputWordLength, PFTypes.Int32);
         // The subset's input and output array sizes are the two word lengths, so the array types
         // match the conversions on either side.
         arraySubset.ArrayInTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { inputWordLength });
         arraySubset.ArrayOutTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { outputWordLength });

         // if we're drawing the SPI directly, we translate the boolean array to the outputType, then free rewire
         actorTemplateVi.BlockDiagram.GetAllNodes().OfType<NumberToBooleanArrayPrimitive>().First().BooleanArrayTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { inputWordLength });
         var arrayConvert = actorTemplateVi.BlockDiagram.GetAllNodes().OfType<BooleanArrayToNumberPrimitive>().First();
         arrayConvert.BooleanArrayTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { outputWordLength });
         // The number output is overridden to saturate into the output type, and its data type is
         // then set to the same type.
         arrayConvert.NumberTerminal.Override(bitSliceNode.OutTerm.DataType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.Unset));
         arrayConvert.NumberTerminal.DataType = bitSliceNode.OutTerm.DataType;
         var insertionNode = ReinterpretNumber.Create(actorTemplateVi.BlockDiagram);
         DSPDHelpers.CreateObjectConstantOnTerminal(insertionNode.TypeTerminal, bitSliceNode.OutTerm.DataType.CreateDefaultValue(), bitSliceNode.OutTerm.DataType);
         // A reinterpret node typed by a default value of the output type is placed on the wire
         // leaving the number conversion. This requires that terminal to be connected to a wire,
         // since the cast to Wire is passed on as it is.
         DSPDHelpers.InsertNodeOnWire(arrayConvert.NumberTerminal.ConnectedTerminal.ParentNode as Wire, insertionNode);

         return actorTemplateVi;
      }

      /// <summary>
      /// Builds the stream-interleave template, which merges N input streams into one output.
      /// Per-input valids and data are gathered into build arrays that replace the template's "Data
      /// ins" and "Input valids". A token-count table is filled as in distribute stream. The
      /// template's "RFIArray" is split into one ready-for-input output per stream.
      /// </summary>
      private async Task<DfirRoot> GetDfirForInterleaveStreamAsync(NodeExtension dspdNode)
      {
         var interleaveStreamNode = dspdNode as InterleaveStreamNode;
         var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(interleaveStreamNode);
         var templateExtension = actorAttributes.IsParameterized ? "DSPD_SCTL_PrimTemplate_InterleaveStream_Parameterized" : "DSPD_SCTL_PrimTemplate_InterleaveStream";
         var actorTemplateVi = await _compileInfo.GetDfirFromTemplateAsync(templateExtension + ".gcdl", dspdNode.ParentDiagram);
         var actorTemplateDiagram = actorTemplateVi.BlockDiagram;

         var accessors = new List<DataAccessor>(actorTemplateDiagram.GetAllNodes().OfType<DataAccessor>());
         var dataOutType = interleaveStreamNode.OutTerm.DataType;
         var dataIsArray = dataOutType.IsArray();
         var numberOfStreams = (int)interleaveStreamNode.NumberOfStreams;
         var tokenBoundaries = new Number[numberOfStreams];

         var accessorInputsConst = DSPDHelpers.FindAccessorWithLabel(accessors, "Number of inputs");
         // The type is sized to hold numberOfStreams itself and is used only for "Zero Constant"
         // below. The "Number of inputs" constant is typed UInt8.
         var numberOfInputsMinus1Type = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)numberOfStreams);
         DSPDHelpers.ReplaceAccessorWithNumericConstant(accessorInputsConst, numberOfStreams, PFTypes.UInt8);

         var accessorInputValids = DSPDHelpers.FindAccessorWithLabel(accessors, "Input valids");
         var adaptedInputValids = BuildArrayNode.Create(actorTemplateVi.BlockDiagram, numberOfStreams, false);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(accessorInputValids, adaptedInputValids.ArrayOutTerminal);

         var accessorDataIns = DSPDHelpers.FindAccessorWithLabel(accessors, "Data ins");
         var adaptedDataIns = BuildArrayNode.Create(actorTemplateVi.BlockDiagram, numberOfStreams, false);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(accessorDataIns, adaptedDataIns.ArrayOutTerminal);

         var accessorTokenCountTable = DSPDHelpers.FindAccessorWithLabel(accessors, "TokenCountTable");
         var accessorCounterType = DSPDHelpers.FindAccessorWithLabel(accessors, "Sum type constant");

         // The template's first InitializeArrayNode output is forced to a Boolean array with one
         // entry per stream, so its size tracks the node's stream count.
         var initArray = actorTemplateVi.BlockDiagram.GetAllNodes().OfType<InitializeArrayNode>().First();
         var numOfInputsArrayType = PFTypes.Boolean.MakeFixedSizeArray(new int[] { numberOfStreams });
         initArray.ArrayOutTerminal.OverrideUnsafe(numOfInputsArrayType);
         initArray.ArrayOutTerminal.DataType = numOfInputsArrayType;

         if (!actorAttributes.IsParameterized)
         {
            // Fixed counts give running last-token boundaries starting at -1, as in distribute.
            // Counts {2, 3, 1} give [1, 4, 5], typed by the smallest fixed-point type holding 5.
            var tokenCount = -1;

            for (uint i = 0; i < numberOfStreams; i++)
            {
               tokenCount += (int)interleaveStreamNode.GetStreamCount(i);
               tokenBoundaries[i] = (Number)tokenCount;
            }

            var smallestFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)tokenCount);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(accessorTokenCountTable, tokenBoundaries, smallestFxpType.MakeFixedSizeArray(new int[] { numberOfStreams }));
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(accessorCounterType, smallestFxpType);
         }
         else
         {
            var smallestFxpType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)actorAttributes.InitiationInterval.MaximumValue);
            var tokenCountArray = BuildArrayNode.Create(actorTemplateVi.BlockDiagram, numberOfStreams, true);

            // Input terminals come in pairs. Terminal 2i is stream i and terminal 2i + 1 is its
            // count parameter; for example, stream 1 uses terminals 2 and 3. The count's
            // attributes are read from the stream terminal, and indexer logic, when needed, is
            // driven from the parameter terminal.
            for (int i = 0; i < numberOfStreams; ++i)
            {
               var outputTerm = interleaveStreamNode.InputTerminals.ElementAt(i * 2);
               var inputTerm = interleaveStreamNode.InputTerminals.ElementAt((i * 2) + 1);
               var streamCountAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(outputTerm);
               var streamCount = streamCountAttributes.TokenCount;

               if (!streamCount.IsParameterized)
               {
                  DSPDHelpers.ReplaceOrCreateNumericConstantOnTerminal(tokenCountArray.GetElementInTerminal(i), streamCount.SingleValue, smallestFxpType);
               }
               else
               {
                  // this algorithm works only for upstream parameters, if it's a wired constant the diagram that contains this node must be inlined before this point.
                  var parameters = DSPDHelpers.GetUpstreamDomainValues(inputTerm);
                  await CycleAccurateHelpers.CreateAndConnectIndexerLogicForParameterTerminalAsync(inputTerm, tokenCountArray.GetElementInTerminal(i), parameters, smallestFxpType, actorTemplateVi, _compileInfo);
               }
            }

            DSPDHelpers.ReplaceAccessorWithNodeConnection(accessorTokenCountTable, tokenCountArray.ArrayOutTerminal);
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(accessorCounterType, smallestFxpType);
         }

         DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(accessors, "Zero Constant"), numberOfInputsMinus1Type);
         // The ready-for-input array's source terminal is recorded before its accessor is removed,
         // so each stream's index node can still be wired to it.
         var accessorInputColorIndices = DSPDHelpers.FindAccessorWithLabel(accessors, "RFIArray");
         var colorArrayOutputTerminal = accessorInputColorIndices.Terminal.GetImmediateSourceTerminal();
         accessorInputColorIndices.RemoveFromGraphWithUnwire();
         var currentDataType = dataOutType;
         for (var inputIndex = 0; inputIndex < numberOfStreams; ++inputIndex)
         {
            // Each stream gets ready-for-input i from element i of that array. Its data-in-valid i
            // accessor feeds valid element i. Unlike the mux, labels here start at index 0.
            var indexNode = ArrayIndexNode.Create(actorTemplateVi.BlockDiagram, 1, 1);
            WiringHelpers.WireTogether(indexNode.ArrayInTerminal, colorArrayOutputTerminal, SourceModelIdCollection.Empty, true);
            DSPDHelpers.CreateNumericConstantOnTerminal(indexNode.GetIndexTerminal(0, 0), inputIndex, PFTypes.Int32);
            WiringHelpers.WireTogether(indexNode.GetElementOutTerminal(0), DataAccessor.Create(actorTemplateVi.BlockDiagram, actorTemplateVi.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(inputIndex), PFTypes.Boolean), Direction.Output).Terminal, SourceModelIdCollection.Empty, true);
            WiringHelpers.WireTogether(DataAccessor.Create(actorTemplateVi.BlockDiagram, actorTemplateVi.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(inputIndex), PFTypes.Boolean), Direction.Input).Terminal, adaptedInputValids.GetElementInTerminal(inputIndex), SourceModelIdCollection.Empty, true);

            var dataInTerminal = adaptedDataIns.GetElementInTerminal(inputIndex);
            // For array data, a build cluster is put in front of each data element. The element
            // type is recomputed from dataOutType every time, so every element gets the same
            // cluster type.
            if (dataIsArray)
            {
               dataInTerminal = DSPDHelpers.InsertBuildClusterOnTerminal(dataInTerminal);
               currentDataType = DSPDHelpers.CalculateBuildClusterOutputType(dataOutType);
            }

            adaptedDataIns.GetElementInTerminal(inputIndex).DataType = currentDataType;

            DSPDHelpers.CreateAccessorOnTerminal(dataInTerminal, CycleAccurateHelpers.DataInLabel(inputIndex));
         }

         // The unbundle before data-out 0 reverses the per-element clustering, so the template's
         // output type is the actor's out type again.
         if (dataIsArray)
         {
            var upstreamWire = DSPDHelpers.FindAccessorWithLabel(accessors, CycleAccurateHelpers.DataOutLabel(0)).Terminal;
            DSPDHelpers.InsertUnbundleOnUpstreamWire(upstreamWire, currentDataType);
         }

         return actorTemplateVi;
      }

      /// <summary>
      /// Case-structure callback for disaggregate. Each case rotates inputs[0] by minus its
      /// parameter value into outputs[0]; for a value of 8, N is -8. Callers must supply at least
      /// one input and one output terminal.
      /// </summary>
      private void ScriptRotateArrayForDisaggregate(Diagram diagram, int parameterValue, IReadOnlyList<Terminal> inputs, IReadOnlyList<Terminal> outputs)
      {
         var rotateArray = Rotate1DArrayPrimitive.Create(diagram);
         WiringHelpers.WireTogether(inputs[0], rotateArray.InputArrayTerminal, SourceModelIdCollection.Empty);
         WiringHelpers.WireTogether(outputs[0], rotateArray.OutputArrayTerminal, SourceModelIdCollection.Empty);
         DSPDHelpers.CreateNumericConstantOnTerminal(rotateArray.NTerminal, -parameterValue, PFTypes.Int32);
      }

      /// <summary>
      /// Case-structure callback shared by aggregate and disaggregate. Each case writes inputs[1]
      /// into array inputs[0] at index parameterValue and sends the result to outputs[0]. Callers
      /// must therefore supply two inputs and one output.
      /// </summary>
      private void ScriptParameterizedStreamSubset(Diagram diagram, int parameterValue, IReadOnlyList<Terminal> inputs, IReadOnlyList<Terminal> outputs)
      {
         var replaceSubSetNode = ReplaceArraySubsetNode.Create(diagram, 1, 1);
         WiringHelpers.WireTogether(inputs[0], replaceSubSetNode.ArrayInTerminal, SourceModelIdCollection.Empty);
         WiringHelpers.WireTogether(inputs[1], replaceSubSetNode.GetElementInTerminal(0), SourceModelIdCollection.Empty);
         WiringHelpers.WireTogether(outputs[0], replaceSubSetNode.ArrayOutTerminal, SourceModelIdCollection.Empty);
         DSPDHelpers.CreateNumericConstantOnTerminal(replaceSubSetNode.GetIndexTerminal(0, 0), parameterValue, PFTypes.Int32);
      }

      #region Handle aggregates and disaggregates with totalChunks and chunks being one

      /// <summary>
      /// Need to handle aggregate/disaggregate node cases with one chunk separatelly for cycle accurate mode,
      /// based on known DSPD mrParamAggregate/mrParamDisaggregate implementations.
      /// </summary>
      private DfirRoot HandleAggregateDisaggregateByOneForCycleAccurate(Node dspdNode, ValriTor inputType, ValriTor outputType)
      {
         // Builds a single-chunk aggregate or disaggregate from scratch. Data-out-valid is
         // data-in-valid ANDed with "Firing start". The data path depends on the input type: a
         // Boolean fixed-size array passes through unchanged, any other non-Boolean type is
         // reinterpreted as the output type, and a scalar Boolean becomes 0 or 1 converted to the
         // output fixed-point type.
         bool isAggregate = dspdNode is AggregateNode;
         string actorTemplateName = isAggregate ? "AggregateNode" : "DisaggregateNode";
         Log.Assert(1410917878, isAggregate || dspdNode is DisaggregateNode, "MRD Actor decomposition assert failure: node is not an aggregate or disaggregate node");

         var actorDfirRoot = DSPDHelpers.CreateSubDfirRoot(actorTemplateName + dspdNode.UniqueId, dspdNode.DfirRoot.BlockDiagram);
         var actorBd = actorDfirRoot.BlockDiagram;
         var valid = AndPrimitive.Create(actorBd);
         DSPDHelpers.CreateAccessorOnTerminal(valid.XTerminal, CycleAccurateHelpers.DataInValidLabel(0));
         DSPDHelpers.CreateAccessorOnTerminal(valid.YTerminal, "Firing start");
         DSPDHelpers.CreateAccessorOnTerminal(valid.IsXAndYTerminal, CycleAccurateHelpers.DataOutValidLabel(0));

         var dataInAccessor = DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), inputType), Direction.Input);
         var dataOutAccessor = DataAccessor.Create(actorBd, actorDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutLabel(0), outputType), Direction.Output);

         // Only arrays whose elements are Boolean pass through. An array of any other element type
         // is not IsBoolean, so it falls to the reinterpret branch.
         if (inputType.IsOneDimFixedSizeArray() && inputType.GetElementTypeIfArray().IsBoolean())
         {
            // pass through
            WiringHelpers.WireTogether(dataInAccessor.Terminal, dataOutAccessor.Terminal, SourceModelIdCollection.Empty);

         }
         else if (!inputType.IsBoolean())
         {
            // aggregateNode (by 1) or DisaggregateNode
            var reinterpretNumber = ReinterpretNumber.Create(actorBd);
            // The reinterpret output is forced to the output type, so the bits are relabeled
            // rather than converted numerically.
            reinterpretNumber.ValueOutTerminal.OverrideUnsafe(outputType);
            WiringHelpers.WireTogether(reinterpretNumber.ValueInTerminal, dataInAccessor.Terminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(reinterpretNumber.ValueOutTerminal, dataOutAccessor.Terminal, SourceModelIdCollection.Empty);
         }
         else
         {
            // mrAggregateByOne
            var booleanToZeroOrOneNode = BooleanTo0Or1Primitive.Create(actorBd);
            // The conversion target type is set by a constant holding the output type's default
            // value, so a Boolean true becomes 1 in that type.
            var toFixedPoint = ToFixedPointPrimitive.Create(actorBd);
            DSPDHelpers.CreateNumericConstantOnTerminal(toFixedPoint.TypeTerminal, outputType.CreateDefaultValue(), outputType);
            WiringHelpers.WireTogether(booleanToZeroOrOneNode.ZeroOrOneTerminal, toFixedPoint.ValueInTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(dataInAccessor.Terminal, booleanToZeroOrOneNode.BooleanTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(dataOutAccessor.Terminal, toFixedPoint.ValueOutTerminal, SourceModelIdCollection.Empty);
         }

         return actorDfirRoot;
      }
      #endregion

      /// <summary>
      /// Shared by every builder. It loads .gcdl templates and is passed to each indexer-logic
      /// helper call, and it is never reassigned after construction.
      /// </summary>
      private readonly DspDiagramCompileInfo _compileInfo;
   }
}
