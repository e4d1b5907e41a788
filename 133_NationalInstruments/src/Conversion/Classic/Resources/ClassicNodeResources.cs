using System.Globalization;
using System.Resources;

namespace NationalInstruments.Conversion.Classic.Resources
{
    /// <summary>
    /// Written new: the converter's names of classic nodes, controls and their settings, used in conversion messages
    /// (ClassicNodeResources.resx beside it), with the strings the files read; the texts are written from their names.
    /// </summary>
    public static class ClassicNodeResources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources", typeof(ClassicNodeResources).Assembly));

        internal static CultureInfo Culture { get; set; }

        public static string AboveNormalPriority => ResourceManager.GetString(nameof(AboveNormalPriority), Culture);

        public static string ActiveX => ResourceManager.GetString(nameof(ActiveX), Culture);

        public static string AdaptToTypeInterfaceToData => ResourceManager.GetString(nameof(AdaptToTypeInterfaceToData), Culture);

        public static string AllowDragging => ResourceManager.GetString(nameof(AllowDragging), Culture);

        public static string AllowDropping => ResourceManager.GetString(nameof(AllowDropping), Culture);

        public static string AntiAlias => ResourceManager.GetString(nameof(AntiAlias), Culture);

        public static string AppendTrueOrFalseStringPrimitive => ResourceManager.GetString(nameof(AppendTrueOrFalseStringPrimitive), Culture);

        public static string Array => ResourceManager.GetString(nameof(Array), Culture);

        public static string ArrayOfWaveforms => ResourceManager.GetString(nameof(ArrayOfWaveforms), Culture);

        public static string ArrayToClusterPrimitive => ResourceManager.GetString(nameof(ArrayToClusterPrimitive), Culture);

        public static string AssertStructuralTypeMatch => ResourceManager.GetString(nameof(AssertStructuralTypeMatch), Culture);

        public static string AssertStructuralTypeMismatch => ResourceManager.GetString(nameof(AssertStructuralTypeMismatch), Culture);

        public static string AutoScale => ResourceManager.GetString(nameof(AutoScale), Culture);

        public static string AutomationOpenPrimitive => ResourceManager.GetString(nameof(AutomationOpenPrimitive), Culture);

        public static string BackgroundPriority => ResourceManager.GetString(nameof(BackgroundPriority), Culture);

        public static string BlockDiagramConstant => ResourceManager.GetString(nameof(BlockDiagramConstant), Culture);

        public static string BoolArrayToNumberPrimitive => ResourceManager.GetString(nameof(BoolArrayToNumberPrimitive), Culture);

        public static string BuildClusterArrayPrimitive => ResourceManager.GetString(nameof(BuildClusterArrayPrimitive), Culture);

        public static string BundleNode => ResourceManager.GetString(nameof(BundleNode), Culture);

        public static string ButtonText => ResourceManager.GetString(nameof(ButtonText), Culture);

        public static string CNode => ResourceManager.GetString(nameof(CNode), Culture);

        public static string CallByReference => ResourceManager.GetString(nameof(CallByReference), Culture);

        public static string CaseStructure => ResourceManager.GetString(nameof(CaseStructure), Culture);

        public static string ChunkSize => ResourceManager.GetString(nameof(ChunkSize), Culture);

        public static string Class => ResourceManager.GetString(nameof(Class), Culture);

        public static string Cluster => ResourceManager.GetString(nameof(Cluster), Culture);

        public static string ComboBox => ResourceManager.GetString(nameof(ComboBox), Culture);

        public static string ComplexDouble => ResourceManager.GetString(nameof(ComplexDouble), Culture);

        public static string ControlReferenceConstant => ResourceManager.GetString(nameof(ControlReferenceConstant), Culture);

        public static string ConvertFromDynamicData => ResourceManager.GetString(nameof(ConvertFromDynamicData), Culture);

        public static string ConvertToDynamicData => ResourceManager.GetString(nameof(ConvertToDynamicData), Culture);

        public static string CustomControl => ResourceManager.GetString(nameof(CustomControl), Culture);

        public static string Decrement => ResourceManager.GetString(nameof(Decrement), Culture);

        public static string DigitalData => ResourceManager.GetString(nameof(DigitalData), Culture);

        public static string DigitalGraph => ResourceManager.GetString(nameof(DigitalGraph), Culture);

        public static string DisableInterpolateColor => ResourceManager.GetString(nameof(DisableInterpolateColor), Culture);

        public static string DisplayMode => ResourceManager.GetString(nameof(DisplayMode), Culture);

