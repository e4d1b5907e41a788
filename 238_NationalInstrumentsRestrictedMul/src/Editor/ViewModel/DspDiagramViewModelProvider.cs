/*
 * Supplies the Dsp Diagram editor with its table of which view model to build for each kind of
 * source model element. The class is exported through MEF as an IProvideViewModels part tied to
 * DspDiagramControl, and its NonShared creation policy gives every importer its own instance
 * rather than one shared copy. All registration happens in the constructor through inherited
 * AddSupportedModel calls, each pairing a model type with a lambda that wraps the element in a new
 * view model. No other members are declared here, so whatever reads these registrations lives in
 * the inherited ViewModelProvider.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Manages the mapping between Dsp Diagram source model types and Dsp Diagram view model types
    /// </summary>
    [Export(typeof(IProvideViewModels))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProvideViewModels(typeof(DspDiagramControl))]
    [BindsToKeyword("UserSettings")]
    public class DspDiagramViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Instantiates a new instance of the Dsp Diagram view model provider
        /// </summary>
        public DspDiagramViewModelProvider()
        {
            // DSP
            AddSupportedModel<AlgorithmIntegrationNode>(e => new AlgorithmIntegrationViewModel(e));
            // Each lambda receives the source model element as e and hands it to the view model's
            // constructor. Here the DSP method call node is paired with a view model whose name
            // lacks the Dsp prefix.
            AddSupportedModel<DspMethodCall>(e => new MethodCallViewModel(e));
            AddSupportedModel<Aggregate>(e => new AggregateViewModel(e));
            AddSupportedModel<ArrayToStream>(e => new ArrayToStreamViewModel(e));
            AddSupportedModel<BitSlice>(e => new BitSliceViewModel(e));
            AddSupportedModel<Counter>(e => new CounterViewModel(e));
            // Data ports and parameter ports are distinct model types, so each needs its own entry
            // and view model.
            AddSupportedModel<DataPort>(e => new DataPortViewModel(e));
            AddSupportedModel<ParameterPort>(e => new ParameterPortViewModel(e));
            // DataProbe is the first of three probe types registered here; MultirateProbe and
            // VIProbe appear near the end with their own view models.
            AddSupportedModel<DataProbe>(e => new DataProbeViewModel(e));
            AddSupportedModel<Delay>(e => new DelayViewModel(e));
            AddSupportedModel<Disaggregate>(e => new DisaggregateViewModel(e));
            AddSupportedModel<DistributeStream>(e => new DistributeStreamViewModel(e));
            AddSupportedModel<Downsample>(e => new DownsampleViewModel(e));
            AddSupportedModel<IndexStream>(e => new IndexStreamViewModel(e));
            AddSupportedModel<InterleaveStream>(e => new InterleaveStreamViewModel(e));
            AddSupportedModel<LookupTable>(e => new LookupTableViewModel(e));
            AddSupportedModel<Mux>(e => new MuxViewModel(e));
            AddSupportedModel<StreamConstant>(e => new StreamConstantViewModel(e));
            AddSupportedModel<StreamMaxAndMin>(e => new StreamMaxAndMinViewModel(e));
            AddSupportedModel<StreamSubset>(e => new StreamSubsetViewModel(e));
            AddSupportedModel<StreamToArray>(e => new StreamToArrayViewModel(e));
            AddSupportedModel<Upsample>(e => new UpsampleViewModel(e));
            AddSupportedModel<ReverseStream>(e => new ReverseStreamViewModel(e));
            AddSupportedModel<ParameterToData>(e => new ParameterToDataViewModel(e));
            AddSupportedModel<XilinxIP>(e => new XilinxIPViewModel(e));

            // MocCommon
            AddSupportedModel<Comment>(e => new CommentViewModel(e));
            
            // VI
            AddSupportedModel<Add>(e => new AddViewModel(e));
            AddSupportedModel<ArrayIndex>(e => new ArrayIndexViewModel(e));
            // This overload takes a second argument, the assembly-qualified name of a behavior
            // interface, alongside the model type. ILiteralModel is registered again below with
            // the numeric behavior's name, so that string is the only thing separating the
            // array-literal entry from the numeric one.
            AddSupportedModel<ILiteralModel>(typeof(IArrayBehavior).AssemblyQualifiedName, e => new DspArrayConstantViewModel(e));
            AddSupportedModel<ArraySubset>(e => new ArraySubsetViewModel(e));
            AddSupportedModel<BuildArray>(e => new BuildArrayViewModel(e));
            // The factory here builds a class named as an Editor rather than a ViewModel.
            // InRangeAndCoerce and DisableStructure follow the same pattern, but the registration
            // call has the same form as every other entry.
            AddSupportedModel<ComparisonNode>(e => new ComparisonNodeEditor(e));
            AddSupportedModel<DiagramLabel>(e => new DiagramLabelViewModel(e));
            // Unlike the array and numeric entries, the boolean literal is keyed on the concrete
            // Literal type together with the IBooleanBehavior name.
            AddSupportedModel<Literal>(typeof(IBooleanBehavior).AssemblyQualifiedName, e => new DspBooleanLiteralViewModel(e));
            AddSupportedModel<InitializeArray>(e => new InitializeArrayViewModel(e));
            AddSupportedModel<InRangeAndCoerce>(e => new InRangeAndCoerceEditor(e));
            AddSupportedModel<InsertIntoArray>(e => new InsertIntoArrayViewModel(e));
            // This second ILiteralModel entry passes INumericBehavior's name, so numeric literals
            // get DspNumericLiteralViewModel instead of the array view model registered above.
            AddSupportedModel<ILiteralModel>(typeof(INumericBehavior).AssemblyQualifiedName, e => new DspNumericLiteralViewModel(e));
            AddSupportedModel<JoinNumbers>(e => new JoinNumbersViewModel(e));
            AddSupportedModel<LogicalAnd>(e => new LogicalAndViewModel(e));
            AddSupportedModel<LogicalExclusiveOr>(e => new LogicalExclusiveOrViewModel(e));
            AddSupportedModel<LogicalOr>(e => new LogicalOrViewModel(e));
            AddSupportedModel<Multiply>(e => new MultiplyViewModel(e));
            AddSupportedModel<MultiplyAccumulate>(e => new MultiplyAccumulateViewModel(e));
            // Primitive is registered as a type of its own, alongside the specific operation nodes
            // such as Add and Multiply.
            AddSupportedModel<Primitive>(e => new PrimitiveViewModel(e));
            AddSupportedModel<ReinterpretNumber>(e => new ReinterpretNumberViewModel(e));
            AddSupportedModel<ReplaceArraySubset>(e => new ReplaceArraySubsetViewModel(e));
            AddSupportedModel<SplitNumber>(e => new SplitNumberViewModel(e));
            AddSupportedModel<ToComplexFixedPoint>(e => new ToComplexFixedPointViewModel(e));
            AddSupportedModel<ToFixedPoint>(e => new ToFixedPointViewModel(e));
            // The disable structure, its inner diagram and its tunnels are separate model types.
            // Each of the three is registered here so every piece of the structure can be given a
            // view model.
            AddSupportedModel<DisableStructure>(e => new DisableStructureEditor(e));
            AddSupportedModel<DisableDiagram>(e => new DisableDiagramViewModel(e));
            AddSupportedModel<DisableTunnel>(e => new DisableTunnelViewModel(e));
            AddSupportedModel<MultirateProbe>(e => new MultirateProbeViewModel(e));
            AddSupportedModel<VIProbe>(e => new VIProbeViewModel(e));

            // Wire comments
            AddSupportedModel<WireComment>(e => new WireCommentViewModel(e));
        }
    }
}
