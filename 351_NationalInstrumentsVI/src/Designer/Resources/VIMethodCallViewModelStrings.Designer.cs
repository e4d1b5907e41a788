namespace NationalInstruments.VI.Designer.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class VIMethodCallViewModelStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal VIMethodCallViewModelStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.VI.Designer.Resources.VIMethodCallViewModelStrings", typeof(VIMethodCallViewModelStrings).Assembly);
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

        internal static string Diagram {
            get {
                return ResourceManager.GetString("Diagram", resourceCulture);
            }
        }

        internal static string DisableStructureEditor_AddDisableDiagramAfterCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_AddDisableDiagramAfterCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_AddDisableDiagramBeforeCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_AddDisableDiagramBeforeCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_DeleteEmptyDisableDiagramsCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_DeleteEmptyDisableDiagramsCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_DeleteThisDisableDiagramCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_DeleteThisDisableDiagramCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_DisableStructureDiagramRibbonCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_DisableStructureDiagramRibbonCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_DuplicateDisableDiagramCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_DuplicateDisableDiagramCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_EditConditionforActiveDiagram {
            get {
                return ResourceManager.GetString("DisableStructureEditor_EditConditionforActiveDiagram", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_IsDefault {
            get {
                return ResourceManager.GetString("DisableStructureEditor_IsDefault", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_IsEnabled {
            get {
                return ResourceManager.GetString("DisableStructureEditor_IsEnabled", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_MakeDisableDiagramDisableLabel {
            get {
                return ResourceManager.GetString("DisableStructureEditor_MakeDisableDiagramDisableLabel", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_MakeDisableDiagramEnableDisableCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_MakeDisableDiagramEnableDisableCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_MakeThisTheDefaultDiagramCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_MakeThisTheDefaultDiagramCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_RemoveDefaultDiagramCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_RemoveDefaultDiagramCommandName", resourceCulture);
            }
        }
        
        internal static string DisableStructureEditor_SubdiagramsHeaderCommandName {
            get {
                return ResourceManager.GetString("DisableStructureEditor_SubdiagramsHeaderCommandName", resourceCulture);
            }
        }

        internal static string EventStructureConfigurationDialog_Title {
            get {
                return ResourceManager.GetString("EventStructureConfigurationDialog_Title", resourceCulture);
            }
        }

        internal static string EventStructureViewModel_CurrentCaseCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_CurrentCaseCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_DuplicateCaseCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_DuplicateCaseCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_EventCasesCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_EventCasesCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_EventDataCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_EventDataCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_EventFilterCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_EventFilterCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_EventStructureCaseRibbonCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_EventStructureCaseRibbonCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_EventStructureGroupCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_EventStructureGroupCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_InstanceLimitCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_InstanceLimitCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_LimitInstancesCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_LimitInstancesCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_LockPanelCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_LockPanelCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_SelectEventsCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_SelectEventsCommandName", resourceCulture);
            }
        }
        
        internal static string EventStructureViewModel_UseDynamicEventsCommandName {
            get {
                return ResourceManager.GetString("EventStructureViewModel_UseDynamicEventsCommandName", resourceCulture);
            }
        }
        
        internal static string FeedbackNodeEditor_DelayCountCommandName {
            get {
                return ResourceManager.GetString("FeedbackNodeEditor_DelayCountCommandName", resourceCulture);
            }
        }
        
        internal static string FeedbackNodeEditor_PropertiesCommandGroupName {
            get {
                return ResourceManager.GetString("FeedbackNodeEditor_PropertiesCommandGroupName", resourceCulture);
            }
        }

        internal static string Icon {
            get {
                return ResourceManager.GetString("Icon", resourceCulture);
            }
        }

        internal static string NativeMethodIODescriptor_MinimumArraySizeNotSpecified {
            get {
                return ResourceManager.GetString("NativeMethodIODescriptor_MinimumArraySizeNotSpecified", resourceCulture);
            }
        }
        
        internal static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        internal static string SubVI {
            get {
                return ResourceManager.GetString("SubVI", resourceCulture);
            }
        }

        internal static string TestPanelDiagramPreviewViewModel_Label {
            get {
                return ResourceManager.GetString("TestPanelDiagramPreviewViewModel_Label", resourceCulture);
            }
        }

        internal static string TimingNodeViewModel_16BitCounterCounterSizeCommandChoiceName {
            get {
                return ResourceManager.GetString("TimingNodeViewModel_16BitCounterCounterSizeCommandChoiceName", resourceCulture);
            }
        }
        
        internal static string TimingNodeViewModel_32BitCounterCounterSizeCommandChoiceName {
            get {
                return ResourceManager.GetString("TimingNodeViewModel_32BitCounterCounterSizeCommandChoiceName", resourceCulture);
            }
        }
        
        internal static string TimingNodeViewModel_8BitCounterCounterSizeCommandChoiceName {
            get {
                return ResourceManager.GetString("TimingNodeViewModel_8BitCounterCounterSizeCommandChoiceName", resourceCulture);
            }
        }
        
        internal static string TimingNodeViewModel_CounterSizeCommandName {
            get {
                return ResourceManager.GetString("TimingNodeViewModel_CounterSizeCommandName", resourceCulture);
            }
        }
        
        internal static string TimingNodeViewModel_UnitTypeGalleryCommandName {
            get {
                return ResourceManager.GetString("TimingNodeViewModel_UnitTypeGalleryCommandName", resourceCulture);
            }
        }
        
        internal static string VIDocument_ConvertToProtectedDocumentCommandName {
            get {
                return ResourceManager.GetString("VIDocument_ConvertToProtectedDocumentCommandName", resourceCulture);
            }
        }
        
        internal static string VIDocument_NameConflictErrorMessage {
            get {
                return ResourceManager.GetString("VIDocument_NameConflictErrorMessage", resourceCulture);
            }
        }
        
        internal static string VIDocument_OverloadGroupCommandName {
            get {
                return ResourceManager.GetString("VIDocument_OverloadGroupCommandName", resourceCulture);
            }
        }
        
        internal static string VIPanelControl_ExcelNotInstalledErrorMessage {
            get {
                return ResourceManager.GetString("VIPanelControl_ExcelNotInstalledErrorMessage", resourceCulture);
            }
        }
        
        internal static string VIPanelControl_NoDataToExportErrorMessage {
            get {
                return ResourceManager.GetString("VIPanelControl_NoDataToExportErrorMessage", resourceCulture);
            }
        }
        
        internal static string VIPanelControl_UnableToOpenExcelErrorMessage {
            get {
                return ResourceManager.GetString("VIPanelControl_UnableToOpenExcelErrorMessage", resourceCulture);
            }
        }
            
        internal static string FixedPointConversionCommands_ProfileMenuPathName {
            get {
                return ResourceManager.GetString("FixedPointConversionCommands_ProfileMenuPathName", resourceCulture);
            }
        }
        
        internal static string FixedPointConversionCommands_ProfileMenuPathOnNodeMenuItemName {
            get {
                return ResourceManager.GetString("FixedPointConversionCommands_ProfileMenuPathOnNodeMenuItemName", resourceCulture);
            }
        }
        
        internal static string FixedPointConversionCommands_ProfilingGroupCommandLabel {
            get {
                return ResourceManager.GetString("FixedPointConversionCommands_ProfilingGroupCommandLabel", resourceCulture);
            }
        }
        
        internal static string FixedPointConversionCommands_ShowNumericTypeCommandName {
            get {
                return ResourceManager.GetString("FixedPointConversionCommands_ShowNumericTypeCommandName", resourceCulture);
            }
        }
    }
}