        public static string Double => ResourceManager.GetString(nameof(Double), Culture);

        public static string DrawGlyphs => ResourceManager.GetString(nameof(DrawGlyphs), Culture);

        public static string EventTypeAnnotationPopupSelected => ResourceManager.GetString(nameof(EventTypeAnnotationPopupSelected), Culture);

        public static string EventTypeAppActivation => ResourceManager.GetString(nameof(EventTypeAppActivation), Culture);

        public static string EventTypeAppClose => ResourceManager.GetString(nameof(EventTypeAppClose), Culture);

        public static string EventTypeBDSelectionChange => ResourceManager.GetString(nameof(EventTypeBDSelectionChange), Culture);

        public static string EventTypeBookmarkInfoChange => ResourceManager.GetString(nameof(EventTypeBookmarkInfoChange), Culture);

        public static string EventTypeContextHelpUpdated => ResourceManager.GetString(nameof(EventTypeContextHelpUpdated), Culture);

        public static string EventTypeCursorPopupSelected => ResourceManager.GetString(nameof(EventTypeCursorPopupSelected), Culture);

        public static string EventTypeDataChange => ResourceManager.GetString(nameof(EventTypeDataChange), Culture);

        public static string EventTypeDirectionChange => ResourceManager.GetString(nameof(EventTypeDirectionChange), Culture);

        public static string EventTypeDisplayStateChange => ResourceManager.GetString(nameof(EventTypeDisplayStateChange), Culture);

        public static string EventTypeDragEnded => ResourceManager.GetString(nameof(EventTypeDragEnded), Culture);

        public static string EventTypeDragEnter => ResourceManager.GetString(nameof(EventTypeDragEnter), Culture);

        public static string EventTypeDragLeave => ResourceManager.GetString(nameof(EventTypeDragLeave), Culture);

        public static string EventTypeDragOver => ResourceManager.GetString(nameof(EventTypeDragOver), Culture);

        public static string EventTypeDragSourceUpdate => ResourceManager.GetString(nameof(EventTypeDragSourceUpdate), Culture);

        public static string EventTypeDragStarting => ResourceManager.GetString(nameof(EventTypeDragStarting), Culture);

        public static string EventTypeDrop => ResourceManager.GetString(nameof(EventTypeDrop), Culture);

        public static string EventTypeEditCell => ResourceManager.GetString(nameof(EventTypeEditCell), Culture);

        public static string EventTypeExecStateChange => ResourceManager.GetString(nameof(EventTypeExecStateChange), Culture);

        public static string EventTypeGraphAutoScaleRangeChg => ResourceManager.GetString(nameof(EventTypeGraphAutoScaleRangeChg), Culture);

        public static string EventTypeGraphCursGrab => ResourceManager.GetString(nameof(EventTypeGraphCursGrab), Culture);

        public static string EventTypeGraphCursMove => ResourceManager.GetString(nameof(EventTypeGraphCursMove), Culture);

        public static string EventTypeGraphCursRelease => ResourceManager.GetString(nameof(EventTypeGraphCursRelease), Culture);

        public static string EventTypeGraphPlotAttrChg => ResourceManager.GetString(nameof(EventTypeGraphPlotAttrChg), Culture);

        public static string EventTypeGraphScaleRangeChg => ResourceManager.GetString(nameof(EventTypeGraphScaleRangeChg), Culture);

        public static string EventTypeKeyDown => ResourceManager.GetString(nameof(EventTypeKeyDown), Culture);

        public static string EventTypeKeyRepeat => ResourceManager.GetString(nameof(EventTypeKeyRepeat), Culture);

        public static string EventTypeKeyUp => ResourceManager.GetString(nameof(EventTypeKeyUp), Culture);

        public static string EventTypeListBoxDblClk => ResourceManager.GetString(nameof(EventTypeListBoxDblClk), Culture);

        public static string EventTypeMenuActivation => ResourceManager.GetString(nameof(EventTypeMenuActivation), Culture);

        public static string EventTypeMenuSelectedApp => ResourceManager.GetString(nameof(EventTypeMenuSelectedApp), Culture);

        public static string EventTypeMenuSelectedUser => ResourceManager.GetString(nameof(EventTypeMenuSelectedUser), Culture);

        public static string EventTypeMouseDown => ResourceManager.GetString(nameof(EventTypeMouseDown), Culture);

        public static string EventTypeMouseLeave => ResourceManager.GetString(nameof(EventTypeMouseLeave), Culture);

        public static string EventTypeMouseMove => ResourceManager.GetString(nameof(EventTypeMouseMove), Culture);

