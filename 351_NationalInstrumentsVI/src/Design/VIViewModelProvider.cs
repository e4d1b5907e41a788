/*
 * Pairs diagram source model types with the view model or editor objects that present them on a
 * VIDiagramControl. The attributes on the class tie it to that control and to the source model
 * namespace. Its one override, AddSupportedModels, hands the base ViewModelProvider a long run of
 * pairs: a model type given as the generic argument, and a lambda that builds the presenting
 * object from the model argument e. The class holds no state of its own. Nothing is constructed
 * while the pairs are handed over; each view model is built only when its lambda is invoked.
 */
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ExportProvideViewModels names VIDiagramControl as a type, but it names the source model
    /// namespace as a plain string, which the compiler does not tie to the VI.SourceModel types
    /// used below. A rename of that namespace must therefore be repeated in this string by hand.
    /// PartMetadata is the System.ComponentModel.Composition attribute and attaches the
    /// RootContainer key to this part's composition metadata.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.VI.SourceModel")]
    [BindsToKeyword("UserSettings")]
    [PartMetadata("RootContainer", "")]
    public class VIViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Every line in this method is one AddSupportedModel call. Each call takes a model type
        /// argument and a lambda that calls new on a view model or editor class with e. Because
        /// every lambda uses new, each invocation yields a fresh instance and nothing is cached
        /// here. Several model types below share one view model class, and several view model
        /// classes are named differently from their model. Check the lambda, not the model's name,
        /// before editing a view model.
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Primitive is paired with its own PrimitiveViewModel. The numeric models that follow
            // (join, split, reinterpret, add, multiply and the logical operations) each get their
            // own class too, named after the model.
            AddSupportedModel<VI.SourceModel.Primitive>(e => new PrimitiveViewModel(e));
            AddSupportedModel<VI.SourceModel.JoinNumbers>(e => new JoinNumbersViewModel(e));
            AddSupportedModel<VI.SourceModel.SplitNumber>(e => new SplitNumberViewModel(e));
            AddSupportedModel<VI.SourceModel.ReinterpretNumber>(e => new ReinterpretNumberViewModel(e));
            // ForLoop and WhileLoop map to Editor classes rather than ViewModel classes. The same
            // holds for TimedLoop, CaseStructure, DisableStructure, both placeholder structures,
            // FlatSequence, InPlaceElementStructure, ComparisonNode and InRangeAndCoerce. A search
            // for these by a ViewModel suffix will not find them.
            AddSupportedModel<VI.SourceModel.ForLoop>(e => new ForLoopEditor(e));
            AddSupportedModel<VI.SourceModel.WhileLoop>(e => new WhileLoopEditor(e));
            AddSupportedModel<VI.SourceModel.Add>(e => new AddViewModel(e));
            AddSupportedModel<VI.SourceModel.Multiply>(e => new MultiplyViewModel(e));
            AddSupportedModel<VI.SourceModel.LogicalAnd>(e => new LogicalAndViewModel(e));
            AddSupportedModel<VI.SourceModel.LogicalOr>(e => new LogicalOrViewModel(e));
            AddSupportedModel<VI.SourceModel.LogicalExclusiveOr>(e => new LogicalExclusiveOrViewModel(e));
            // The left and right shift register models share ShiftRegisterViewModel, which
            // receives either model type through e. A change to that class therefore affects both
            // sides of the register pair.
            AddSupportedModel<VI.SourceModel.LeftShiftRegister>(e => new ShiftRegisterViewModel(e));
            AddSupportedModel<VI.SourceModel.RightShiftRegister>(e => new ShiftRegisterViewModel(e));
            // The flat sequence tunnel is paired here, apart from FlatSequence and
            // FlatSequenceDiagram further down. All three lines are needed for the whole flat
            // sequence to be covered.
            AddSupportedModel<VI.SourceModel.FlatSequenceTunnel>(e => new FlatSequenceTunnelViewModel(e));
            AddSupportedModel<VI.SourceModel.LoopTunnel>(e => new LoopTunnelViewModel(e));
            // LoopMax, LoopIteration and, further down, LoopCondition are separate model types,
            // each with its own view model class.
            AddSupportedModel<VI.SourceModel.LoopMax>(e => new LoopMaxViewModel(e));
            AddSupportedModel<VI.SourceModel.LoopIteration>(e => new LoopIterationViewModel(e));
            // Each array and matrix operation from here through InsertIntoArray has its own view
            // model class named after its model, so none of these lambdas are shared.
            AddSupportedModel<VI.SourceModel.ArrayIndex>(e => new ArrayIndexViewModel(e));
            AddSupportedModel<VI.SourceModel.DeleteFromArray>(e => new DeleteFromArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.ArraySubset>(e => new ArraySubsetViewModel(e));
            AddSupportedModel<VI.SourceModel.InitializeArray>(e => new InitializeArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.InterleaveArray>(e => new InterleaveArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.ReshapeArray>(e => new ReshapeArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.DecimateArray>(e => new DecimateArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.GetMatrixDiagonal>(e => new GetMatrixDiagonalViewModel(e));
            AddSupportedModel<VI.SourceModel.GetMatrixElements>(e => new GetMatrixElementsViewModel(e));
            AddSupportedModel<VI.SourceModel.SetMatrixDiagonal>(e => new SetMatrixDiagonalViewModel(e));
            AddSupportedModel<VI.SourceModel.SetMatrixElements>(e => new SetMatrixElementsViewModel(e));
            AddSupportedModel<VI.SourceModel.BuildMatrix>(e => new BuildMatrixViewModel(e));
            AddSupportedModel<VI.SourceModel.SetSubMatrix>(e => new SetSubMatrixViewModel(e));
            AddSupportedModel<VI.SourceModel.ReplaceArraySubset>(e => new ReplaceArraySubsetViewModel(e));
            AddSupportedModel<VI.SourceModel.InsertIntoArray>(e => new InsertIntoArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.FormatIntoString>(e => new FormatIntoStringViewModel(e));
            AddSupportedModel<VI.SourceModel.FormatIntoFile>(e => new FormatIntoFileViewModel(e));
            AddSupportedModel<VI.SourceModel.ConcatenateStrings>(e => new ConcatenateStringsViewModel(e));
            // ComparisonNode gets an editor class. WaveformBinaryComparisonOperation on the next
            // line maps to WaveformBinaryComparisonNodeViewModel, whose name swaps Operation for
            // Node.
            AddSupportedModel<VI.SourceModel.ComparisonNode>(e => new ComparisonNodeEditor(e));
            AddSupportedModel<VI.SourceModel.WaveformBinaryComparisonOperation>(e => new WaveformBinaryComparisonNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.InRangeAndCoerce>(e => new InRangeAndCoerceEditor(e));
            AddSupportedModel<VI.SourceModel.LoopCondition>(e => new LoopConditionViewModel(e));
            // TimedLoop and TimedLoopBuiltIn are separate models with separate classes, one an
            // editor and one a view model. The timed loop border nodes are then paired one by one
            // below.
            AddSupportedModel<VI.SourceModel.TimedLoop>(e => new TimedLoopEditor(e));
            AddSupportedModel<VI.SourceModel.TimedLoopBuiltIn>(e => new TimedLoopBuiltInViewModel(e));
            // Timing source border nodes have distinct left and right view model classes.
            // Execution system and timing error border nodes, by contrast, share one class across
            // both sides.
            AddSupportedModel<VI.SourceModel.LeftTimingSourceBorderNode>(e => new LeftTimingSourceBorderNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.RightTimingSourceBorderNode>(e => new RightTimingSourceBorderNodeViewModel(e));
            // Timing statistics is the one border node family in this group that is paired only
            // for its left model type.
            AddSupportedModel<VI.SourceModel.LeftTimingStatisticsBorderNode>(e => new TimingStatisticsBorderNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.LeftExecutionSystemBorderNode>(e => new ExecutionSystemBorderNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.RightExecutionSystemBorderNode>(e => new ExecutionSystemBorderNodeViewModel(e));
            // Both timing error border node models build TimingErrorBorderNodeViewModel, so that
            // class must handle the left and right model alike.
            AddSupportedModel<VI.SourceModel.LeftTimingErrorBorderNode>(e => new TimingErrorBorderNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.RightTimingErrorBorderNode>(e => new TimingErrorBorderNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.HostDspIntegrationNode>(e => new HostDspIntegrationNodeViewModel(e));
            // TimingOperation maps to TimingNodeViewModel, a class named differently from its
            // model.
            AddSupportedModel<VI.SourceModel.TimingOperation>(e => new TimingNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.ArrayToCluster>(e => new ArrayToClusterViewModel(e));
            AddSupportedModel<VI.SourceModel.ToFixedPoint>(e => new ToFixedPointViewModel(e));
            AddSupportedModel<VI.SourceModel.ToComplexFixedPoint>(e => new ToComplexFixedPointViewModel(e));
            AddSupportedModel<VI.SourceModel.ScanStringForTokens>(e => new ScanStringForTokensViewModel(e));
            AddSupportedModel<VI.SourceModel.SearchAndReplaceString>(e => new SearchAndReplaceStringViewModel(e));
            AddSupportedModel<VI.SourceModel.ScanFromString>(e => new ScanFromStringViewModel(e));
            AddSupportedModel<VI.SourceModel.ScanFromFile>(e => new ScanFromFileViewModel(e));
            AddSupportedModel<VI.SourceModel.BuildCluster>(e => new BuildClusterViewModel(e));
            AddSupportedModel<VI.SourceModel.BuildClusterArray>(e => new BuildClusterArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.BuildIndexAndBundleClusterArray>(e => new BuildIndexAndBundleClusterArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.BooleanArrayToNumber>(e => new BooleanArrayToNumberViewModel(e));
            AddSupportedModel<VI.SourceModel.BuildArray>(e => new BuildArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.CallParentMethod>(e => new CallParentMethodViewModel(e));
            AddSupportedModel<VI.SourceModel.CallChain>(e => new CallChainViewModel(e));
            AddSupportedModel<VI.SourceModel.MergeErrors>(e => new MergeErrorsViewModel(e));
            // Case and disable structures each need three lines: the structure's editor, its
            // diagram's view model and its tunnel's view model. The placeholder multi diagram
            // structure on the following lines pairs only a structure and a diagram, with no
            // tunnel.
            AddSupportedModel<VI.SourceModel.CaseStructure>(e => new CaseStructureEditor(e));
            AddSupportedModel<VI.SourceModel.CaseDiagram>(e => new CaseDiagramViewModel(e));
            AddSupportedModel<VI.SourceModel.CaseTunnel>(e => new CaseTunnelViewModel(e));
            AddSupportedModel<VI.SourceModel.DisableStructure>(e => new DisableStructureEditor(e));
            AddSupportedModel<VI.SourceModel.DisableDiagram>(e => new DisableDiagramViewModel(e));
            AddSupportedModel<VI.SourceModel.DisableTunnel>(e => new DisableTunnelViewModel(e));
            AddSupportedModel<VI.SourceModel.PlaceholderMultiDiagramStructure>(e => new PlaceholderMultiDiagramStructureEditor(e));
            AddSupportedModel<VI.SourceModel.PlaceholderDiagram>(e => new PlaceholderDiagramViewModel(e));
            // StaticControlReference maps to ControlReferenceNodeViewModel, a class named
            // differently from its model. The control create, delete and panel operations after it
            // keep names that match their models.
            AddSupportedModel<VI.SourceModel.StaticControlReference>(e => new ControlReferenceNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.CreateControlNode>(e => new CreateControlNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.DeleteControlNode>(e => new DeleteControlNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.InsertVIPanel>(e => new InsertVIPanelViewModel(e));
            AddSupportedModel<VI.SourceModel.RemoveVIPanel>(e => new RemoveVIPanelViewModel(e));
            AddSupportedModel<VI.SourceModel.ReinitializeToDefault>(e => new ReinitializeToDefaultViewModel(e));
            AddSupportedModel<VI.SourceModel.NativeMethodCall>(e => new NativeMethodCallViewModel(e));
            AddSupportedModel<VI.SourceModel.ScanValue>(e => new ScanValueViewModel(e));
            // FlatSequence and FlatSequenceDiagram are paired together here. The placeholder multi
            // frame structure then pairs its editor with PlaceholderFrame in the same structure
            // and child shape.
            AddSupportedModel<VI.SourceModel.FlatSequence>(e => new FlatSequenceEditor(e));
            AddSupportedModel<VI.SourceModel.FlatSequenceDiagram>(e => new FlatSequenceDiagramViewModel(e));
            AddSupportedModel<VI.SourceModel.PlaceholderMultiFrameStructure>(e => new PlaceholderMultiFrameStructureEditor(e));
            AddSupportedModel<VI.SourceModel.PlaceholderFrame>(e => new PlaceholderFrameViewModel(e));
            // The in place element structure's editor comes first, and its plain tunnel is paired
            // on the next line.
            AddSupportedModel<VI.SourceModel.InPlaceElementStructure>(e => new InPlaceElementStructureEditor(e));
            AddSupportedModel<VI.SourceModel.InPlaceTunnel>(e => new InPlaceTunnelViewModel(e));
            // Both UnbundleBundle outer tunnel models reuse InPlaceTunnelViewModel. They do not
            // use the UnbundleBundle poser view models paired a few lines below, so a change to
            // InPlaceTunnelViewModel reaches three model types.
            AddSupportedModel<VI.SourceModel.UnbundleBundleReadPoserOuterTunnel>(e => new InPlaceTunnelViewModel(e));
            AddSupportedModel<VI.SourceModel.UnbundleBundleWritePoserOuterTunnel>(e => new InPlaceTunnelViewModel(e));
            // Each poser kind (data value reference, array index replace, unbundle bundle) has
            // separate read and write models. Each of these models gets its own read or write view
            // model class.
            AddSupportedModel<VI.SourceModel.DataValueReferenceReadPoser>(e => new DataValueReferenceReadPoserViewModel(e));
            AddSupportedModel<VI.SourceModel.DataValueReferenceWritePoser>(e => new DataValueReferenceWritePoserViewModel(e));
            AddSupportedModel<VI.SourceModel.ArrayIndexReplaceReadPoser>(e => new ArrayIndexReplaceReadPoserViewModel(e));
            AddSupportedModel<VI.SourceModel.ArrayIndexReplaceWritePoser>(e => new ArrayIndexReplaceWritePoserViewModel(e));
            AddSupportedModel<VI.SourceModel.UnbundleBundleReadPoser>(e => new UnbundleBundleReadPoserViewModel(e));
            AddSupportedModel<VI.SourceModel.UnbundleBundleWritePoser>(e => new UnbundleBundleWritePoserViewModel(e));
            // The timestamp arithmetic and rounding models each have a view model class named
            // after them.
            AddSupportedModel<VI.SourceModel.TimestampAdd>(e => new TimestampAddViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampDecrement>(e => new TimestampDecrementViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampIncrement>(e => new TimestampIncrementViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampRoundToNearest>(e => new TimestampRoundToNearestViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampRoundTowardNegativeInfinity>(e => new TimestampRoundTowardNegativeInfinityViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampRoundTowardPositiveInfinity>(e => new TimestampRoundTowardPositiveInfinityViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampSubtract>(e => new TimestampSubtractViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampToDoublePrecisionFloat>(e => new TimestampToDoublePrecisionFloatViewModel(e));
            // The four timestamp to integer conversions map to classes whose names do not follow
            // the model's: Signed64 to TimestampToQuadInteger, Signed32 to TimestampToLongInteger,
            // Unsigned32 to TimestampToUnsignedLongInteger and Unsigned64 to
            // TimestampToUnsignedQuadInteger. The waveform conversions further down keep the
            // model's name in the class name.
            AddSupportedModel<VI.SourceModel.TimestampToSigned64BitInteger>(e => new TimestampToQuadIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampToSigned32BitInteger>(e => new TimestampToLongIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampToUnsigned32BitInteger>(e => new TimestampToUnsignedLongIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.TimestampToUnsigned64BitInteger>(e => new TimestampToUnsignedQuadIntegerViewModel(e));
            // MatchRegularExpression and MultiplyAccumulate sit between the timestamp and waveform
            // groups, each with a class named after its model.
            AddSupportedModel<VI.SourceModel.MatchRegularExpression>(e => new MatchRegularExpressionViewModel(e));
            AddSupportedModel<VI.SourceModel.MultiplyAccumulate>(e => new MultiplyAccumulateViewModel(e));
            // From here through WaveformComplexToRealAndImaginary, each waveform model has its own
            // view model class named after it. No lambda in this run is shared between models.
            AddSupportedModel<VI.SourceModel.WaveformAdd>(e => new WaveformAddViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformSubtract>(e => new WaveformSubtractViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformMultiply>(e => new WaveformMultiplyViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformDivide>(e => new WaveformDivideViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformArraySize>(e => new WaveformArraySizeViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformArrayMaxAndMin>(e => new WaveformArrayMaxAndMinViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformMaxAndMin>(e => new WaveformMaxAndMinViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformSquare>(e => new WaveformSquareViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIndexArray>(e => new WaveformIndexArrayViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformSquareRoot>(e => new WaveformSquareRootViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformAbsoluteValue>(e => new WaveformAbsoluteValueViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformAddArrayElements>(e => new WaveformAddArrayElementsViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformMultiplyArrayElements>(e => new WaveformMultiplyArrayElementsViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformNegate>(e => new WaveformNegateViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformDecrement>(e => new WaveformDecrementViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIncrement>(e => new WaveformIncrementViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformReciprocal>(e => new WaveformReciprocalViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformRoundToNearest>(e => new WaveformRoundToNearestViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformRoundTowardNegativeInfinity>(e => new WaveformRoundTowardNegativeInfinityViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformRoundTowardPositiveInfinity>(e => new WaveformRoundTowardPositiveInfinityViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformSign>(e => new WaveformSignViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformScaleByPowerOf2>(e => new WaveformScaleByPowerOf2ViewModel(e));
            // WaveformInRangeAndCoerce maps to a view model class. The plain InRangeAndCoerce
            // model paired earlier uses an editor class instead.
            AddSupportedModel<VI.SourceModel.WaveformInRangeAndCoerce>(e => new WaveformInRangeAndCoerceViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformArraySubset>(e => new WaveformArraySubsetViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformReplaceArraySubset>(e => new WaveformReplaceArraySubsetViewModel(e));
            // Each comparison against 0 is a distinct model type with a distinct view model class.
            // Adding another such comparison needs its own line here.
            AddSupportedModel<VI.SourceModel.WaveformIsEqualTo0>(e => new WaveformIsEqualTo0ViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIsGreaterOrEqualTo0>(e => new WaveformIsGreaterOrEqualTo0ViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIsGreaterThan0>(e => new WaveformIsGreaterThan0ViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIsLessOrEqualTo0>(e => new WaveformIsLessOrEqualTo0ViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIsLessThan0>(e => new WaveformIsLessThan0ViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformIsNotEqualTo0>(e => new WaveformIsNotEqualTo0ViewModel(e));
            // The signed and unsigned 8, 16, 32 and 64 bit waveform conversions appear in that
            // order, each paired with a class whose name repeats the model's.
            AddSupportedModel<VI.SourceModel.WaveformToSigned8BitInteger>(e => new WaveformToSigned8BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToSigned16BitInteger>(e => new WaveformToSigned16BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToSigned32BitInteger>(e => new WaveformToSigned32BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToSigned64BitInteger>(e => new WaveformToSigned64BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToUnsigned8BitInteger>(e => new WaveformToUnsigned8BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToUnsigned16BitInteger>(e => new WaveformToUnsigned16BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToUnsigned32BitInteger>(e => new WaveformToUnsigned32BitIntegerViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToUnsigned64BitInteger>(e => new WaveformToUnsigned64BitIntegerViewModel(e));
            // The floating point and complex waveform conversions follow the same pattern of one
            // class per model.
            AddSupportedModel<VI.SourceModel.WaveformToSinglePrecisionFloat>(e => new WaveformToSinglePrecisionFloatViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToDoublePrecisionFloat>(e => new WaveformToDoublePrecisionFloatViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToSinglePrecisionComplex>(e => new WaveformToSinglePrecisionComplexViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformToDoublePrecisionComplex>(e => new WaveformToDoublePrecisionComplexViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformComplexToPolar>(e => new WaveformComplexToPolarViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformComplexConjugate>(e => new WaveformComplexConjugateViewModel(e));
            AddSupportedModel<VI.SourceModel.WaveformComplexToRealAndImaginary>(e => new WaveformComplexToRealAndImaginaryViewModel(e));
            // Probe and breakpoint models are paired here with their own view model classes,
            // alongside the diagram nodes.
            AddSupportedModel<VI.SourceModel.VIProbe>(e => new VIProbeViewModel(e));
            AddSupportedModel<VI.SourceModel.VIBreakpoint>(e => new VIBreakpointViewModel(e));
            // Creating and destroying user events use two separate models and two separate
            // classes.
            AddSupportedModel<VI.SourceModel.CreateUserEvent>(e => new CreateUserEventViewModel(e));
            AddSupportedModel<VI.SourceModel.DestroyUserEvent>(e => new DestroyUserEventViewModel(e));
            // EventStructure maps to EventStructureViewModel, not to an editor class as the other
            // structures in this method do. Its diagram, source and parameter terminals and tunnel
            // are paired on the surrounding lines.
            AddSupportedModel<VI.SourceModel.EventDiagram>(e => new EventDiagramViewModel(e));
            AddSupportedModel<VI.SourceModel.EventSourceTerminal>(e => new EventSourceTerminalViewModel(e));
            AddSupportedModel<VI.SourceModel.EventParameterTerminal>(e => new EventParameterTerminalViewModel(e));
            AddSupportedModel<VI.SourceModel.EventStructure>(e => new EventStructureViewModel(e));
            AddSupportedModel<VI.SourceModel.EventTunnel>(e => new EventTunnelViewModel(e));
            // DynamicEventRegistration maps to EventStructureBorderNodeViewModel, a class named
            // differently from its model.
            AddSupportedModel<VI.SourceModel.DynamicEventRegistration>(e => new EventStructureBorderNodeViewModel(e));
            // EventDataNode and EventFilterNode share EventPropertyNodeViewModel, so that class
            // must handle either model type arriving as e.
            AddSupportedModel<VI.SourceModel.EventDataNode>(e => new EventPropertyNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.EventFilterNode>(e => new EventPropertyNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.EventTimeoutNode>(e => new EventTimeoutNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.FlushEventQueue>(e => new FlushEventQueueViewModel(e));
            AddSupportedModel<VI.SourceModel.GenerateUserEvent>(e => new GenerateUserEventViewModel(e));
            // RegisterForEvents and UnregisterForEvents map to classes that add Node to the
            // model's name.
            AddSupportedModel<VI.SourceModel.RegisterForEvents>(e => new RegisterForEventsNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.UnregisterForEvents>(e => new UnregisterForEventsNodeViewModel(e));
            // Call by reference and the static, open and this VI reference models each get their
            // own class. They are interleaved with the event callback models.
            AddSupportedModel<VI.SourceModel.CallByReference>(e => new CallByReferenceViewModel(e));
            AddSupportedModel<VI.SourceModel.StaticVIReference>(e => new StaticVIReferenceViewModel(e));
            AddSupportedModel<VI.SourceModel.RegisterEventCallback>(e => new RegisterEventCallbackNodeViewModel(e));
            AddSupportedModel<VI.SourceModel.RegisterEventSelectionTerminal>(e => new RegisterEventSelectionTerminalViewModel(e));
            // RegisterEventCallbackNodeTerminal maps to RegisterEventCallbackTerminalViewModel,
            // whose name drops the Node part of the model's name.
            AddSupportedModel<VI.SourceModel.RegisterEventCallbackNodeTerminal>(e => new RegisterEventCallbackTerminalViewModel(e));
            AddSupportedModel<VI.SourceModel.OpenVIReference>(e => new OpenVIReferenceViewModel(e));
            AddSupportedModel<VI.SourceModel.ThisVIReference>(e => new ThisVIReferenceViewModel(e));
            // SetBusy and UnsetBusy are separate models with separate classes. The tree item open
            // and close pairs sit between them.
            AddSupportedModel<VI.SourceModel.SetBusy>(e => new SetBusyViewModel(e));
            AddSupportedModel<VI.SourceModel.OpenTreeItem>(e => new OpenTreeItemViewModel(e));
            AddSupportedModel<VI.SourceModel.CloseTreeItem>(e => new CloseTreeItemViewModel(e));
            AddSupportedModel<VI.SourceModel.UnsetBusy>(e => new UnsetBusyViewModel(e));
            AddSupportedModel<VI.SourceModel.OpenComponentReference>(e => new OpenComponentReferenceViewModel(e));
            // DownloadGraphImage is the last pairing in this method. Any model type without a line
            // here gets no view model from this override.
            AddSupportedModel<VI.SourceModel.DownloadGraphImage>(e => new DownloadGraphImageViewModel(e));
        }
    }
}
