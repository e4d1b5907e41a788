namespace NationalInstruments.Controls.LabVIEW.Design.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AnnotationRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("AnnotationRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ArrayRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("ArrayRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ArrayViewerConfigureRibbonGroup_DisplayName {
            get {
                return ResourceManager.GetString("ArrayViewerConfigureRibbonGroup_DisplayName", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_BorderCommand {
            get {
                return ResourceManager.GetString("BooleanCommands_BorderCommand", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_CheckBoxCheckMarkBrushCommandName {
            get {
                return ResourceManager.GetString("BooleanCommands_CheckBoxCheckMarkBrushCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_CheckBoxFalseBackgroundCommandName {
            get {
                return ResourceManager.GetString("BooleanCommands_CheckBoxFalseBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_CheckBoxTrueBackgroundCommandName {
            get {
                return ResourceManager.GetString("BooleanCommands_CheckBoxTrueBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_FalseBackgroundCommand {
            get {
                return ResourceManager.GetString("BooleanCommands_FalseBackgroundCommand", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_TrueBackgroundCommand {
            get {
                return ResourceManager.GetString("BooleanCommands_TrueBackgroundCommand", resourceCulture);
            }
        }
        
        internal static string BooleanCommands_ValuesSubgroupCommandName {
            get {
                return ResourceManager.GetString("BooleanCommands_ValuesSubgroupCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanControlButtonContent_Stop {
            get {
                return ResourceManager.GetString("BooleanControlButtonContent_Stop", resourceCulture);
            }
        }
        
        internal static string BooleanControlCommands_BorderGroupCommand {
            get {
                return ResourceManager.GetString("BooleanControlCommands_BorderGroupCommand", resourceCulture);
            }
        }
        
        internal static string BooleanControlCommands_FalseGroupName {
            get {
                return ResourceManager.GetString("BooleanControlCommands_FalseGroupName", resourceCulture);
            }
        }
        
        internal static string BooleanControlCommands_FillTextLabel {
            get {
                return ResourceManager.GetString("BooleanControlCommands_FillTextLabel", resourceCulture);
            }
        }
        
        internal static string BooleanControlCommands_ForegroundTextLabel {
            get {
                return ResourceManager.GetString("BooleanControlCommands_ForegroundTextLabel", resourceCulture);
            }
        }
        
        internal static string BooleanControlCommands_TrueGroupName {
            get {
                return ResourceManager.GetString("BooleanControlCommands_TrueGroupName", resourceCulture);
            }
        }
        
        internal static string BooleanControlFalseContent_Off {
            get {
                return ResourceManager.GetString("BooleanControlFalseContent_Off", resourceCulture);
            }
        }
        
        internal static string BooleanControlTrueContent_On {
            get {
                return ResourceManager.GetString("BooleanControlTrueContent_On", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_FalseImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_FalseImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalFalseContentImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalFalseContentImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalFalseThumbImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalFalseThumbImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalFalseTrackImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalFalseTrackImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalTrueContentImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalTrueContentImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalTrueThumbImageNamE {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalTrueThumbImageNamE", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_HorizontalTrueTrackImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_HorizontalTrueTrackImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_IndeterminateImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_IndeterminateImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_ThumbBackgroundImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_ThumbBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_TrackBackgroundImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_TrackBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_TrueImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_TrueImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalFalseContentImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalFalseContentImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalFalseThumbImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalFalseThumbImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalFalseTrackImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalFalseTrackImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalTrueContentImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalTrueContentImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalTrueThumbImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalTrueThumbImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRenderProperties_VerticalTrueTrackImageName {
            get {
                return ResourceManager.GetString("BooleanRenderProperties_VerticalTrueTrackImageName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ArrowDirectionCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ArrowDirectionCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ArrowDirectionDownCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ArrowDirectionDownCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ArrowDirectionLeftCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ArrowDirectionLeftCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ArrowDirectionRightCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ArrowDirectionRightCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ArrowDirectionUpCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ArrowDirectionUpCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ButtonShapeArrowCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ButtonShapeArrowCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ButtonShapeCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ButtonShapeCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ButtonShapeRoundCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ButtonShapeRoundCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ButtonShapeSquareCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ButtonShapeSquareCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ChangeContentGlyphDialogFileFilter {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ChangeContentGlyphDialogFileFilter", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ChangeContentGlyphDialogTitle {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ChangeContentGlyphDialogTitle", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ContentCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ContentCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ContentGlyphCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ContentGlyphCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ContentVisibilityCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ContentVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_DefaultValueCommandInstanceName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_DefaultValueCommandInstanceName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_FalseContentCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_FalseContentCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_FalseContentVisibilityCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_FalseContentVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_FalseImageContentCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_FalseImageContentCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_FalseValueName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_FalseValueName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_ImageVisibilityCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_ImageVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_LEDShapeCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_LEDShapeCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_LEDShapeRoundCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_LEDShapeRoundCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_LEDShapeSquareCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_LEDShapeSquareCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionLatchWhenPressedCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionLatchWhenPressedCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionLatchWhenReleasedCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionLatchWhenReleasedCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionSwitchUntilReleasedCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionSwitchUntilReleasedCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionSwitchWhenPressedCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionSwitchWhenPressedCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_MechanicalActionSwitchWhenReleasedCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_MechanicalActionSwitchWhenReleasedCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SetDefaultValueFalseCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SetDefaultValueFalseCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SetDefaultValueTrueCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SetDefaultValueTrueCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SvgFilesFilter {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SvgFilesFilter", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SwitchOrientationCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SwitchOrientationCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SwitchOrientationHorizontalCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SwitchOrientationHorizontalCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_SwitchOrientationVerticalCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_SwitchOrientationVerticalCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_TrueContentCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_TrueContentCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_TrueContentVisibilityCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_TrueContentVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_TrueImageContentCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_TrueImageContentCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommands_TrueValueName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommands_TrueValueName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonCommandsSwitchShapeCommandName {
            get {
                return ResourceManager.GetString("BooleanRibbonCommandsSwitchShapeCommandName", resourceCulture);
            }
        }
        
        internal static string BooleanRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("BooleanRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ButtonClickDiagramEvent_ButtonClickEventName {
            get {
                return ResourceManager.GetString("ButtonClickDiagramEvent_ButtonClickEventName", resourceCulture);
            }
        }
        
        internal static string ByteCommands_FourBytes {
            get {
                return ResourceManager.GetString("ByteCommands_FourBytes", resourceCulture);
            }
        }
        
        internal static string ByteCommands_GroupSizeCommandName {
            get {
                return ResourceManager.GetString("ByteCommands_GroupSizeCommandName", resourceCulture);
            }
        }
        
        internal static string ByteCommands_Insert {
            get {
                return ResourceManager.GetString("ByteCommands_Insert", resourceCulture);
            }
        }
        
        internal static string ByteCommands_OneByte {
            get {
                return ResourceManager.GetString("ByteCommands_OneByte", resourceCulture);
            }
        }
        
        internal static string ByteCommands_Overwrite {
            get {
                return ResourceManager.GetString("ByteCommands_Overwrite", resourceCulture);
            }
        }
        
        internal static string ByteCommands_TextEditModeCommandName {
            get {
                return ResourceManager.GetString("ByteCommands_TextEditModeCommandName", resourceCulture);
            }
        }
        
        internal static string ByteCommands_TwoBytes {
            get {
                return ResourceManager.GetString("ByteCommands_TwoBytes", resourceCulture);
            }
        }
        
        internal static string CartesianGraphViewModel_DefaultGraphControlName {
            get {
                return ResourceManager.GetString("CartesianGraphViewModel_DefaultGraphControlName", resourceCulture);
            }
        }
        
        internal static string ChartBaseName {
            get {
                return ResourceManager.GetString("ChartBaseName", resourceCulture);
            }
        }
        
        internal static string ColorScale_DisplayName {
            get {
                return ResourceManager.GetString("ColorScale_DisplayName", resourceCulture);
            }
        }
        
        internal static string ComboBoxBaseName {
            get {
                return ResourceManager.GetString("ComboBoxBaseName", resourceCulture);
            }
        }
        
        internal static string ComboBoxCommands_DataTypeCommandName {
            get {
                return ResourceManager.GetString("ComboBoxCommands_DataTypeCommandName", resourceCulture);
            }
        }
        
        internal static string ComboBoxRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("ComboBoxRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_BackgroundImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_BackgroundImageName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_ContentPlaceholderImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_ContentPlaceholderImageName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_DisabledImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_DisabledImageName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_FocusedImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_FocusedImageName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_MouseOverImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_MouseOverImageName", resourceCulture);
            }
        }
        
        internal static string CommonRenderProperties_PressedImageName {
            get {
                return ResourceManager.GetString("CommonRenderProperties_PressedImageName", resourceCulture);
            }
        }
        
        internal static string ControlContextMenuHelper_MoveBackwardsCommandName {
            get {
                return ResourceManager.GetString("ControlContextMenuHelper_MoveBackwardsCommandName", resourceCulture);
            }
        }
        
        internal static string ControlContextMenuHelper_ReplaceUIElementMenuCommandName {
            get {
                return ResourceManager.GetString("ControlContextMenuHelper_ReplaceUIElementMenuCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_EditPartsCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_EditPartsCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_LockLabelCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_LockLabelCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_PartsCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_PartsCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_ReplaceControlCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_ReplaceControlCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_SetControlSizeCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_SetControlSizeCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_SetControlSizeLargeCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_SetControlSizeLargeCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_SetControlSizeMediumCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_SetControlSizeMediumCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonCommands_SetControlSizeSmallCommandName {
            get {
                return ResourceManager.GetString("ControlRibbonCommands_SetControlSizeSmallCommandName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonContext_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("ControlRibbonContext_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ControlRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("ControlRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ControlsContextualRibbonTabGroup_LabelHeader {
            get {
                return ResourceManager.GetString("ControlsContextualRibbonTabGroup_LabelHeader", resourceCulture);
            }
        }
        
        internal static string CursorLegendRibbonCommands_HeaderVisibilityCommandName {
            get {
                return ResourceManager.GetString("CursorLegendRibbonCommands_HeaderVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string CursorLegendRibbonCommands_NameHeaderContentCommandName {
            get {
                return ResourceManager.GetString("CursorLegendRibbonCommands_NameHeaderContentCommandName", resourceCulture);
            }
        }
        
        internal static string CursorLegendRibbonCommands_XHeaderContentCommandName {
            get {
                return ResourceManager.GetString("CursorLegendRibbonCommands_XHeaderContentCommandName", resourceCulture);
            }
        }
        
        internal static string CursorLegendRibbonCommands_YHeaderContentCommandName {
            get {
                return ResourceManager.GetString("CursorLegendRibbonCommands_YHeaderContentCommandName", resourceCulture);
            }
        }
        
        internal static string CursorModel_Name {
            get {
                return ResourceManager.GetString("CursorModel_Name", resourceCulture);
            }
        }
        
        internal static string DataGridColumnsEditControl_Header {
            get {
                return ResourceManager.GetString("DataGridColumnsEditControl_Header", resourceCulture);
            }
        }
        
        internal static string DataGridColumnsEditControl_Index {
            get {
                return ResourceManager.GetString("DataGridColumnsEditControl_Index", resourceCulture);
            }
        }
        
        internal static string DataGridColumnsEditControl_Type {
            get {
                return ResourceManager.GetString("DataGridColumnsEditControl_Type", resourceCulture);
            }
        }
        
        internal static string DataGridColumnWidthEditorControl_Auto {
            get {
                return ResourceManager.GetString("DataGridColumnWidthEditorControl_Auto", resourceCulture);
            }
        }
        
        internal static string DataGridColumnWidthEditorControl_AutoSizeColumn {
            get {
                return ResourceManager.GetString("DataGridColumnWidthEditorControl_AutoSizeColumn", resourceCulture);
            }
        }
        
        internal static string DataGridColumnWidthEditorControl_Percentage {
            get {
                return ResourceManager.GetString("DataGridColumnWidthEditorControl_Percentage", resourceCulture);
            }
        }
        
        internal static string DataGridColumnWidthEditorControl_Pixel {
            get {
                return ResourceManager.GetString("DataGridColumnWidthEditorControl_Pixel", resourceCulture);
            }
        }
        
        internal static string DataGridColumnWidthEditorControl_Proportion {
            get {
                return ResourceManager.GetString("DataGridColumnWidthEditorControl_Proportion", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnIsReadOnlyCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnIsReadOnlyCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnNameCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnNameCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_CheckBox {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_CheckBox", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_ComboBox {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_ComboBox", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_Enum {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_Enum", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_LED {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_LED", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_Numeric {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_Numeric", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_Ring {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_Ring", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_StatusIndicator {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_StatusIndicator", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnType_String {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnType_String", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnTypeCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnTypeCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnWidthStretchOptionAll {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnWidthStretchOptionAll", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnWidthStretchOptionCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnWidthStretchOptionCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnWidthStretchOptionNone {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnWidthStretchOptionNone", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ColumnWidthStretchOptionSingle {
            get {
                return ResourceManager.GetString("DataGridCommands_ColumnWidthStretchOptionSingle", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_DataGridNumericColumnDigitCountCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_DataGridNumericColumnDigitCountCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_DataGridNumericColumnDigitTypeCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_DataGridNumericColumnDigitTypeCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_DataGridStringColumnFontCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_DataGridStringColumnFontCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_LockColumnSeparatorsCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_LockColumnSeparatorsCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetColumnWidthCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetColumnWidthCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDigitCountCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDigitCountCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDigitTypeCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDigitTypeCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayDigitsCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayDigitsCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeBinaryCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeBinaryCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeDecimalCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeDecimalCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeHexadecimalCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeHexadecimalCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeOctalCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeOctalCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_SetDisplayTypeSINotationCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_SetDisplayTypeSINotationCommandName", resourceCulture);
            }
        }
        
        internal static string DataGridCommands_ShowRowHeadersCommandName {
            get {
                return ResourceManager.GetString("DataGridCommands_ShowRowHeadersCommandName", resourceCulture);
            }
        }
        
        internal static string DiagramEvent_ClickEventName {
            get {
                return ResourceManager.GetString("DiagramEvent_ClickEventName", resourceCulture);
            }
        }
        
        internal static string DiagramEvent_RightClickEventName {
            get {
                return ResourceManager.GetString("DiagramEvent_RightClickEventName", resourceCulture);
            }
        }
        
        internal static string DigitalAxisLabel_DisplayName {
            get {
                return ResourceManager.GetString("DigitalAxisLabel_DisplayName", resourceCulture);
            }
        }
        
        internal static string DigitalTableBaseName {
            get {
                return ResourceManager.GetString("DigitalTableBaseName", resourceCulture);
            }
        }
        
        internal static string DigitalWaveformBaseName {
            get {
                return ResourceManager.GetString("DigitalWaveformBaseName", resourceCulture);
            }
        }
        
        internal static string EnumBaseName {
            get {
                return ResourceManager.GetString("EnumBaseName", resourceCulture);
            }
        }
        
        internal static string EnumRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("EnumRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string EscapeTextCommandLabel {
            get {
                return ResourceManager.GetString("EscapeTextCommandLabel", resourceCulture);
            }
        }
        
        internal static string FrontPanelNamespaceSchema_FeatureSetName {
            get {
                return ResourceManager.GetString("FrontPanelNamespaceSchema_FeatureSetName", resourceCulture);
            }
        }
        
        internal static string GaugeViewModel_SaveStyleCommandName {
            get {
                return ResourceManager.GetString("GaugeViewModel_SaveStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphBaseViewModel_PartsCommandName {
            get {
                return ResourceManager.GetString("GraphBaseViewModel_PartsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AddCursorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AddCursorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AddPlotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AddPlotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AddXAxisCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AddXAxisCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AddYAxisCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AddYAxisCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AngularAxes {
            get {
                return ResourceManager.GetString("GraphCommands_AngularAxes", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AreaPlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AreaPlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxesPropertyGridTabCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_AxesPropertyGridTabCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxesSettingsDialogTitle {
            get {
                return ResourceManager.GetString("GraphCommands_AxesSettingsDialogTitle", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLimitOpacityName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLimitOpacityName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLimitValueName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLimitValueName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLocationBottom {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLocationBottom", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLocationLeft {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLocationLeft", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLocationRight {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLocationRight", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLocationTop {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLocationTop", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLowerLimitGroupName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLowerLimitGroupName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisLowerLimitShowName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisLowerLimitShowName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisUpperLimitGroupName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisUpperLimitGroupName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_AxisUpperLimitShowName {
            get {
                return ResourceManager.GetString("GraphCommands_AxisUpperLimitShowName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_BarPlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_BarPlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_BinaryCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_BinaryCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_BindChartHistoryCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_BindChartHistoryCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleAddMarkerCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleAddMarkerCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleDeleteMarkerCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleDeleteMarkerCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleGroupCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleGroupCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleHighColorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleHighColorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleLowColorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleLowColorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleMarkerThemeCoolCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleMarkerThemeCoolCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleMarkerThemeWarmCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleMarkerThemeWarmCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScalePropertyGridTabCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScalePropertyGridTabCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ColorScaleSettingsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ColorScaleSettingsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CrosshairStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CrosshairStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorAllowablePlotsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorAllowablePlotsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorAxesRibbonGroupCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorAxesRibbonGroupCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorSnapBehaviorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorSnapBehaviorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorSnapToDataCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorSnapToDataCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorsPropertyGridTabCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorsPropertyGridTabCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_CursorTargetShapeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_CursorTargetShapeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DecimalCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DecimalCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DeleteAxisCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DeleteAxisCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DeleteCursorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DeleteCursorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DeletePlotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DeletePlotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalAxisName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalAxisName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalPlotDisplayModeCommandParameterGroupAndSignalsChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalPlotDisplayModeCommandParameterGroupAndSignalsChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalPlotDisplayModeCommandParameterGroupChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalPlotDisplayModeCommandParameterGroupChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalPlotDisplayModeCommandParameterGroupOrSignalsChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalPlotDisplayModeCommandParameterGroupOrSignalsChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalPlotDisplayModeCommandParameterSignalsChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalPlotDisplayModeCommandParameterSignalsChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalTransitionLocationCommandParameterCenterChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalTransitionLocationCommandParameterCenterChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DigitalTransitionLocationCommandParameterEdgeChoiceName {
            get {
                return ResourceManager.GetString("GraphCommands_DigitalTransitionLocationCommandParameterEdgeChoiceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DisplayCursorNameCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DisplayCursorNameCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_DisplayCursorValueCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_DisplayCursorValueCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_GraphPropertyGridTabCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_GraphPropertyGridTabCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_GraphStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_GraphStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_HeaderInstanceNameLabel {
            get {
                return ResourceManager.GetString("GraphCommands_HeaderInstanceNameLabel", resourceCulture);
            }
        }
        
        internal static string GraphCommands_HexadecimalCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_HexadecimalCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_InvertScaleName {
            get {
                return ResourceManager.GetString("GraphCommands_InvertScaleName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_IsAntiAliasedCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_IsAntiAliasedCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineAndPointPlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineAndPointPlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LinearAxisMappingCommandParameterName {
            get {
                return ResourceManager.GetString("GraphCommands_LinearAxisMappingCommandParameterName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LinePlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LinePlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleDashDotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleDashDotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleDotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleDotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleLargeDashCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleLargeDashCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleMediumDashCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleMediumDashCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineStyleSolidCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineStyleSolidCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LineThicknessCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_LineThicknessCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_LogarithmicAxisMappingCommandParameterName {
            get {
                return ResourceManager.GetString("GraphCommands_LogarithmicAxisMappingCommandParameterName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_MetadataAlwaysOverridesPlotNamesCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_MetadataAlwaysOverridesPlotNamesCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_NoneCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_NoneCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_OctalCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_OctalCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotAreaMarginSubgroup {
            get {
                return ResourceManager.GetString("GraphCommands_PlotAreaMarginSubgroup", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotAxesRibbonGroupCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PlotAxesRibbonGroupCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotPropertiesCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PlotPropertiesCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotSettingsDialogTitle {
            get {
                return ResourceManager.GetString("GraphCommands_PlotSettingsDialogTitle", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotsPropertyGridTabCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PlotsPropertyGridTabCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointPlotStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointPlotStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStyleCrossCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStyleCrossCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStyleDiamondCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStyleDiamondCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStyleEllipseCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStyleEllipseCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStylePlusCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStylePlusCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PointStyleRectangleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_PointStyleRectangleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_PolarAngularInvertScaleName {
            get {
                return ResourceManager.GetString("GraphCommands_PolarAngularInvertScaleName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_RadialAxes {
            get {
                return ResourceManager.GetString("GraphCommands_RadialAxes", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ResetAxisDigitCountCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ResetAxisDigitCountCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ScaleLimitsGroupCommandLabel {
            get {
                return ResourceManager.GetString("GraphCommands_ScaleLimitsGroupCommandLabel", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAllCrosshairsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAllCrosshairsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisAutoScaleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisAutoScaleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisAutoScaleFitExactlyName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisAutoScaleFitExactlyName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisAutoScaleFitLooselyName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisAutoScaleFitLooselyName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisAutoScaleFitNoneName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisAutoScaleFitNoneName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisAutoScaleGrowOnlyName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisAutoScaleGrowOnlyName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisDigitCountCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisDigitCountCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisDigitTypeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisDigitTypeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisLabelCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisLabelCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisLabelVisibilityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisLabelVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisMappingCommandInstanceName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisMappingCommandInstanceName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisModeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisModeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisRangeMaximumCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisRangeMaximumCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisRangeMinimumCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisRangeMinimumCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisTickCountCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisTickCountCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetAxisVisibilityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetAxisVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetCursorColorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetCursorColorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetCursorFillName {
            get {
                return ResourceManager.GetString("GraphCommands_SetCursorFillName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetCursorNameCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetCursorNameCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDigitalGroupHeightCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDigitalGroupHeightCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDigitalPlotDisplayModeCommandInstanceCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDigitalPlotDisplayModeCommandInstanceCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDigitalRadixBaseCommand {
            get {
                return ResourceManager.GetString("GraphCommands_SetDigitalRadixBaseCommand", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDigitalSignalHeightCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDigitalSignalHeightCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDigitalTransitionLocationCommandInstanceCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDigitalTransitionLocationCommandInstanceCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayDigitsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayDigitsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeAbsoluteTimeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeAbsoluteTimeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeAutomaticCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeAutomaticCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeDecimalCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeDecimalCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeRelativeTimeCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeRelativeTimeCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetDisplayTypeSINotationCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetDisplayTypeSINotationCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetFreePositionCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetFreePositionCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetGridVisibilityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetGridVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetLabelFontCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetLabelFontCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetLocationCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetLocationCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetNoCrosshairsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetNoCrosshairsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetOnlyAngleCrosshairCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetOnlyAngleCrosshairCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetOnlyHorizontalCrosshairCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetOnlyHorizontalCrosshairCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetOnlyRadiusCrosshairCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetOnlyRadiusCrosshairCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetOnlyVerticalCrosshairCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetOnlyVerticalCrosshairCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotAreaMarginBottomCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotAreaMarginBottomCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotAreaMarginLeftCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotAreaMarginLeftCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotAreaMarginRightCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotAreaMarginRightCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotAreaMarginTopCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotAreaMarginTopCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotColorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotColorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotFillStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotFillStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotFillStyleNegativeInfinityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotFillStyleNegativeInfinityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotFillStyleNoneCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotFillStyleNoneCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotFillStylePositiveInfinityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotFillStylePositiveInfinityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotFillStyleZeroCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotFillStyleZeroCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotNameCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotNameCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPlotVisibilityCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPlotVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPolarAngularAxisDivisionsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPolarAngularAxisDivisionsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPolarAngularAxisFormatCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPolarAngularAxisFormatCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPolarAngularAxisFormatDegreesCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPolarAngularAxisFormatDegreesCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetPolarAngularAxisFormatRadiansCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetPolarAngularAxisFormatRadiansCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetSnapToAnyPlotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetSnapToAnyPlotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetSnapToWatchedPlotsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetSnapToWatchedPlotsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetUseTimestampCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetUseTimestampCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetXAxisForCursorComboBoxCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetXAxisForCursorComboBoxCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetXAxisForPlotComboBoxCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetXAxisForPlotComboBoxCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetYAxisForCursorComboBoxCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetYAxisForCursorComboBoxCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_SetYAxisForPlotComboBoxCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_SetYAxisForPlotComboBoxCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowAxisCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowAxisCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowCursorCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowCursorCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowCursorLegendCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowCursorLegendCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowGraphToolsCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowGraphToolsCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowPlotCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowPlotCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowPlotLegendCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowPlotLegendCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ShowScaleLegendCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ShowScaleLegendCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThickness1Pixel {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThickness1Pixel", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThickness2Pixels {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThickness2Pixels", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThickness3Pixels {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThickness3Pixels", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThickness4Pixels {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThickness4Pixels", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThickness5Pixels {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThickness5Pixels", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThicknessCustom {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThicknessCustom", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThicknessNPixelFormat {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThicknessNPixelFormat", resourceCulture);
            }
        }
        
        internal static string GraphCommands_StrokeThicknessUnit {
            get {
                return ResourceManager.GetString("GraphCommands_StrokeThicknessUnit", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style1CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style1CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style2CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style2CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style3CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style3CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style4CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style4CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style5CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style5CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style6CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style6CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style7CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style7CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_Style8CommandName {
            get {
                return ResourceManager.GetString("GraphCommands_Style8CommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStyleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStyleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStyleCrossCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStyleCrossCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStyleDiamondCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStyleDiamondCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStyleEllipseCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStyleEllipseCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStylePlusCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStylePlusCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_TargetStyleRectangleCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_TargetStyleRectangleCommandName", resourceCulture);
            }
        }
        
        internal static string GraphCommands_ToggleSuppressScaleLayoutCommandName {
            get {
                return ResourceManager.GetString("GraphCommands_ToggleSuppressScaleLayoutCommandName", resourceCulture);
            }
        }
        
        internal static string GraphControlBaseName {
            get {
                return ResourceManager.GetString("GraphControlBaseName", resourceCulture);
            }
        }
        
        internal static string GraphDefault_AxisName {
            get {
                return ResourceManager.GetString("GraphDefault_AxisName", resourceCulture);
            }
        }
        
        internal static string GraphDefault_CursorName {
            get {
                return ResourceManager.GetString("GraphDefault_CursorName", resourceCulture);
            }
        }
        
        internal static string GraphDefault_HorizontalAxisLabel {
            get {
                return ResourceManager.GetString("GraphDefault_HorizontalAxisLabel", resourceCulture);
            }
        }
        
        internal static string GraphDefault_IntensityColorScaleLabel {
            get {
                return ResourceManager.GetString("GraphDefault_IntensityColorScaleLabel", resourceCulture);
            }
        }
        
        internal static string GraphDefault_IntensityXAxisLabel {
            get {
                return ResourceManager.GetString("GraphDefault_IntensityXAxisLabel", resourceCulture);
            }
        }
        
        internal static string GraphDefault_IntensityYAxisLabel {
            get {
                return ResourceManager.GetString("GraphDefault_IntensityYAxisLabel", resourceCulture);
            }
        }
        
        internal static string GraphDefault_PlotName {
            get {
                return ResourceManager.GetString("GraphDefault_PlotName", resourceCulture);
            }
        }
        
        internal static string GraphDefault_SignalName {
            get {
                return ResourceManager.GetString("GraphDefault_SignalName", resourceCulture);
            }
        }
        
        internal static string GraphDefault_VerticalAxisLabel {
            get {
                return ResourceManager.GetString("GraphDefault_VerticalAxisLabel", resourceCulture);
            }
        }
        
        internal static string GraphRenderProperties_ScaleLegendAutoScaleImagName {
            get {
                return ResourceManager.GetString("GraphRenderProperties_ScaleLegendAutoScaleImagName", resourceCulture);
            }
        }
        
        internal static string GraphRenderProperties_ScaleLegendLockAutoScaleImageName {
            get {
                return ResourceManager.GetString("GraphRenderProperties_ScaleLegendLockAutoScaleImageName", resourceCulture);
            }
        }
        
        internal static string GraphRenderProperties_ScaleLegendUnlockAutoScaleImageName {
            get {
                return ResourceManager.GetString("GraphRenderProperties_ScaleLegendUnlockAutoScaleImageName", resourceCulture);
            }
        }
        
        internal static string GraphRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("GraphRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string GraphScaleCommands_MajorGridLinesColor {
            get {
                return ResourceManager.GetString("GraphScaleCommands_MajorGridLinesColor", resourceCulture);
            }
        }
        
        internal static string GraphScaleCommands_MinorGridLinesColor {
            get {
                return ResourceManager.GetString("GraphScaleCommands_MinorGridLinesColor", resourceCulture);
            }
        }
        
        internal static string GraphScaleCommands_SetScaleColor {
            get {
                return ResourceManager.GetString("GraphScaleCommands_SetScaleColor", resourceCulture);
            }
        }
        
        internal static string GridLinesModel_Name {
            get {
                return ResourceManager.GetString("GridLinesModel_Name", resourceCulture);
            }
        }
        
        internal static string HorizontalAxisDefaultLabel {
            get {
                return ResourceManager.GetString("HorizontalAxisDefaultLabel", resourceCulture);
            }
        }
        
        internal static string HyperlinkRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("HyperlinkRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ImageButton_DocumentationName {
            get {
                return ResourceManager.GetString("ImageButton_DocumentationName", resourceCulture);
            }
        }
        
        internal static string IndustryControlsRibbonCommands_SetSpeedometerKphCommandName {
            get {
                return ResourceManager.GetString("IndustryControlsRibbonCommands_SetSpeedometerKphCommandName", resourceCulture);
            }
        }
        
        internal static string IndustryControlsRibbonCommands_SetSpeedometerMphCommandName {
            get {
                return ResourceManager.GetString("IndustryControlsRibbonCommands_SetSpeedometerMphCommandName", resourceCulture);
            }
        }
        
        internal static string IndustryControlsRibbonCommands_SweepCommandName {
            get {
                return ResourceManager.GetString("IndustryControlsRibbonCommands_SweepCommandName", resourceCulture);
            }
        }
        
        internal static string IndustryRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("IndustryRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string InfinityNameConverter_AbbreviatedNegativeInfinity {
            get {
                return ResourceManager.GetString("InfinityNameConverter_AbbreviatedNegativeInfinity", resourceCulture);
            }
        }
        
        internal static string InfinityNameConverter_AbbreviatedPositiveInfinity {
            get {
                return ResourceManager.GetString("InfinityNameConverter_AbbreviatedPositiveInfinity", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_Cancel {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_Cancel", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_HighColor {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_HighColor", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_Inverted {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_Inverted", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_IsInvertedCommandName {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_IsInvertedCommandName", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_LabelVisibleCommandName {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_LabelVisibleCommandName", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_LowColor {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_LowColor", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_Marker {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_Marker", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_Ok {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_Ok", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_ScaleToFit {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_ScaleToFit", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_ScaleToFitCommandName {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_ScaleToFitCommandName", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_SelectedMarkerColor {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_SelectedMarkerColor", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_ShowColorScale {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_ShowColorScale", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_ShowScaleLabel {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_ShowScaleLabel", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_Title {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_Title", resourceCulture);
            }
        }
        
        internal static string IntensityGraphColorScaleSettingsEditor_VisibleCommandName {
            get {
                return ResourceManager.GetString("IntensityGraphColorScaleSettingsEditor_VisibleCommandName", resourceCulture);
            }
        }
        
        internal static string IOName_ShowTypeCommand {
            get {
                return ResourceManager.GetString("IOName_ShowTypeCommand", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_AddNewButtonImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_AddNewButtonImageName", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_BrowseButtonImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_BrowseButtonImageName", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_DefaultGlyphImage {
            get {
                return ResourceManager.GetString("IONameRenderProperties_DefaultGlyphImage", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_DropDownButtonBackgroundImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_DropDownButtonBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_DropDownButtonImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_DropDownButtonImageName", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_RefreshButtonImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_RefreshButtonImageName", resourceCulture);
            }
        }
        
        internal static string IONameRenderProperties_TextBoxBackgroundImageName {
            get {
                return ResourceManager.GetString("IONameRenderProperties_TextBoxBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string IONameRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("IONameRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string LabelName {
            get {
                return ResourceManager.GetString("LabelName", resourceCulture);
            }
        }
        
        internal static string LabelRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("LabelRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_AllowNoSelection {
            get {
                return ResourceManager.GetString("ListBoxCommands_AllowNoSelection", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_AlternateRowColors {
            get {
                return ResourceManager.GetString("ListBoxCommands_AlternateRowColors", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_DataType {
            get {
                return ResourceManager.GetString("ListBoxCommands_DataType", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_DataType_Array {
            get {
                return ResourceManager.GetString("ListBoxCommands_DataType_Array", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_DataType_Scalar {
            get {
                return ResourceManager.GetString("ListBoxCommands_DataType_Scalar", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_DeleteRow {
            get {
                return ResourceManager.GetString("ListBoxCommands_DeleteRow", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_InsertRowBefore {
            get {
                return ResourceManager.GetString("ListBoxCommands_InsertRowBefore", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_MultipleItems {
            get {
                return ResourceManager.GetString("ListBoxCommands_MultipleItems", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_SelectionMode {
            get {
                return ResourceManager.GetString("ListBoxCommands_SelectionMode", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_ShowHorizontalLines {
            get {
                return ResourceManager.GetString("ListBoxCommands_ShowHorizontalLines", resourceCulture);
            }
        }
        
        internal static string ListBoxCommands_SingleItem {
            get {
                return ResourceManager.GetString("ListBoxCommands_SingleItem", resourceCulture);
            }
        }
        
        internal static string LVColorBoxRenderProperties_DropDownButtonBackgroundImageName {
            get {
                return ResourceManager.GetString("LVColorBoxRenderProperties_DropDownButtonBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string LVColorBoxRenderProperties_DropDownPopupBackgroundImageName {
            get {
                return ResourceManager.GetString("LVColorBoxRenderProperties_DropDownPopupBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string LVImageContextualTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("LVImageContextualTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_AdaptToWiredToolTip {
            get {
                return ResourceManager.GetString("LVSelectorCommands_AdaptToWiredToolTip", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_AllowUndefinedValuesCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_AllowUndefinedValuesCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_EditItemsCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_EditItemsCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_EnableTypingCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_EnableTypingCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ListBoxSelectionMode_One {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ListBoxSelectionMode_One", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ListBoxSelectionMode_OneOrMore {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ListBoxSelectionMode_OneOrMore", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ListBoxSelectionMode_ZeroOrMore {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ListBoxSelectionMode_ZeroOrMore", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ListBoxSelectionMode_ZeroOrOne {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ListBoxSelectionMode_ZeroOrOne", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ListBoxSelectionModeCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ListBoxSelectionModeCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_NumericValueWidthCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_NumericValueWidthCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_SelectedRadioButtonBackgroundCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_SelectedRadioButtonBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_SetRadioButtonHorizontalOrientationCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_SetRadioButtonHorizontalOrientationCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_SetRadioButtonOrientationCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_SetRadioButtonOrientationCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_SetRadioButtonVerticalOrientationCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_SetRadioButtonVerticalOrientationCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_ShowBackgroundCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_ShowBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_UnlabeledValuesSubgroupCommand {
            get {
                return ResourceManager.GetString("LVSelectorCommands_UnlabeledValuesSubgroupCommand", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_UnselectedRadioButtonBackgroundCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_UnselectedRadioButtonBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorCommands_WrapRadioButtonTextCommandName {
            get {
                return ResourceManager.GetString("LVSelectorCommands_WrapRadioButtonTextCommandName", resourceCulture);
            }
        }
        
        internal static string LVSelectorRenderProperties_DropDownButtonBackgroundImageName {
            get {
                return ResourceManager.GetString("LVSelectorRenderProperties_DropDownButtonBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string LVSelectorRenderProperties_DropDownPopupBackgroundImageName {
            get {
                return ResourceManager.GetString("LVSelectorRenderProperties_DropDownPopupBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string LVTabItemModel_Name {
            get {
                return ResourceManager.GetString("LVTabItemModel_Name", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionAnnotationsRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionAnnotationsRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionBooleansRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionBooleansRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionControlsRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionControlsRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionGraphsRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionGraphsRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionIndustryRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionIndustryRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionLabelRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionLabelRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionNumericsRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionNumericsRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string MultipleSelectionTextRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("MultipleSelectionTextRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Both {
            get {
                return ResourceManager.GetString("NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Both" +
                        "", resourceCulture);
            }
        }
        
        internal static string NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Horizontal {
            get {
                return ResourceManager.GetString("NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Horiz" +
                        "ontal", resourceCulture);
            }
        }
        
        internal static string NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_None {
            get {
                return ResourceManager.GetString("NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_None" +
                        "", resourceCulture);
            }
        }
        
        internal static string NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_NotDefined {
            get {
                return ResourceManager.GetString("NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_NotDef" +
                        "ined", resourceCulture);
            }
        }
        
        internal static string NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Vertical {
            get {
                return ResourceManager.GetString("NationalInstruments_Controls_LabVIEW_Design_Modeling_UserInterface_CrosshairStyle_Verti" +
                        "cal", resourceCulture);
            }
        }
        
        internal static string NewTabBaseName {
            get {
                return ResourceManager.GetString("NewTabBaseName", resourceCulture);
            }
        }
        
        internal static string NumericBaseName {
            get {
                return ResourceManager.GetString("NumericBaseName", resourceCulture);
            }
        }
        
        internal static string NumericCommands_IncrementDecrementButtonsLocationLeftName {
            get {
                return ResourceManager.GetString("NumericCommands_IncrementDecrementButtonsLocationLeftName", resourceCulture);
            }
        }
        
        internal static string NumericCommands_IncrementDecrementButtonsLocationName {
            get {
                return ResourceManager.GetString("NumericCommands_IncrementDecrementButtonsLocationName", resourceCulture);
            }
        }
        
        internal static string NumericCommands_IncrementDecrementButtonsLocationNoneName {
            get {
                return ResourceManager.GetString("NumericCommands_IncrementDecrementButtonsLocationNoneName", resourceCulture);
            }
        }
        
        internal static string NumericCommands_IncrementDecrementButtonsLocationRightName {
            get {
                return ResourceManager.GetString("NumericCommands_IncrementDecrementButtonsLocationRightName", resourceCulture);
            }
        }
        
        internal static string NumericCommands_ProgressBar_Indeterminate {
            get {
                return ResourceManager.GetString("NumericCommands_ProgressBar_Indeterminate", resourceCulture);
            }
        }
        
        internal static string NumericDefaultValueLabel_Default {
            get {
                return ResourceManager.GetString("NumericDefaultValueLabel_Default", resourceCulture);
            }
        }
        
        internal static string NumericIntervalLabel_Interval {
            get {
                return ResourceManager.GetString("NumericIntervalLabel_Interval", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_FillColorCommandName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_FillColorCommandName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_InvertScaleName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_InvertScaleName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_LinearScaleMappingCommandParameterName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_LinearScaleMappingCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_LogarithmicScaleMappingCommandParameterName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_LogarithmicScaleMappingCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleAllLabelsName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleAllLabelsName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleCategoryName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleCategoryName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleColorName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleColorName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleEndpointLabelsName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleEndpointLabelsName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleLabelsName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleLabelsName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleMajorAndMinorTickMarksName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleMajorAndMinorTickMarksName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleMajorTickMarksName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleMajorTickMarksName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleNoLabelsName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleNoLabelsName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleNoTickMarksName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleNoTickMarksName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ScaleTickMarksName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ScaleTickMarksName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_SetScaleMappingCommandInstanceName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_SetScaleMappingCommandInstanceName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_ShowScaleName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_ShowScaleName", resourceCulture);
            }
        }
        
        internal static string NumericPointerCommands_TextLabelsName {
            get {
                return ResourceManager.GetString("NumericPointerCommands_TextLabelsName", resourceCulture);
            }
        }
        
        internal static string NumericPointerTextLabelsEditorDataModel_DuplicatedItemsNotAllowedError {
            get {
                return ResourceManager.GetString("NumericPointerTextLabelsEditorDataModel_DuplicatedItemsNotAllowedError", resourceCulture);
            }
        }
        
        internal static string NumericPointerTextLabelsEditorDataModel_DuplicatedValuesNotAllowedError {
            get {
                return ResourceManager.GetString("NumericPointerTextLabelsEditorDataModel_DuplicatedValuesNotAllowedError", resourceCulture);
            }
        }
        
        internal static string NumericPointerTextLabelsEditorDataModel_OneOrMoreInvalidValuesError {
            get {
                return ResourceManager.GetString("NumericPointerTextLabelsEditorDataModel_OneOrMoreInvalidValuesError", resourceCulture);
            }
        }
        
        internal static string NumericPointerTextLabelsEditorDataModel_UnableToAddMoreItemsError {
            get {
                return ResourceManager.GetString("NumericPointerTextLabelsEditorDataModel_UnableToAddMoreItemsError", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_CalendarBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_CalendarBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_DecrementBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_DecrementBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_HorizontalOrientationContentPlaceholderImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_HorizontalOrientationContentPlaceholderImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_HorizontalOrientationLinearNumericFillImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_HorizontalOrientationLinearNumericFillImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_HorizontalOrientationLinearNumericTrackImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_HorizontalOrientationLinearNumericTrackImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_HorizontalOrientationPointerBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_HorizontalOrientationPointerBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_IncrementBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_IncrementBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_LinearNumericFillImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_LinearNumericFillImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_PointerBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_PointerBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_ScaleAreaImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_ScaleAreaImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_SpindleBackground {
            get {
                return ResourceManager.GetString("NumericRenderProperties_SpindleBackground", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_TrackImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_TrackImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_VerticalOrientationContentPlaceholderImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_VerticalOrientationContentPlaceholderImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_VerticalOrientationLinearNumericFillImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_VerticalOrientationLinearNumericFillImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_VerticalOrientationLinearNumericTrackImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_VerticalOrientationLinearNumericTrackImageName", resourceCulture);
            }
        }
        
        internal static string NumericRenderProperties_VerticalOrientationPointerBackgroundImageName {
            get {
                return ResourceManager.GetString("NumericRenderProperties_VerticalOrientationPointerBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_AdaptToWiredDataTypeCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_AdaptToWiredDataTypeCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_BindAttitudePitchCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_BindAttitudePitchCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_BindAttitudeRollCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_BindAttitudeRollCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_BindValueCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_BindValueCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_CoercionModeCommandInstanceName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_CoercionModeCommandInstanceName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_HorizontalOrientationCommandParameterName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_HorizontalOrientationCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_NoneCoercionModeCommandParameterName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_NoneCoercionModeCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_OrientationCommandInstanceName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_OrientationCommandInstanceName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetCoercionModeOffCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetCoercionModeOffCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetCoercionModeOnCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetCoercionModeOnCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetOdometerFractionDigitsCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetOdometerFractionDigitsCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetOdometerIntegerDigitsCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetOdometerIntegerDigitsCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetOrientationCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetOrientationCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetOrientationHorizontalCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetOrientationHorizontalCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_SetOrientationVerticalCommandName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_SetOrientationVerticalCommandName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_ToIntervalCoercionModeCommandParameterName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_ToIntervalCoercionModeCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonCommands_VerticalOrientationCommandParameterName {
            get {
                return ResourceManager.GetString("NumericRibbonCommands_VerticalOrientationCommandParameterName", resourceCulture);
            }
        }
        
        internal static string NumericRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("NumericRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string NumericShowArrowsPropertyInfoAndModelValueEntry_ButtonsDisplayName {
            get {
                return ResourceManager.GetString("NumericShowArrowsPropertyInfoAndModelValueEntry_ButtonsDisplayName", resourceCulture);
            }
        }
        
        internal static string NumericShowRadixPropertyInfoAndModelValueEntry_RadixDisplayName {
            get {
                return ResourceManager.GetString("NumericShowRadixPropertyInfoAndModelValueEntry_RadixDisplayName", resourceCulture);
            }
        }
        
        internal static string OpaqueRefnumBaseName {
            get {
                return ResourceManager.GetString("OpaqueRefnumBaseName", resourceCulture);
            }
        }
        
        internal static string PathBaseName {
            get {
                return ResourceManager.GetString("PathBaseName", resourceCulture);
            }
        }
        
        internal static string PathControlPromptText {
            get {
                return ResourceManager.GetString("PathControlPromptText", resourceCulture);
            }
        }
        
        internal static string PathSelectorRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("PathSelectorRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_EraseFirstCommandName {
            get {
                return ResourceManager.GetString("PictureControlCommands_EraseFirstCommandName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_HorizontalScrollBarVisibilityCommandName {
            get {
                return ResourceManager.GetString("PictureControlCommands_HorizontalScrollBarVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_ScrollBarVisibilityAutoName {
            get {
                return ResourceManager.GetString("PictureControlCommands_ScrollBarVisibilityAutoName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_ScrollBarVisibilityHiddenName {
            get {
                return ResourceManager.GetString("PictureControlCommands_ScrollBarVisibilityHiddenName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_VerticalScrollBarVisibilityCommandName {
            get {
                return ResourceManager.GetString("PictureControlCommands_VerticalScrollBarVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string PictureControlCommands_ZoomFactorCommandName {
            get {
                return ResourceManager.GetString("PictureControlCommands_ZoomFactorCommandName", resourceCulture);
            }
        }
        
        internal static string PictureControlModel_Name {
            get {
                return ResourceManager.GetString("PictureControlModel_Name", resourceCulture);
            }
        }
        
        internal static string PictureRenderProperties_TransparentCenterImageName {
            get {
                return ResourceManager.GetString("PictureRenderProperties_TransparentCenterImageName", resourceCulture);
            }
        }
        
        internal static string PlotDefaultLabel {
            get {
                return ResourceManager.GetString("PlotDefaultLabel", resourceCulture);
            }
        }
        
        internal static string PolarAngularAxisLabel_DisplayName {
            get {
                return ResourceManager.GetString("PolarAngularAxisLabel_DisplayName", resourceCulture);
            }
        }
        
        internal static string PolarRadialAxisLabel_DisplayName {
            get {
                return ResourceManager.GetString("PolarRadialAxisLabel_DisplayName", resourceCulture);
            }
        }
        
        internal static string RibbonHeaders_MaxLabel {
            get {
                return ResourceManager.GetString("RibbonHeaders_MaxLabel", resourceCulture);
            }
        }
        
        internal static string RibbonHeaders_MinLabel {
            get {
                return ResourceManager.GetString("RibbonHeaders_MinLabel", resourceCulture);
            }
        }
        
        internal static string RingBaseName {
            get {
                return ResourceManager.GetString("RingBaseName", resourceCulture);
            }
        }
        
        internal static string RoundSwitchBaseName {
            get {
                return ResourceManager.GetString("RoundSwitchBaseName", resourceCulture);
            }
        }
        
        internal static string ScaleLegendModel_Name {
            get {
                return ResourceManager.GetString("ScaleLegendModel_Name", resourceCulture);
            }
        }
        
        internal static string SelectorItems_Index {
            get {
                return ResourceManager.GetString("SelectorItems_Index", resourceCulture);
            }
        }
        
        internal static string SelectorItems_Label {
            get {
                return ResourceManager.GetString("SelectorItems_Label", resourceCulture);
            }
        }
        
        internal static string SelectorItems_Value {
            get {
                return ResourceManager.GetString("SelectorItems_Value", resourceCulture);
            }
        }
        
        internal static string SelectorItems_ValueEqualToOrder {
            get {
                return ResourceManager.GetString("SelectorItems_ValueEqualToOrder", resourceCulture);
            }
        }
        
        internal static string SelectorItems_ValuesMatchItems {
            get {
                return ResourceManager.GetString("SelectorItems_ValuesMatchItems", resourceCulture);
            }
        }
        
        internal static string SimpleNumericRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("SimpleNumericRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string SliderCommands_ShowThumbTooltip {
            get {
                return ResourceManager.GetString("SliderCommands_ShowThumbTooltip", resourceCulture);
            }
        }
        
        internal static string SMFontFamilyConverter_SystemFontDisplayName {
            get {
                return ResourceManager.GetString("SMFontFamilyConverter_SystemFontDisplayName", resourceCulture);
            }
        }
        
        internal static string SquareLEDBaseName {
            get {
                return ResourceManager.GetString("SquareLEDBaseName", resourceCulture);
            }
        }
        
        internal static string StatusIndicatorCommands_DisplayStatusTextCommandName {
            get {
                return ResourceManager.GetString("StatusIndicatorCommands_DisplayStatusTextCommandName", resourceCulture);
            }
        }
        
        internal static string Stretch_Fill {
            get {
                return ResourceManager.GetString("Stretch_Fill", resourceCulture);
            }
        }
        
        internal static string Stretch_None {
            get {
                return ResourceManager.GetString("Stretch_None", resourceCulture);
            }
        }
        
        internal static string Stretch_Uniform {
            get {
                return ResourceManager.GetString("Stretch_Uniform", resourceCulture);
            }
        }
        
        internal static string Stretch_UniformToFill {
            get {
                return ResourceManager.GetString("Stretch_UniformToFill", resourceCulture);
            }
        }
        
        internal static string StretchCommand_Label {
            get {
                return ResourceManager.GetString("StretchCommand_Label", resourceCulture);
            }
        }
        
        internal static string StretchDirection_Both {
            get {
                return ResourceManager.GetString("StretchDirection_Both", resourceCulture);
            }
        }
        
        internal static string StretchDirection_Down {
            get {
                return ResourceManager.GetString("StretchDirection_Down", resourceCulture);
            }
        }
        
        internal static string StretchDirection_Up {
            get {
                return ResourceManager.GetString("StretchDirection_Up", resourceCulture);
            }
        }
        
        internal static string StretchDirectionCommand_Label {
            get {
                return ResourceManager.GetString("StretchDirectionCommand_Label", resourceCulture);
            }
        }
        
        internal static string StringBaseName {
            get {
                return ResourceManager.GetString("StringBaseName", resourceCulture);
            }
        }
        
        internal static string StringCommands_HyperlinkUrlSameAsDisplayTextCommandName {
            get {
                return ResourceManager.GetString("StringCommands_HyperlinkUrlSameAsDisplayTextCommandName", resourceCulture);
            }
        }
        
        internal static string StringCommands_ShowEscapedSequencesTooltip {
            get {
                return ResourceManager.GetString("StringCommands_ShowEscapedSequencesTooltip", resourceCulture);
            }
        }
        
        internal static string StringRenderProperties_BrowseButtonBackgroundImageName {
            get {
                return ResourceManager.GetString("StringRenderProperties_BrowseButtonBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string StringRenderProperties_NoAPathButtonBackgroundImageNam {
            get {
                return ResourceManager.GetString("StringRenderProperties_NoAPathButtonBackgroundImageNam", resourceCulture);
            }
        }
        
        internal static string StringRenderProperties_TextBoxBackgroundImageName {
            get {
                return ResourceManager.GetString("StringRenderProperties_TextBoxBackgroundImageName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_AutoScrollbarVisibilityName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_AutoScrollbarVisibilityName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindDefaultPathCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindDefaultPathCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindHyperlinkContentCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindHyperlinkContentCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindHyperlinkUrlCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindHyperlinkUrlCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindPathFilterExtensionCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindPathFilterExtensionCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindPathFilterLabelCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindPathFilterLabelCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_BindStringDefaultValueCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_BindStringDefaultValueCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_CommitsTextCommandParameterName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_CommitsTextCommandParameterName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_EnterKeyBehaviorCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_EnterKeyBehaviorCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_EntersNewlineCommandParameterName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_EntersNewlineCommandParameterName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_ForegroundBrushCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_ForegroundBrushCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_HorizontalScrollBarVisibilityCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_HorizontalScrollBarVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_HyperlinkCurrentUrlCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_HyperlinkCurrentUrlCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_HyperlinkURLCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_HyperlinkURLCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_LimitToSingleLineCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_LimitToSingleLineCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_NoneScrollbarVisibilityName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_NoneScrollbarVisibilityName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_PathSelectorFileTypeAnyCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_PathSelectorFileTypeAnyCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_PathSelectorFileTypeCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_PathSelectorFileTypeCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_PathSelectorFileTypeTxtOrCsvCommand {
            get {
                return ResourceManager.GetString("StringRibbonCommands_PathSelectorFileTypeTxtOrCsvCommand", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_PathSelectorSetDialogTypeCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_PathSelectorSetDialogTypeCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_SetDialogTypeOpenFileCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_SetDialogTypeOpenFileCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_SetDialogTypeSaveAsCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_SetDialogTypeSaveAsCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_SetDialogTypeSelectFolderCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_SetDialogTypeSelectFolderCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_StringBackgroundCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_StringBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_StringForegroundCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_StringForegroundCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_TypeToReplaceCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_TypeToReplaceCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_VerticalScrollBarVisibilityCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_VerticalScrollBarVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonCommands_WrappingCommandName {
            get {
                return ResourceManager.GetString("StringRibbonCommands_WrappingCommandName", resourceCulture);
            }
        }
        
        internal static string StringRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("StringRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string SwitchBaseName {
            get {
                return ResourceManager.GetString("SwitchBaseName", resourceCulture);
            }
        }
        
        internal static string TabControl_Index {
            get {
                return ResourceManager.GetString("TabControl_Index", resourceCulture);
            }
        }
        
        internal static string TabControl_Label {
            get {
                return ResourceManager.GetString("TabControl_Label", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_ActiveColorCommandsGroupName {
            get {
                return ResourceManager.GetString("TabControlCommands_ActiveColorCommandsGroupName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_ActiveFillCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_ActiveFillCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_ActiveForegroundCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_ActiveForegroundCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_EditTabsDialogTitle {
            get {
                return ResourceManager.GetString("TabControlCommands_EditTabsDialogTitle", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_HeaderInstanceNameLabel {
            get {
                return ResourceManager.GetString("TabControlCommands_HeaderInstanceNameLabel", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_InactiveColorCommandsGroupName {
            get {
                return ResourceManager.GetString("TabControlCommands_InactiveColorCommandsGroupName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_InactiveFillCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_InactiveFillCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_InactiveForegroundCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_InactiveForegroundCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_ReorderTabsCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_ReorderTabsCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_SelectTabPlacementCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_SelectTabPlacementCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_SetTabPlacementBottomCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_SetTabPlacementBottomCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_SetTabPlacementLeftCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_SetTabPlacementLeftCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_SetTabPlacementRightCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_SetTabPlacementRightCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_SetTabPlacementTopCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_SetTabPlacementTopCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlCommands_ShowTabSelectorCommandName {
            get {
                return ResourceManager.GetString("TabControlCommands_ShowTabSelectorCommandName", resourceCulture);
            }
        }
        
        internal static string TabControlRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("TabControlRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string TabItemsEditControl_Index {
            get {
                return ResourceManager.GetString("TabItemsEditControl_Index", resourceCulture);
            }
        }
        
        internal static string TabItemsEditControl_Label {
            get {
                return ResourceManager.GetString("TabItemsEditControl_Label", resourceCulture);
            }
        }
        
        internal static string TabItemsGroupName {
            get {
                return ResourceManager.GetString("TabItemsGroupName", resourceCulture);
            }
        }
        
        internal static string TableCommands_IsHeaderEditableCommandName {
            get {
                return ResourceManager.GetString("TableCommands_IsHeaderEditableCommandName", resourceCulture);
            }
        }
        
        internal static string TabName {
            get {
                return ResourceManager.GetString("TabName", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_AltRowBackgroundsCommandName {
            get {
                return ResourceManager.GetString("TabularControlCommands_AltRowBackgroundsCommandName", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_CanUserSortColumnsCommand {
            get {
                return ResourceManager.GetString("TabularControlCommands_CanUserSortColumnsCommand", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_HeaderBackgroundCommandName {
            get {
                return ResourceManager.GetString("TabularControlCommands_HeaderBackgroundCommandName", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_HeaderForegroundCommandName {
            get {
                return ResourceManager.GetString("TabularControlCommands_HeaderForegroundCommandName", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowColumnHeadersCommandName {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowColumnHeadersCommandName", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowGridLines {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowGridLines", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowGridLines_All {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowGridLines_All", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowGridLines_Horizontal {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowGridLines_Horizontal", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowGridLines_None {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowGridLines_None", resourceCulture);
            }
        }
        
        internal static string TabularControlCommands_ShowGridLines_Vertical {
            get {
                return ResourceManager.GetString("TabularControlCommands_ShowGridLines_Vertical", resourceCulture);
            }
        }
        
        internal static string TagNameBaseName {
            get {
                return ResourceManager.GetString("TagNameBaseName", resourceCulture);
            }
        }
        
        internal static string TextRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("TextRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string TextRingRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("TextRingRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string TimestampBaseName {
            get {
                return ResourceManager.GetString("TimestampBaseName", resourceCulture);
            }
        }
        
        internal static string VariantBaseName {
            get {
                return ResourceManager.GetString("VariantBaseName", resourceCulture);
            }
        }
        
        internal static string VerticalAxisDefaultLabel {
            get {
                return ResourceManager.GetString("VerticalAxisDefaultLabel", resourceCulture);
            }
        }
        
        internal static string WaveformBaseName {
            get {
                return ResourceManager.GetString("WaveformBaseName", resourceCulture);
            }
        }
        
        internal static string WaveformRibbonTabGroup_ContextualTabGroupName {
            get {
                return ResourceManager.GetString("WaveformRibbonTabGroup_ContextualTabGroupName", resourceCulture);
            }
        }
        
        internal static string WaveformViewerCommands_AdaptToWiredDataTypeCommandName {
            get {
                return ResourceManager.GetString("WaveformViewerCommands_AdaptToWiredDataTypeCommandName", resourceCulture);
            }
        }
    }
}