        public static string EventTypeMouseUp => ResourceManager.GetString(nameof(EventTypeMouseUp), Culture);

        public static string EventTypeMouseWheel => ResourceManager.GetString(nameof(EventTypeMouseWheel), Culture);

        public static string EventTypeNISecUserChange => ResourceManager.GetString(nameof(EventTypeNISecUserChange), Culture);

        public static string EventTypePaneSize => ResourceManager.GetString(nameof(EventTypePaneSize), Culture);

        public static string EventTypePanelClose => ResourceManager.GetString(nameof(EventTypePanelClose), Culture);

        public static string EventTypePanelResize => ResourceManager.GetString(nameof(EventTypePanelResize), Culture);

        public static string EventTypePopupActivation => ResourceManager.GetString(nameof(EventTypePopupActivation), Culture);

        public static string EventTypePopupSelectedApp => ResourceManager.GetString(nameof(EventTypePopupSelectedApp), Culture);

        public static string EventTypePopupSelectedUser => ResourceManager.GetString(nameof(EventTypePopupSelectedUser), Culture);

        public static string EventTypeSelectionChange => ResourceManager.GetString(nameof(EventTypeSelectionChange), Culture);

        public static string EventTypeShortcutMenuDismissed => ResourceManager.GetString(nameof(EventTypeShortcutMenuDismissed), Culture);

        public static string EventTypeTimeout => ResourceManager.GetString(nameof(EventTypeTimeout), Culture);

        public static string EventTypeTreeDblClick => ResourceManager.GetString(nameof(EventTypeTreeDblClick), Culture);

        public static string EventTypeTreeDrag => ResourceManager.GetString(nameof(EventTypeTreeDrag), Culture);

        public static string EventTypeTreeDrop => ResourceManager.GetString(nameof(EventTypeTreeDrop), Culture);

        public static string EventTypeTreeItemClose => ResourceManager.GetString(nameof(EventTypeTreeItemClose), Culture);

        public static string EventTypeTreeItemOpen => ResourceManager.GetString(nameof(EventTypeTreeItemOpen), Culture);

        public static string EventTypeUserEvent => ResourceManager.GetString(nameof(EventTypeUserEvent), Culture);

        public static string EventTypeVIScroll => ResourceManager.GetString(nameof(EventTypeVIScroll), Culture);

        public static string EventTypeValueChange => ResourceManager.GetString(nameof(EventTypeValueChange), Culture);

        public static string ExistingFiles => ResourceManager.GetString(nameof(ExistingFiles), Culture);

        public static string ExistingFilesOrFolders => ResourceManager.GetString(nameof(ExistingFilesOrFolders), Culture);

        public static string ExpressionNode => ResourceManager.GetString(nameof(ExpressionNode), Culture);

        public static string ExternalFunction => ResourceManager.GetString(nameof(ExternalFunction), Culture);

        public static string FeedbackNode => ResourceManager.GetString(nameof(FeedbackNode), Culture);

        public static string FixedPointWithOverflow => ResourceManager.GetString(nameof(FixedPointWithOverflow), Culture);

        public static string FormatValuePrimitive => ResourceManager.GetString(nameof(FormatValuePrimitive), Culture);

        public static string FormulaNode => ResourceManager.GetString(nameof(FormulaNode), Culture);

        public static string GetSubMatrix => ResourceManager.GetString(nameof(GetSubMatrix), Culture);

        public static string GetTypeAndCreatorPrimitive => ResourceManager.GetString(nameof(GetTypeAndCreatorPrimitive), Culture);

        public static string Global => ResourceManager.GetString(nameof(Global), Culture);

        public static string Hidden => ResourceManager.GetString(nameof(Hidden), Culture);

        public static string HighPriority => ResourceManager.GetString(nameof(HighPriority), Culture);

        public static string I32Signed => ResourceManager.GetString(nameof(I32Signed), Culture);

        public static string I64Cluster => ResourceManager.GetString(nameof(I64Cluster), Culture);

        public static string I8Cluster => ResourceManager.GetString(nameof(I8Cluster), Culture);

        public static string Increment => ResourceManager.GetString(nameof(Increment), Culture);

        public static string IndexAndBuildClusterArrayPrimitive => ResourceManager.GetString(nameof(IndexAndBuildClusterArrayPrimitive), Culture);

        public static string IndexStringArrayPrimitive => ResourceManager.GetString(nameof(IndexStringArrayPrimitive), Culture);

        public static string IntensityChart => ResourceManager.GetString(nameof(IntensityChart), Culture);

        public static string Interface => ResourceManager.GetString(nameof(Interface), Culture);

        public static string InterpolationMode => ResourceManager.GetString(nameof(InterpolationMode), Culture);

        public static string InvokeNode => ResourceManager.GetString(nameof(InvokeNode), Culture);

        public static string JoinNumbers => ResourceManager.GetString(nameof(JoinNumbers), Culture);

        public static string LatchUntilReleased => ResourceManager.GetString(nameof(LatchUntilReleased), Culture);

        public static string LatchWhenPressed => ResourceManager.GetString(nameof(LatchWhenPressed), Culture);

        public static string LatchWhenReleased => ResourceManager.GetString(nameof(LatchWhenReleased), Culture);

        public static string LimitToSingleLine => ResourceManager.GetString(nameof(LimitToSingleLine), Culture);

        public static string LineStyle => ResourceManager.GetString(nameof(LineStyle), Culture);

        public static string ListBox => ResourceManager.GetString(nameof(ListBox), Culture);

        public static string LocalVariable => ResourceManager.GetString(nameof(LocalVariable), Culture);

        public static string LockTextInCenter => ResourceManager.GetString(nameof(LockTextInCenter), Culture);

        public static string LockedText => ResourceManager.GetString(nameof(LockedText), Culture);

        public static string Logarithmic => ResourceManager.GetString(nameof(Logarithmic), Culture);

        public static string LookupChannelProbe => ResourceManager.GetString(nameof(LookupChannelProbe), Culture);

        public static string LooseFit => ResourceManager.GetString(nameof(LooseFit), Culture);

        public static string MajorGridColor => ResourceManager.GetString(nameof(MajorGridColor), Culture);

        public static string MajorGridVisibility => ResourceManager.GetString(nameof(MajorGridVisibility), Culture);

        public static string MajorTickColor => ResourceManager.GetString(nameof(MajorTickColor), Culture);

        public static string MarkerTextColor => ResourceManager.GetString(nameof(MarkerTextColor), Culture);

        public static string MatchKeyboardCaseInsensitive => ResourceManager.GetString(nameof(MatchKeyboardCaseInsensitive), Culture);

        public static string MatchKeyboardCaseSensitive => ResourceManager.GetString(nameof(MatchKeyboardCaseSensitive), Culture);

        public static string MatchTrueOrFalseStringPrimitive => ResourceManager.GetString(nameof(MatchTrueOrFalseStringPrimitive), Culture);

        public static string MaxAndMin => ResourceManager.GetString(nameof(MaxAndMin), Culture);

        public static string MechanicalAction => ResourceManager.GetString(nameof(MechanicalAction), Culture);

        public static string MinorGridVisibility => ResourceManager.GetString(nameof(MinorGridVisibility), Culture);

        public static string MinorTickColor => ResourceManager.GetString(nameof(MinorTickColor), Culture);

        public static string MultiLineInput => ResourceManager.GetString(nameof(MultiLineInput), Culture);

        public static string MultipleStrings => ResourceManager.GetString(nameof(MultipleStrings), Culture);

        public static string Multiplier => ResourceManager.GetString(nameof(Multiplier), Culture);

        public static string NewFiles => ResourceManager.GetString(nameof(NewFiles), Culture);

        public static string NewOrExistingFiles => ResourceManager.GetString(nameof(NewOrExistingFiles), Culture);

        public static string NewOrExistingFilesOrFolders => ResourceManager.GetString(nameof(NewOrExistingFilesOrFolders), Culture);

        public static string NoHorizontalLines => ResourceManager.GetString(nameof(NoHorizontalLines), Culture);

        public static string NoVerticalLines => ResourceManager.GetString(nameof(NoVerticalLines), Culture);

        public static string Numeric => ResourceManager.GetString(nameof(Numeric), Culture);

        public static string NumericTextBox => ResourceManager.GetString(nameof(NumericTextBox), Culture);

        public static string OffColor => ResourceManager.GetString(nameof(OffColor), Culture);

        public static string Offset => ResourceManager.GetString(nameof(Offset), Culture);

        public static string OnColor => ResourceManager.GetString(nameof(OnColor), Culture);

        public static string ParallelInstances => ResourceManager.GetString(nameof(ParallelInstances), Culture);

        public static string Parameter => ResourceManager.GetString(nameof(Parameter), Culture);

        public static string PathConstant => ResourceManager.GetString(nameof(PathConstant), Culture);

        public static string PathTerminal => ResourceManager.GetString(nameof(PathTerminal), Culture);

        public static string PlaceholderStructure => ResourceManager.GetString(nameof(PlaceholderStructure), Culture);

        public static string PlotColor => ResourceManager.GetString(nameof(PlotColor), Culture);

        public static string PointColor => ResourceManager.GetString(nameof(PointColor), Culture);

        public static string ProgressBar => ResourceManager.GetString(nameof(ProgressBar), Culture);

        public static string Prompt => ResourceManager.GetString(nameof(Prompt), Culture);

        public static string Range => ResourceManager.GetString(nameof(Range), Culture);

        public static string ReadFromBinaryFile => ResourceManager.GetString(nameof(ReadFromBinaryFile), Culture);

        public static string ReadFromMeasurementFile => ResourceManager.GetString(nameof(ReadFromMeasurementFile), Culture);

        public static string SaveAs => ResourceManager.GetString(nameof(SaveAs), Culture);

        public static string ScaleByPowerOf2 => ResourceManager.GetString(nameof(ScaleByPowerOf2), Culture);

        public static string ScaleStyle => ResourceManager.GetString(nameof(ScaleStyle), Culture);

        public static string SelectLLBFiles => ResourceManager.GetString(nameof(SelectLLBFiles), Culture);

        public static string SelectPrimitive => ResourceManager.GetString(nameof(SelectPrimitive), Culture);

        public static string ShowBooleanText => ResourceManager.GetString(nameof(ShowBooleanText), Culture);

        public static string ShowBrowseButton => ResourceManager.GetString(nameof(ShowBrowseButton), Culture);

        public static string ShowDigitalDisplay => ResourceManager.GetString(nameof(ShowDigitalDisplay), Culture);

        public static string ShowScaleLabel => ResourceManager.GetString(nameof(ShowScaleLabel), Culture);

        public static string ShowVerticalScrollBar => ResourceManager.GetString(nameof(ShowVerticalScrollBar), Culture);

        public static string SizeToText => ResourceManager.GetString(nameof(SizeToText), Culture);

        public static string SplitNumbers => ResourceManager.GetString(nameof(SplitNumbers), Culture);

        public static string StackPlots => ResourceManager.GetString(nameof(StackPlots), Culture);

        public static string StartAsynchronousCall => ResourceManager.GetString(nameof(StartAsynchronousCall), Culture);

        public static string StartPath => ResourceManager.GetString(nameof(StartPath), Culture);

        public static string String => ResourceManager.GetString(nameof(String), Culture);

        public static string StructureTunnel => ResourceManager.GetString(nameof(StructureTunnel), Culture);

        public static string SubroutinePriority => ResourceManager.GetString(nameof(SubroutinePriority), Culture);

        public static string SwapBytes => ResourceManager.GetString(nameof(SwapBytes), Culture);

        public static string SwapWords => ResourceManager.GetString(nameof(SwapWords), Culture);

        public static string SwitchUntilReleased => ResourceManager.GetString(nameof(SwitchUntilReleased), Culture);

        public static string SwitchWhenPressed => ResourceManager.GetString(nameof(SwitchWhenPressed), Culture);

        public static string SwitchWhenReleased => ResourceManager.GetString(nameof(SwitchWhenReleased), Culture);

        public static string Table => ResourceManager.GetString(nameof(Table), Culture);

        public static string TextColor => ResourceManager.GetString(nameof(TextColor), Culture);

        public static string TimeCriticalPriority => ResourceManager.GetString(nameof(TimeCriticalPriority), Culture);

        public static string Timestamp => ResourceManager.GetString(nameof(Timestamp), Culture);

        public static string UnbundleNode => ResourceManager.GetString(nameof(UnbundleNode), Culture);

        public static string Unknown => ResourceManager.GetString(nameof(Unknown), Culture);

        public static string UnknownSubVI => ResourceManager.GetString(nameof(UnknownSubVI), Culture);

        public static string UnknownType => ResourceManager.GetString(nameof(UnknownType), Culture);

        public static string UpdateMode => ResourceManager.GetString(nameof(UpdateMode), Culture);

        public static string Value => ResourceManager.GetString(nameof(Value), Culture);

        public static string ViewAsIcon => ResourceManager.GetString(nameof(ViewAsIcon), Culture);

        public static string WaitOnAsynchronousCall => ResourceManager.GetString(nameof(WaitOnAsynchronousCall), Culture);

        public static string Waveform => ResourceManager.GetString(nameof(Waveform), Culture);

        public static string WriteToBinaryFile => ResourceManager.GetString(nameof(WriteToBinaryFile), Culture);

        public static string WriteToMeasurementFile => ResourceManager.GetString(nameof(WriteToMeasurementFile), Culture);
    }
}
