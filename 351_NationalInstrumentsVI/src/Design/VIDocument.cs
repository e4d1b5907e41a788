/*
 * Supplies the abstract dataflow document for a virtual instrument. It takes its VirtualInstrument
 * from the envoy's definition, builds the panel, diagram, split and icon edit-control infos, and
 * fills the configuration pane and the Edit, Debug and Data menus with static shell commands.
 * Those static handlers find their target through the edit site's document envoy or through
 * GetActiveVirtualInstrument, and change the model inside transactions that they commit. Skin
 * state is kept across calls in _oldSkin, _oldSkins and _requiredSkinnableTypes. Panel recording
 * goes through a lazily built RecordingManager and the active top-level executable, and closing
 * resets data items, stops recording and detaches the window-manager handlers that
 * OnImportsSatisfied attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Runtime.InteropServices;
using Antlr.Runtime;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.LabVIEW.VI.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.Search;
using NationalInstruments.VI.SourceModel;
using System.Xaml;
using NationalInstruments.VI.Designer;
using NationalInstruments.Restricted;
using NationalInstruments.Common;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel.Envoys;
using LocalizedStrings = NationalInstruments.VI.Resources.LocalizedStrings;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// An abstract representation of the base LV VI Document.
    /// </summary>
    public abstract class VIDocument : DataflowDocument, IDataCaptureSource, ISkinUpdater, IDataRecordingProvider, IPartImportsSatisfiedNotification
    {
        // Note: These strings are persisted in user preferences, so they must not change.
        /// <summary>Preference ID for blockdiagram flag for opening the VI</summary>
        public const string StartOnDiagramPreference = "http://www.ni.com/LabVIEW.VI/StartOnDiagram";
        /// <summary> The binding keyword for defining the binding information for VIDocument</summary>
        public const string VIDocumentIdentifier = "VIDocument";
        /// <summary>
        /// Clipboard data format for block diagrams.
        /// </summary>
        public static readonly string BlockDiagramDataFormat = VIDiagramControl.ClipboardDataFormat;
        /// <summary>
        /// This prefix is used to ensure that all the command unique ids for VI document
        /// commands are unique amongst other command providers.
        /// </summary>
        public static readonly string VICommandsUniqueIdPrefix = "NI.VICommands:";
        /// <summary> String to use to show as the default filename for what NIDialogService would see as the displayFileName parameter</summary>
        internal static readonly string DefaultFileName = LocalizedStrings.VIDocumentType_DefaultDocumentName + ".gvi";
        /// <summary>
        /// Clipboard data format for front panels.
        /// </summary>
        public static readonly string FrontPanelDataFormat = VIPanelControl.ClipboardDataFormat;

        /// <summary>
        /// Create Sub VI From Selection Command
        /// </summary>
        public static readonly ShellRoutedCommand CreateSubVIFromSelectionCommand = DocumentCommands.CreateShellCommand(
            VICommandsUniqueIdPrefix + "CreateFromSelection",
            LocalizedStrings.VIDocument_CreateSubVIFromSelectionCommand_LabelTitle,
            typeof(VIDocument),
            "Designer/Resources/BlockDiagram/CreateSubVIFromSelection_32x32.png",
            "Designer/Resources/BlockDiagram/CreateSubVIFromSelection_16x16.png").
            WithMenuPath(MenuPathCommands.EditMenu).
            WithWeight(.41);

        /// <summary> ConvertToProtectedDocumentCommand </summary>
        public static readonly ICommandEx ConvertToProtectedDocumentCommand = new ShellRelayCommand(OnConvertToProtectedDocument, CanConvertToProtectedDocument)
        {
            UniqueId = VICommandsUniqueIdPrefix + "ConvertToProtectedDocument",
            LabelTitle = NationalInstruments.VI.Designer.Resources.VIMethodCallViewModelStrings.VIDocument_ConvertToProtectedDocumentCommandName,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/ConvertToProtectedVI_32x32.png"),
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/ConvertToProtectedVI_16x16.png"),
            MenuParent = MenuPathCommands.EditMenu,
            Weight = 0.9
        };

        /// <summary>
        /// Act as Primitive command for VIs
        /// </summary>
        public static readonly ICommandEx ActAsPrimitiveCommand = new ShellRelayCommand(OnActAsPrimitive, CanActAsPrimitiveAndUpdateValue)
        {
            UniqueId = VICommandsUniqueIdPrefix + "ActAsPrimitive",
            LabelTitle = "Act As Primitive",
            UIType = "checkBox"
        };

        /// <summary>
        /// Systems specific properties dialog command.
        /// </summary>
        public static readonly ICommandEx PropertiesDialogCommand = new ShellRelayCommand(HandlePropertiesDialog)
        {
            UniqueId = "NI.ShellCommands:PropertiesDialogCommand",
            LabelTitle = LocalizedStrings.VIDocument_PropertiesDialogCommand_LabelTitle,
            Weight = 0.95,
        };

        /// <summary>
        /// Systems specific capture settings dialog command.
        /// </summary>
        public static readonly ICommandEx CaptureSettingsCommand = new ShellRelayCommand(HandleCaptureSettingsDialog, CanOpenCaptureSettings)
        {
            UniqueId = "NI.ShellCommands:CaptureSettingsCommand",
            LabelTitle = LocalizedStrings.VIDocument_CaptureSettingsCommand_LabelTitle,
            Weight = .11,
            MenuParent = MenuPathCommands.DataMenu,
        };

        /// <summary>
        /// Toggles the VIs top level.
        /// </summary>
        public static readonly ICommandEx MakeTopLevelCommand = new ShellRelayCommand(OnMakeTopLevel, CanMakeTopLevel)
        {
            UniqueId = VICommandsUniqueIdPrefix + "TopLevel",
            LabelTitle = LocalizedStrings.VIDocument_MakeTopLevelCommand_LabelTitle,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(VIDocument), "Designer/Resources/FrontPanel/window.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(VIDocument), "Designer/Resources/FrontPanel/window.png"),
        };

        /// <summary>
        /// A SetOverloadGroup command that when executed sets whatever string is entered in the ConfigurationPane
        /// as the new OverloadGroup value into the moc/model.
        /// </summary>
        public static readonly ICommandEx OverloadGroupCommand = new ShellRelayCommand(OnSetOverloadGroup, UpdateOverloadGroup)
        {
            UniqueId = VIDocumentCommandUniqueIds.OverloadGroupCommandUniqueId,
            LabelTitle = NationalInstruments.VI.Designer.Resources.VIMethodCallViewModelStrings.VIDocument_OverloadGroupCommandName,
            UIType = "textBox"
        };

        /// <summary>
        /// This command is used to populate the Document menu with context specifc menu items.
        /// </summary>
        public static readonly ICommandEx FrontPanelValuesMenuPath = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanModifyFrontPanelValues)
        {
            UniqueId = VICommandsUniqueIdPrefix + "ResetControlValues",
            LabelTitle = LocalizedStrings.VIDocument_FrontPanelValuesMenuPath_LabelTitle,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_32x32.png"),
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_16x16.png"),
            MenuParent = MenuPathCommands.DataMenu
        };

        /// <summary>
        /// This represents the command that will copy all values in the front panel to their moc/model defaults.
        /// </summary>
        public static readonly ICommandEx SaveAllAsDefaultsCommand = new ShellRelayCommand(OnSaveAllAsDefaults, CanSaveAllAsDefaults)
        {
            UniqueId = VICommandsUniqueIdPrefix + "SetAllCurrentValuesAsDefault",
            LabelTitle = LocalizedStrings.VIDocument_SaveAllAsDefaultsCommand_LabelTitle,
            MenuParent = MenuPathCommands.DataMenu,
        };

        /// <summary>
        /// A command which causes the front panel contents to be reset to whatever they were when the VI was initially
        /// loaded into LabVIEW.  This is equivalent to the user opening the VI, clicking Reinitialize All To Default,
        /// and then closing the VI again.
        /// </summary>
        public static readonly ICommandEx RevertAllToDefaultsCommand = new ShellRelayCommand(OnRevertAllToDefaults, CanModifyFrontPanelValues)
        {
            UniqueId = VICommandsUniqueIdPrefix + "ResetAllControlValues",
            LabelTitle = LocalizedStrings.VIDocument_RevertAllToDefaultsCommand_LabelTitle,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_32x32.png"),
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetAll_16x16.png"),
            MenuParent = MenuPathCommands.DataMenu,
        };

        /// <summary>
        /// Gets path used for 'Panel Control' clipboard data format.
        /// </summary>
        public virtual string PanelControlClipboardDataFormat
        {
            // Derived documents may override this. DataElementsForCapture returns elements only
            // while this equals the VIPanelControl clipboard format, so an override with any other
            // format leaves capture with an empty element list.
            get { return FrontPanelDataFormat; }
        }

        /// <summary>
        /// Gets whether reentrancy of this VI graph design document is changeable by the user.
        /// </summary>
        protected virtual bool SupportsUserConfigurableReentrancySetting
        {
            // When false, CreateCommandContentForDocument leaves PropertiesDialogCommand out of
            // the Behavior group. The group itself is then omitted unless a feature toggle
            // supplies one of its other items.
            get { return true; }
        }
        
        /// <summary>
        /// An internal property to get the active virtual instrument.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The active virtual instrument.</returns>
        internal static VirtualInstrument GetActiveVirtualInstrument(ICompositionHost host)
        {
            // Walks from the host to the guessed edit site, then to its active editor and that
            // editor's document. A null at any link, or a document that is not a VIDocument, makes
            // the method return null, so callers receive null when no VI editor is active.
            var editsite = DocumentEditSite.GuessEditSite(host);
            if (editsite == null)
                return null;
            var editcontrol = editsite.ActiveDocumentEditor;
            if (editcontrol == null)
                return null;
            var controlInfo = editcontrol.EditorInfo;
            if ((controlInfo == null) || !(controlInfo.Document is VIDocument))
                return null;
            return ((VIDocument)controlInfo.Document).VirtualInstrument;
        }

        /// <summary>
        /// Returns the VirtualInstrument associated with this VI document.
        /// </summary>
        public VirtualInstrument VirtualInstrument { get; private set; }

        /// <summary>
        /// True if model is a html panel, false otherwise.
        /// </summary>
        internal bool IsHtmlPanel
        {
            get
            {
                // Reads through FrontPanel, which dereferences VirtualInstrument. It therefore
                // throws a NullReferenceException unless InitializeToEnvoy found a
                // VirtualInstrument definition.
                return (FrontPanel.IsHtmlPanel);
            }
        }

        /// <summary>
        /// Returns reference to block diagram referenced by VI.
        /// </summary>
        internal BlockDiagram BlockDiagram
        {
            // Has the same precondition as FrontPanel: VirtualInstrument must already be set by
            // InitializeToEnvoy.
            get { return VirtualInstrument.BlockDiagram; }
        }

        /// <summary>
        /// Gets the front panel of this VI.
        /// </summary>
        internal FrontPanel FrontPanel
        {
            get { return VirtualInstrument.FrontPanel; }
        }

        /// <summary>
        /// Gets the front panel editors open on this VI.
        /// </summary>
        public IEnumerable<VIPanelControl> VIPanelControls
        {
            // Filters the base Editors collection with a deferred OfType. Each enumeration
            // therefore sees the front panel editors open at that moment, not those open when the
            // property was read.
            get { return Editors.OfType<VIPanelControl>(); }
        }

        /// <inheritdoc/>
        public override void InitializeToEnvoy(Envoy envoy)
        {
            // The base is initialized before Definition is read. If Definition is not a
            // VirtualInstrument, the property stays null and no observer is registered, and
            // members that dereference VirtualInstrument must not be used.
            base.InitializeToEnvoy(envoy);

            VirtualInstrument = Definition as VirtualInstrument;
            if (VirtualInstrument != null)
            {
                VirtualInstrument.AddObserver(this);
            }
        }
        
        /// <summary>Gets the type to use for diagram controls on the document.</summary>
        protected override Type DiagramControlType
        {
            get { return typeof(VIDiagramControl); }
        }

        /// <summary>
        /// Gets or sets whether this Document supports VI Recording
        /// </summary>
        public static bool EnableVIRecording { get; set; }

        internal static void CreateRecordingCommandContentCore(DocumentEditControl documentEditControl, ICommandPresentationContext context)
        {
            // With recording enabled, the toolbar gets a Record group (continuous, timed and
            // capture-from-recording commands) plus a separate Stop button. Otherwise it gets only
            // a capture-from-document command with the panel-capture label, routed through this
            // designer.
            if (EnableVIRecording)
            {
                // One view model over this document, used as an IDataRecordingProvider, backs both
                // the start group and the stop button, so both read the same recording state.
                var viewModel = new DataRecordingProviderViewModel(documentEditControl.Document as IDataRecordingProvider);
                using (context.AddGroup(RecordingDataCommands.RecordDataCommand, new StartRecordingButtonLayoutFactory(viewModel)))
                {
                    context.Add(RecordingDataCommands.ContinuousRecordDataCommand);
                    context.Add(RecordingDataCommands.TimedRecordDataCommand);
                    context.Add(RecordingDataCommands.CaptureFromRecordingCommand);
                }
                context.Add(RecordingDataCommands.StopRecordDataCommand, new StopRecordingButtonFactory(viewModel));
            }
            else
            {
                var newCommand = new ShellCommandInstance(RecordingDataCommands.CaptureFromDocumentCommand)
                {
                    LabelTitle = NationalInstruments.DataManagement.Resources.LocalizedStrings.CapturePanelData
                };
                context.Add(newCommand.RouteThroughDesigner(documentEditControl));
            }
        }

        internal static void CreateToolBarDebuggingCommands(DocumentEditControl editControl, ICommandPresentationContext context)
        {
            // Adds the run button, then an abort button weighted 0.1. Both are routed through
            // editControl, so they act on that editor's document.
            DebuggingCommands.AddRunButton(context, null, editControl);

            var command = new ShellCommandInstance(DebuggingCommands.Abort) { Weight = 0.1 }.RouteThroughDesigner(editControl);
            context.Add(command, ShellToolBarButtonVisualFactory.NoMask);
        }

        private static bool UpdateOverloadGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Acts as the can-execute callback and also pushes the VI's current OverloadGroup into
            // the text-box parameter. The configuration pane therefore shows the stored value each
            // time command state is queried. It returns false with no edit control or a
            // non-VirtualInstrument definition; otherwise the result depends only on the editor
            // not being read-only.
            var editControl = site.EditControl;
            if (editControl != null)
            {
                var virtualInstrument = editControl.Document.Envoy.ReferenceDefinition as VirtualInstrument;
                if (virtualInstrument != null)
                {
                    var textParameter = parameter as TextCommandParameter;
                    textParameter.Value = virtualInstrument.OverloadGroup;
                    return DocumentEditControl.IsEditorNotReadOnly(site);
                }
            }
            return false;
        }

        private static void OnSetOverloadGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Writes the text entered in the configuration pane into the model inside one named
            // transaction, so the change lands as a single committed step.
            var virtualInstrument = site.EditControl.Document.Envoy.ReferenceDefinition as VirtualInstrument;
            var textParameter = parameter as TextCommandParameter;
            using (var transaction = virtualInstrument.TransactionManager.BeginTransaction("Set Overload Group"))
            {
                virtualInstrument.OverloadGroup = (string)textParameter.Value;
                transaction.Commit();
            }
        }

        private static void OnConvertToProtectedDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Log.Assert(2302912393, Restricted.FeatureToggles.VIFeatureToggles.IsConvertVIDocumentToProtectedEnabled, "OnConvertToProtectedDocument expects to be prototype level");
            // The site is marked busy for the whole conversion, and the busy state ends when the
            // using block disposes the returned object.
            using (site.SetBusy())
            {
                site.ActiveDocument.Envoy.ConvertToProtectedFile();
                return;
            }
        }

        [ExcludeFromCodeCoverage]
        private static void OnMakeTopLevel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Toggles IsTopLevel inside a transaction. If no active VI document is found, nothing
            // changes.
            var virtualInstrument = GetActiveVirtualInstrument(host);
            if (virtualInstrument != null)
            {
                using (var transaction = virtualInstrument.TransactionManager.BeginTransaction("Change Top Level"))
                {
                    virtualInstrument.IsTopLevel = !virtualInstrument.IsTopLevel;
                    transaction.Commit();
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private static bool CanMakeTopLevel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enables the command whenever an active VI exists. When the parameter is checkable,
            // it also copies IsTopLevel into IsChecked, so the menu item's check mark tracks the
            // model.
            var virtualInstrument = GetActiveVirtualInstrument(host);
            if (virtualInstrument == null)
            {
                return false;
            }

            var checkableParam = parameter as ICheckableCommandParameter;
            if (checkableParam != null)
            {
                checkableParam.IsChecked = virtualInstrument.IsTopLevel;
            }
            return true;
        }

        private static bool CanConvertToProtectedDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Requires the feature toggle, an editable editor and an active VI document. The envoy
            // must then offer an IProtectedFileService, must not already be Protected, must have
            // the VI model definition type, and must not already be overridden to the service's
            // protected type. For example, an envoy whose ProtectedFileState is Protected is
            // refused even when every other check passes.
            if (Restricted.FeatureToggles.VIFeatureToggles.IsConvertVIDocumentToProtectedEnabled &&
                DocumentEditControl.IsEditorNotReadOnly(site) &&
                site.ActiveDocument is VIDocument)
            {
                var envoy = site.ActiveDocument.Envoy;
                if (envoy == null)
                    return false;

                // Only the first registered protected-file service is consulted; its
                // ProtectedModelDefinitionType is the value compared against the envoy's
                // overriding type.
                var protectedFileService = envoy.QueryService<IProtectedFileService>().FirstOrDefault();
                return protectedFileService != null &&
                       envoy.ProtectedFileState != ProtectedFileState.Protected &&
                       envoy.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword &&
                       envoy.OverridingModelDefinitionType != protectedFileService.ProtectedModelDefinitionType;
            }
            return false;
        }

        private static void HandlePropertiesDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // An IOverridePropertiesDialog service on the envoy, when present, takes over
            // completely, and the default VI properties dialog is not created.
            var overrideDialog = site.EditControl.Document.Envoy.QueryService<IOverridePropertiesDialog>().FirstOrDefault();
            if (overrideDialog != null)
            {
                overrideDialog.HandlePropertiesDialog(parameter, host, site);
                return;
            }

            var dialog = VIPropertiesDialogViewModel.CreateDialogWithExecution(site, site.EditControl.Document, NationalInstruments.VI.Resources.LocalizedStrings.VIPropertiesDialog_Title);

            // Need to use DoDialog as OK on the dialog handles transaction
            // and DoDialog makes sure to undo transactions not committed when dialog is closed.
            dialog.DoDialog();
        }

        private static void HandleCaptureSettingsDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The capture settings dialog is built for the edit control's document and shown at
            // once.
            var dialog = new CaptureSettingsDialog(site, site.EditControl.Document);
            dialog.DoShowDialog();
        }

        private static bool CanOpenCaptureSettings(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled only when there is an edit control and its document is a VIDocument.
            if(site.EditControl == null || !(site.EditControl.Document is VIDocument))
            {
                return false;
            }

            return true;
        }

        private static bool CanActAsPrimitiveAndUpdateValue(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Like UpdateOverloadGroup, this also refreshes the UI value. After the toggle,
            // read-only and active-document checks pass, it writes the current ActAsPrimitive flag
            // into the checkbox parameter. Only then does it make the final check that the envoy's
            // model definition type is the VI keyword.
            if (!Restricted.FeatureToggles.VIFeatureToggles.IsVIActsAsPrimitiveCommandEnabled || 
                !DocumentEditControl.IsEditorNotReadOnly(site) ||
                !(site.ActiveDocument is VIDocument))
            {
                return false;
            }

            // site.ActiveDocument and site.EditControl.Document are checked separately, and both
            // must be VIDocuments for the command to be enabled.
            var editControl = site.EditControl;
            if ((editControl == null) || !(editControl.Document is VIDocument))
            {
                return false;
            }

            var virtualInstrument = editControl.Document.Envoy.ReferenceDefinition as VirtualInstrument;
            if (virtualInstrument != null)
            {
                ((ValueCommandParameter)parameter).Value = virtualInstrument.ActAsPrimitive;
            }

            // A missing envoy disables the command, and so does any model definition type other
            // than the VI keyword.
            var env = editControl.Document.Envoy;
            if (env == null)
            {
                return false;
            }

            return env.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword;
        }

        private static void OnActAsPrimitive(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Log.Assert(602213161, Restricted.FeatureToggles.VIFeatureToggles.IsVIActsAsPrimitiveCommandEnabled, "OnConvertToProtectedDocument expects to be prototype level");
            // Flips the flag through SetActAsPrimitive inside a committed transaction, so each
            // execution turns the checkbox state to its opposite.
            var virtualInstrument = site.EditControl.Document.Envoy.ReferenceDefinition as VirtualInstrument;
            using (var transaction = virtualInstrument.TransactionManager.BeginTransaction("Set Prevent Edit"))
            {
                virtualInstrument.SetActAsPrimitive(!virtualInstrument.ActAsPrimitive);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Create command content for document's commands.
        /// </summary>
        /// <param name="context">The context to which commands should be added.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Base content is added first. This method then adds configuration-pane groups, the
            // panel tab, documentation and control-reference content, and finally the menu
            // entries.
            base.CreateCommandContentForDocument(context);

            using (context.AddConfigurationPaneContent())
            {
                // The outer condition is the OR of the three inner ones, so the Behavior group is
                // created only when at least one item will be placed in it.
                if (SupportsUserConfigurableReentrancySetting
                    || Restricted.FeatureToggles.MocCommonFeatureToggles.IsCreatingModesAndOverloadsEnabled
                    || Restricted.FeatureToggles.VIFeatureToggles.IsVIActsAsPrimitiveCommandEnabled)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        if (SupportsUserConfigurableReentrancySetting)
                        {
                            context.Add(PropertiesDialogCommand);
                        }
                        if (Restricted.FeatureToggles.MocCommonFeatureToggles.IsCreatingModesAndOverloadsEnabled)
                        {
                            context.Add(OverloadGroupCommand);
                        }

                        if (Restricted.FeatureToggles.VIFeatureToggles.IsVIActsAsPrimitiveCommandEnabled)
                        {
                            context.Add(ActAsPrimitiveCommand);
                        }
                    }
                }

                // The localization preview group appears only when the envoy has a localizable
                // document.
                if (LocalizationServices.HasLocalizableDocument(this.Envoy))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LocalizationGroupCommand))
                    {
                        context.Add(DocumentCommands.PreviewLocalizedDocumentCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    };
                }
            }

            // The panel tab content is built only when a VirtualInstrument exists, because the
            // tab-order editor below reads its FrontPanel.
            if(VirtualInstrument != null)
            {
                PanelCommonCommands.AddPanelTabHeader(context);
                using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
                {
                    using (context.AddGroup(GuidelineLayoutCommands.CanvasGroupCommand))
                    {
                        context.Add(PanelCommands.BackgroundBrushCommand, ColorBoxFactory.ForConfigurationPane);
                    }
                    using (context.AddGroup(GuidelineLayoutCommands.PanelLayoutGroupCommand))
                    {
                        // The tab-order editor is bound to the front panel through a direct cast
                        // to LayoutControlModel, which throws InvalidCastException if the panel is
                        // not one.
                        context.Add(TabOrderCommands.TabOrderChangeCommand 
                            .SetParameter(new TabOrderSetCommandParameter(){Owner = (LayoutControlModel)VirtualInstrument.FrontPanel}),                             
                            new TabOrderItemsEditorVisualFactory());
                    }
                    using (context.AddGroup(WindowedPanelCommands.WindowGroupCommand))
                    {
                        context.Add(CommandHelpers
                            .CreateAdjacentSeparator(GuidelineLayoutCommands.CanvasSizeGroupCommand, false));
                        // Native front panels get canvas size, window startup location, top and
                        // left position and screen index. Any other panel gets only a two-column
                        // width and height group.
                        if (FrontPanel is NativeFrontPanel)
                        {                
                            WindowedPanelCommands.AddCanvasSizeCommands(context);
                            context.Add(CommandHelpers.CreateAdjacentSeparator(WindowedPanelCommands.WindowStartupLocationCommand, false));
                            context.Add(WindowedPanelCommands.WindowStartupLocationCommand);
                            context.Add(WindowedPanelCommands.WindowTopCommand, WindowedPanelCommands.WindowPositionNumericTextBoxFactory);
                            context.Add(WindowedPanelCommands.WindowLeftCommand, WindowedPanelCommands.WindowPositionNumericTextBoxFactory);
                            context.Add(WindowedPanelCommands.ScreenIndexCommand);
                        }
                        else
                        {
                            using (context.AddGroup(GuidelineLayoutCommands.CanvasSizeGroupCommand, NColumnLayoutFactory.ForConfigurationPaneTwoColumn))
                            {
                                context.Add(PanelCommands.WidthCommand, PanelCommands.CanvasSizeNumericTextBoxFactory);
                                context.Add(PanelCommands.HeightCommand, PanelCommands.CanvasSizeNumericTextBoxFactory);
                            }
                        }
                    }
                }
            }

            // Documentation content is added whether or not VirtualInstrument is null; the value
            // is passed through as it stands.
            VIUserCreatedDocumentationCommands.AddCommandContent(context, VirtualInstrument);

            // Control-reference content is added only when the document or its target supports
            // control references.
            if (ControlReferenceCommands.DoesDocumentOrTargetSupportControlReference(this))
            {
                using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ProgrammingAssistanceGroupCommand))
                    {
                        context.Add(ControlReferenceCommands.CreatePanelReferenceCommand
                            .SetParameter(VirtualInstrument.FrontPanel));
                    }
                }
            }

            // Add Menu content
            using (context.AddMenuContent())
            {
                context.Add(DocumentCommands.EditIconCommand);

                // Menu items are ordered by weight. The Edit separators at 0.4 and 0.5 enclose
                // CreateSubVIFromSelectionCommand, declared at 0.41, and the protected-conversion
                // command, declared at 0.9, falls after the second separator.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.4,
                    MenuParent = MenuPathCommands.EditMenu
                });
                context.Add(CreateSubVIFromSelectionCommand);
                context.Add(DocumentCommands.CreateCodeSnippetCommand);
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.5,
                    MenuParent = MenuPathCommands.EditMenu
                });
                // The protected-conversion menu item uses the same toggle as
                // CanConvertToProtectedDocument, so it is not listed at all while that toggle is
                // off.
                if (Restricted.FeatureToggles.VIFeatureToggles.IsConvertVIDocumentToProtectedEnabled)
                {
                    context.Add(ConvertToProtectedDocumentCommand);
                }

                //Add Debug Menu contents
                context.Add(DebuggingCommands.Run);
                context.Add(DebuggingCommands.Pause);                
                context.Add(DebuggingCommands.Abort);

                // Data menu contents
                context.Add(MenuPathCommands.DataMenu);

                // Data menu weights run: capture 0.1, capture settings 0.1, separator 0.2, revert
                // 0.25, save 0.3, separator 0.5, revert all 0.6, save all 0.7. The capture entry
                // has its small image set to null.
                context.Add(new ShellCommandInstance(CaptureCommand)
                {
                    Weight = 0.1,
                    MenuParent = MenuPathCommands.DataMenu,
                    SmallImageSource = null,
                });

                // The weight passed here is 0.1, in place of the 0.11 given in the command's
                // declaration.
                context.Add(CaptureSettingsCommand.SetWeight(.1));
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.2,
                    MenuParent = MenuPathCommands.DataMenu,
                });

                context.Add(new ShellCommandInstance(MocCommon.Design.DefaultValueCommands.RevertToDefaultCommand)
                            {
                                LabelTitle = MocCommonStrings.DefaultValueCommands_RevertToDefaultsCommand_LabelTitle,
                                MenuParent = MenuPathCommands.DataMenu,
                                Weight = 0.25,
                            });
                context.Add(new ShellCommandInstance(MocCommon.Design.DefaultValueCommands.SaveAsDefaultCommand)
                            {
                                LabelTitle = MocCommonStrings.DefaultValueCommands_SaveAsDefaultsCommand_LabelTitle,
                                MenuParent = MenuPathCommands.DataMenu,
                                Weight = 0.3,
                            });
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    MenuParent = MenuPathCommands.DataMenu,
                    Weight = 0.5,
                });
                context.Add(RevertAllToDefaultsCommand.SetWeight(.6));
                context.Add(SaveAllAsDefaultsCommand.SetWeight(.7));
            }
        }

        #region IDataCapture Support
        /// <summary>
        /// Indicates whether this document can be captured.
        /// </summary>
        public virtual bool CanCapture
        {
            get
            {
                // Delegates to RecordingDataCommands with a fresh read of DataElementsForCapture,
                // so the answer reflects the controls and data items present now.
                return RecordingDataCommands.CanBeCapturedFromDocument(DataElementsForCapture);
            }
        }
        /// <summary>
        /// Gets the list of elements that are bound.
        /// </summary>
        public IEnumerable<IDataElement> DataElementsForCapture
        {
            get
            {
                // The timestamp is taken when the property is read, before the deferred Select
                // runs, so every element in one enumeration carries the same instant. There is no
                // VI, or the panel clipboard format differs from VIPanelControl's, gives an empty
                // list.
                PrecisionDateTime timestamp = PrecisionDateTime.UtcNow;
                if(VirtualInstrument != null && PanelControlClipboardDataFormat == VIPanelControl.ClipboardDataFormat)            
                {
                    return VirtualInstrument.GetControlsWithDataItems().Select(
                        control => new ControlDataElement(control.DataItem, control.Control, this, timestamp));
                }
                return new List<IDataElement>();

            }
        }
        /// <summary>
        /// Gets the name of the capture menu item.
        /// </summary>
        public ICommandEx CaptureCommand
        {
            get
            {
                // Each read returns a new instance wrapping CaptureFromDocumentCommand with the
                // panel-capture label; the menu code above wraps it again with its own weight and
                // parent.
                return new ShellCommandInstance(DataManagement.Design.RecordingDataCommands.CaptureFromDocumentCommand)
                {
                    LabelTitle = NationalInstruments.DataManagement.Resources.LocalizedStrings.CapturePanelData
                };
            }
        }

        #endregion IDataCapture Support
        
        #region IDocument Requirements
        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            if (VirtualInstrument == null)
            {
                // if VI is not available, let the base class create a default edit control.
                return null;
            }

            // The order of resultList matters: InitialEditorIndex chooses index 0 or 1. The panel
            // entry must therefore stay first and the standalone diagram entry second, with the
            // split view and icon editor at 2 and 3.
            var resultList = new List<IDocumentEditControlInfo>();
            IDocumentEditControlInfo panelEditControl = null;
            IDocumentEditControlInfo diagramEditControl = null;

            // Both calls create separate panel infos. The one held in diagramEditControl is added
            // at index 0, and the one in panelEditControl is handed to the split view.
            diagramEditControl = CreatePanelEditControl();
            panelEditControl = CreatePanelEditControl();
            
            resultList.Add(diagramEditControl);

            IDocumentEditControlInfo diagramEditControlInfo;
            IDocumentEditControlInfo diagramEditControlInfoForSplit;

            // For a locked document, both diagram infos use VIEmptyEditControl in place of the
            // diagram editor. In both branches the standalone entry shows RootDiagram, while the
            // split view's entry shows BlockDiagram.
            if (!IsLocked)
            {
                diagramEditControlInfo = new VIDiagramDocumentEditControlInfo("NI.VI.VIDiagramEditor", this, VirtualInstrument.RootDiagram, null,
                    LocalizedStrings.VIDocument_Diagram, "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png", "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png", "Designer/Resources/BlockDiagram/G_Diagram.xml");

                diagramEditControlInfoForSplit = new VIDiagramDocumentEditControlInfo("NI.VI.VIDiagramEditor", this, VirtualInstrument.BlockDiagram, null,
                    LocalizedStrings.VIDocument_Diagram, "Diagram", 
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png", "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png", "Designer/Resources/BlockDiagram/G_Diagram.xml");
            }
            else
            {
                diagramEditControlInfo = new DocumentEditControlInfo<VIEmptyEditControl>("NI.VI.VIEmptyEditor", this, VirtualInstrument.RootDiagram, null, 
                    LocalizedStrings.VIDocument_Diagram, "Diagram", 
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png", "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");

                diagramEditControlInfoForSplit = new DocumentEditControlInfo<VIEmptyEditControl>("NI.VI.VIEmptyEditor", this, VirtualInstrument.BlockDiagram, null,
                    LocalizedStrings.VIDocument_Diagram, "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png", "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
            }
            // Both diagram infos get the diagram clipboard format whether or not the document is
            // locked.
            diagramEditControlInfo.ClipboardDataFormat = VIDiagramControl.ClipboardDataFormat;
            diagramEditControlInfoForSplit.ClipboardDataFormat = VIDiagramControl.ClipboardDataFormat;
            resultList.Add(diagramEditControlInfo);

            // The split view pairs the second panel info with the split diagram info built above.
            var splitEditInfo = new SplitEditControlInfo("NI.SplitEditControl", this, null, null, panelEditControl, diagramEditControlInfoForSplit);
            resultList.Add(splitEditInfo);

            // The icon and connector pane editor is listed in the editor selector but is not
            // activated through the keyboard.
            var iconDocumentEdit = new IconAndConnectorPaneDocumentEditControlInfo<IconAndConnectorPaneDocumentEditViewModel, NationalInstruments.Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl>
                ("NI.VI.VIIconDocumentEditor", this, VirtualInstrument, NationalInstruments.PlatformFramework.Resources.LocalizedStrings.IconEditControlInfo_IconEditorControlName,
                    "Icon", "Designer/Resources/FrontPanel/OpenToIcon_32x32.png", "Designer/Resources/FrontPanel/OpenToIcon_16x16.png", "Designer/Resources/IconEditor.xml")
                {
                    ActivateViaKeyboard = false,
                    ShowInSelector = true,
                };
            resultList.Add(iconDocumentEdit);

            return resultList;
        }

        /// <summary>
        /// Creates the edit control info for the panel of this VI.
        /// </summary>
        protected virtual IDocumentEditControlInfo CreatePanelEditControl()
        {
            // Html panels are told apart from native panels by name and clipboard format.
            string panelName = "Panel";
            // The defaults describe a native panel. The front panel itself is supplied below
            // through a lambda, so VirtualInstrument.FrontPanel is read when the info asks for it,
            // not when the info is built.
            string panelFormat = VIPanelControl.ClipboardDataFormat;

            if (IsHtmlPanel)
            {
                panelName = "HtmlPanel";
                panelFormat = VIPanelControl.NativeHtmlClipboardFormat;
            }

            var panelEditControlInfo = new VIPanelDocumentEditControlInfo("NI.VI.VIPanelEditor", this, null, 
                () => { return VirtualInstrument.FrontPanel; }, LocalizedStrings.VIDocument_Panel, panelName, 
                "Designer/Resources/FrontPanel/OpenToPanel_32x32.png", "Designer/Resources/FrontPanel/DesignPanel_24x24.png",
                "Designer/Resources/FrontPanel/OpenToPanel_16x16.png", "Designer/Resources/FrontPanel/G_Panel.xml");
            panelEditControlInfo.ClipboardDataFormat = panelFormat;

            return panelEditControlInfo;
        }

        private static bool CanSaveAllAsDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Adds to CanModifyFrontPanelValues the rule that the active dataflow document must
            // not be locked. RevertAllToDefaultsCommand uses CanModifyFrontPanelValues alone, so
            // reverting stays allowed on a locked VI while saving does not.
            var doc = site.ActiveDocument as DataflowDocument;
            return doc != null && !doc.IsLocked && CanModifyFrontPanelValues(parameter, host, site);
        }

        private static void OnSaveAllAsDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Copies from the active document's current dataset into the VI's default dataset,
            // using CopyMatchingFrom within one transaction with an empty name.
            VirtualInstrument virtualInstrument = GetActiveVirtualInstrument(host);
            using (var transaction = virtualInstrument.TransactionManager.BeginTransaction(string.Empty))
            {
                var dspace = virtualInstrument.GetDefaultDataSet();
                dspace.CopyMatchingFrom(((VIDocument)site.ActiveDocument).CurrentDataSet);

                transaction.Commit();
            }
        }

        private IEditDataspace CurrentDataSet
        {
            get
            {
                // Read from DataflowFunctionDefinition on every access, so it is never cached on
                // the document.
                return DataflowFunctionDefinition.GetCurrentDataSet();
            }
        }

        private static void OnRevertAllToDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Resolves the VI through GetActiveVirtualInstrument and then shares the reset logic
            // that FinalizeCloseInternal also uses.
            RevertAllToDefaults(GetActiveVirtualInstrument(host));
        }

        private static void RevertAllToDefaults(VirtualInstrument vi)
        {
            // A non-user transaction keeps resetting values out of the undo history. This method also runs at
            // close time.
            using (var transaction = vi.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
            {
                // Every data item of the VI is reset, and all resets land in the single non-user
                // transaction committed below.
                foreach (DataItem item in vi.DataItems)
                {
                    item.ResetToDefault();
                }
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public override int InitialEditorIndex
        {
            // Index 1 is the standalone diagram entry of CreateDefaultEditControls and 0 is the
            // panel entry. The preference is read again on every call.
            get
            {
                // start on block diagram if so requested
                return StartOnDiagram ? 1 : 0;
            }
        }
        #endregion

        #region Preferences

        /// <summary>User preference for start on diagram or not</summary>
        public static bool StartOnDiagram
        {
            get
            {
                // Defaults to false when the preference has never been stored. The key is
                // StartOnDiagramPreference, which must stay unchanged for stored values to be
                // found.
                return PreferencesHelper.Instance.GetPreference(StartOnDiagramPreference, false);
            }
            set
            {
                PreferencesHelper.Instance.SetPreference(StartOnDiagramPreference, value);
            }
        }

        /// <summary>User preference for displaying the Unplaced Items Tip.</summary>
        public static bool ShowUnplacedItemsTip
        {
            get
            {
                // The key is built from typeof(VIDocument), not the runtime type, so every derived
                // document shares this one preference. It defaults to true.
                return PreferencesHelper.GetPreference(typeof(VIDocument), "ShowUnplacedItemsTip", true);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(VIDocument), "ShowUnplacedItemsTip", value);
            }
        }

        #endregion

        /// <summary> Gets the binding keywords available for the VIdocument. </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                // The VI binding keyword is appended after the base keywords, so the base keywords
                // keep their order and positions.
                return base.BindingKeywords.Concat(new[] {
                    VIDocumentBindingKeyword
                });
            }
        }

        /// <summary> The binding keyword for defining the binding information for VIDocument</summary>
        public static readonly BindingKeyword VIDocumentBindingKeyword = new BindingKeyword(VIDocumentIdentifier, @"http://www.ni.com/LabVIEW.VI");

        private static bool CanModifyFrontPanelValues(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Requires an open VI document that is neither running nor reserved, and a default
            // dataset with at least one property name. For example, an idle VI whose default
            // dataset has no properties still disables resetting and saving defaults.
            VIDocument document = site.ActiveDocument as VIDocument;
            bool canModifyFrontPanelValue = document != null && document.IsOpen && (document.VirtualInstrument != null) && !document.QueryActiveRunningOrReserved();
                        
            if (canModifyFrontPanelValue)
            {
                IEditDataspace defaultDataspace = document.VirtualInstrument.GetDefaultDataSet();
                canModifyFrontPanelValue = defaultDataspace != null && defaultDataspace.PropertyNames.Any();
            }
            return canModifyFrontPanelValue;
        }

        /// <inheritdoc />
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Returns a single overlay help entry for the document area.
            return new List<DocumentOverlayHelpContent>
            {
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Document, "NI.OverlayHelp:DocumentVI", LocalizedStrings.OverlayHelpVI_DocumentDescriptionTitle)
            };
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="sender">The sender of the command executed.</param>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">When this method returns, True if the command was handled; False otherwise.</param>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // When a target is picked in the target selector, UseSameTab is set to true only if
            // this VI is not running or reserved. The pattern match needs both the choice
            // parameter and a TargetInformation choice. Every command, this one included, then
            // goes on to the base handler.
            if (command == NationalInstruments.Restricted.Shell.TargetSelectorViewModel.SelectedTarget)
            {
                if(commandParameter is ChoiceCommandParameter choiceCommandParam &&
                    choiceCommandParam.SelectedChoice is NationalInstruments.Restricted.Shell.TargetInformation targetInformation)
                {
                    targetInformation.UseSameTab = !QueryActiveRunningOrReserved();
                }
            }
            base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }


        #region ISkinUpdater Members

        /// <summary>
        /// Control types whose skin dictionaries panels should carry. A type is removed during an
        /// update when it has no skin URI or its skin fails to load.
        /// </summary>
        private readonly HashSet<Type> _requiredSkinnableTypes = new HashSet<Type>();
        /// <summary>
        /// Skin URIs merged into panel resources for the current skin. They are removed from every
        /// canvas when the skin changes, and they stop the same URI from being merged twice.
        /// </summary>
        private readonly HashSet<Uri> _oldSkins = new HashSet<Uri>();

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        protected VIDocument()
        {
            // The RecordingManager is built on first use, and the lambda reads Host at that
            // moment, not during construction. FinalizeCloseInternal disposes the manager only if
            // it was created.
            _recordingManager = new Lazy<RecordingManager>(() => new RecordingManager(false, this, Host));
        }

        /// <summary>
        /// returns true if this ISkinUpdater has front panel or panel i.e false for tlb and null panel
        /// </summary>
        public bool SupportsSkinning
        {
            // Reports true for every VI document, whatever its panel kind.
            get { return true; }
        }

        private IEnumerable<string> UpdateFrontPanelSkins(string controlSkin, IEnumerable<Type> types)
        {
            // Works in two phases. When the skin name differs from _oldSkin, every merged
            // dictionary whose Source matches a URI in _oldSkins is removed from each panel
            // canvas, and _oldSkins is emptied. Each type in types is then resolved to a URI,
            // newly seen URIs are merged into every canvas, and the required types come back as
            // URI strings.
            bool needRecompile = false;
            Dictionary<Type, Uri> typeToURI = new Dictionary<Type, System.Uri>();

            // needRecompile is set only when a previous skin name was non-empty. For example,
            // moving from null to A merges skins without recompiling, while moving from A to B
            // also triggers a recompile.
            if (controlSkin != _oldSkin)
            {
                IEnumerable<FrontPanelCanvas> canvases = Editors.OfType<IFrontPanelEditControl>()
                                                            .Select(editor => editor.FrontPanelCanvas)
                                                            .Where(canvas => canvas != null);
                // We've got a new skin.  First remove all skin references for all control types
                foreach (FrontPanelCanvas canvas in canvases)
                {
                    foreach (var oldSkin in _oldSkins)
                    {
                        // Matching uses ordinal comparison of the Source string against the URI
                        // string. A dictionary without a Source compares as null and never
                        // matches.
                        ResourceDictionary dict = (from ResourceDictionary d in canvas.Resources.MergedDictionaries
                            where string.Compare(d.Source?.ToString(), oldSkin.ToString(), StringComparison.Ordinal) == 0
                            select d).FirstOrDefault();

                        if (dict != null)
                        {
                            canvas.Resources.MergedDictionaries.Remove(dict);
                        }
                    }
                }

                _oldSkins.Clear();
                needRecompile = !string.IsNullOrEmpty(_oldSkin);
                _oldSkin = controlSkin;
            }

            List<Type> typesToTransform = new List<Type>();

            // A type whose URI is null leaves the required set. A URI already in _oldSkins is not
            // recorded again, so if two types resolve to one URI, only the first type is queued
            // for merging.
            foreach (Type type in types)
            {
                Uri uri = SkinHelpers.GetSkinUri(this.Host, controlSkin, false, type);
                typeToURI[type] = uri;
                if (uri != null)
                {
                    if (_oldSkins.Add(uri))
                    {
                        typesToTransform.Add(type);
                    }
                }
                else
                {
                    _requiredSkinnableTypes.Remove(type);
                }
            }

            // Canvases are queried again here because the removal phase may not have run. Each
            // canvas receives every URI queued in typesToTransform.
            IEnumerable<FrontPanelCanvas> panels = Editors.OfType<IFrontPanelEditControl>()
                                                    .Select(editor => editor.FrontPanelCanvas)
                                                    .Where(canvas => canvas != null);
            foreach (FrontPanelCanvas canvas in panels)
            {
                foreach (var type in typesToTransform)
                {
                    // The URI is read from typeToURI for each canvas, so after a load failure on
                    // one canvas, later canvases skip that type.
                    var uri = typeToURI[type];

                    if (uri != null)
                    {
                        try
                        {
                            SkinHelpers.AddSkinToResourcesUnsafe(this.Host, canvas.Resources, uri);
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            // On a load failure, the type's URI is nulled, the type leaves the
                            // required set and the URI is forgotten. A later update retries it
                            // only if the type is added again.
                            typeToURI[type] = null;
                            _requiredSkinnableTypes.Remove(type);
                            _oldSkins.Remove(uri);
                        }
                    }
                }
            }

            if (needRecompile)
            {
                // A recompile is requested only after the skin has actually changed from a
                // non-empty name, and only after the new dictionaries were merged.
                TriggerRecompile();
            }

            // The indexer assumes every remaining required type was in `types`.
            return _requiredSkinnableTypes.Select(type => typeToURI[type].ToString());
        }

        /// <summary>
        /// Pre-initializes a PanelControl with all applicable skins.
        /// </summary>
        public void InitializeFrontPanelSkin(FrontPanelCanvas frontPanelCanvas)
        {
            // Merges the current skin's URI for every required type into one new canvas, using
            // _oldSkin as the skin name. Failures are skipped type by type, and _oldSkins is not
            // changed.
            foreach (var type in _requiredSkinnableTypes)
            {
                var uri = SkinHelpers.GetSkinUri(this.Host, _oldSkin, false, type);

                if (uri != null)
                {
                    try
                    {
                        SkinHelpers.AddSkinToResourcesUnsafe(this.Host, frontPanelCanvas.Resources, uri);
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        // Ignore if we can't initialize the skin for this type.
                    }
                }
            }
        }

        /// <summary>
        /// Update the skin on all front panels in this document.
        /// </summary>
        public IEnumerable<string> UpdateSkinsForSkinChange(string controlSkin)
        {
            // ToArray takes a snapshot because UpdateFrontPanelSkins removes types from
            // _requiredSkinnableTypes while iterating types. Iterating the set directly would
            // throw InvalidOperationException.
            return UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.ToArray());
        }

        /// <summary>
        /// Update the skin on all front panels in this document--taking into account a new
        /// control that was just created.
        /// </summary>
        public IEnumerable<string> UpdateSkinsForNewElement(string controlSkin, Type type)
        {
            // The new type is skinned for this call only. Unless AddRequiredSkin added it earlier,
            // it stays out of the required set and out of the returned strings.
            return UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.Union(Enumerable.Repeat(type, 1)).ToArray());
        }

        /// <summary>
        /// Add the panel control type to the list of control types we support.
        /// </summary>
        public void AddRequiredSkin(Type t)
        {
            // Adding a type that is already present leaves the set unchanged.
            if (!_requiredSkinnableTypes.Contains(t))
            {
                _requiredSkinnableTypes.Add(t);
            }
        }

        /// <summary>
        /// Clear the list of skin controls for this VI document 
        /// </summary>
        public void ClearRequiredSkins()
        {
            // Only the type set is cleared. Dictionaries already merged into canvases and the URIs
            // in _oldSkins are left as they are.
            _requiredSkinnableTypes.Clear();
        }
        #endregion

        #region IDataRecordingProvider Members

        bool IDataRecordingProvider.IsEnabled
        {
            // Mirrors the static EnableVIRecording, so every VI document reports the same value.
            get { return EnableVIRecording; }
        }

        /// <summary>
        /// Start recording controls to the specified log file.
        /// </summary>
        public void StartRecording(string logFilePath, string groupName, PrecisionDateTime timestamp, RecordingCompleteCallback onComplete)
        {
            // Collects, for each capturable control element, the name of the VI data item with the
            // same Name. It then starts the recording manager with onComplete and asks the active
            // top-level executable to record.
            var recordItems = new List<string>();
            // controls is deferred and is enumerated twice, in the loop and in the Select passed
            // below. Each pass builds new element objects from the single DataElementsForCapture
            // read made here.
            var controls = DataElementsForCapture.Where(dataElement => dataElement.CanIncludeInDocumentCapture()).Cast<ControlDataElement>();
            foreach (var dataElement in controls)
            {
                var dataItem = VirtualInstrument.DataItems.FirstOrDefault(d => d.Name == dataElement.ControlName);
                if (dataItem != null)
                {
                    recordItems.Add(dataItem.Name);
                }
            }
            _recordingManager.Value.Start(onComplete);
            var executable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;
            // The callback turns the ANSI name of length len into a string, or null when len is 0,
            // and passes it to Finish. Keeping the delegate in a field keeps it reachable after
            // this method returns.
            _onRecordComplete = (IntPtr name, int len) =>
            {
                var s = len == 0 ? null : Marshal.PtrToStringAnsi(name, len); 
                _recordingManager.Value.Finish(s);
            };
            // The executable receives data item names and control element names as two separate
            // arrays. Without an active executable, no recording call is made.
            executable?.StartPanelRecording(Host, logFilePath, timestamp, recordItems.ToArray(), controls.Select(c => c.Name).ToArray(), _onRecordComplete);
        }

        /// <summary>
        /// Stop recording data to the log file.
        /// </summary>
        public void StopRecording()
        {
            // Nothing happens when there is no active top-level executable that supports panel
            // recording.
            var executable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;
            executable?.StopPanelRecording();
        }

        /// <summary>
        /// Returns true if recording is supported.
        /// </summary>
        public bool CanRecord()
        {
            var executable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;

            // Recording needs the global flag, an executable running as top level, and no
            // recording already in progress on it.
            return EnableVIRecording && executable != null && executable.IsRunInProgressAsTopLevel && !executable.IsRecording;
        }

        /// <summary>
        /// Gets the recording status.
        /// </summary>
        public IRecordingStatus RecordingStatus
        {
            get
            {
                // Reading this creates the RecordingManager if it does not exist yet.
                return _recordingManager.Value;
            }
        }

        /// <summary>
        /// Name of the skin last applied; null until the first update.
        /// </summary>
        private string _oldSkin;
        private RecordCompleteCallback _onRecordComplete;
        private readonly Lazy<RecordingManager> _recordingManager;

        /// <summary>
        /// Gets the bytes per second of the front panel.
        /// </summary>
        public double Throughput
        {
            get
            {
                // Reports zero in every case.
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Performs a set of common tasks required to close the active VI document.
        /// </summary>
        /// <param name="removeFromProject">'true' if the closed VI document needs to be removed from the project, otherwise 'false'.</param>
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Data items are reset to defaults first. Recording is then stopped and the manager
            // disposed, the window-manager handlers removed, and the base close runs last.
            if (VirtualInstrument != null)
            {
                RevertAllToDefaults(VirtualInstrument);
            }

            if (RecordingStatus.IsRecording)
            {
                StopRecording();
            }

            if (_recordingManager.IsValueCreated)
            {
                _recordingManager.Value.Dispose();
            }

            // Detaches the same two handlers that OnImportsSatisfied attached, using the same
            // event names.
            var windowManager = Host.GetSharedExportedValueOrDefault<IWindowManager>();
            WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.RemoveHandler(windowManager, "WindowShown", HandleWindowShown);
            WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.RemoveHandler(windowManager, "WindowClosed", HandleWindowsClosed);

            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <summary>
        /// Gets the data names.
        /// </summary>
        public IEnumerable<Tuple<string, NationalInstruments.DataTypes.ValriTor?>> DataNamesAndTypes
        {
            get
            {
                // Deferred: the names and data types of capturable elements, read again on each
                // enumeration.
                var tuple = from ele in DataElementsForCapture.Where(elm => elm.CanIncludeInDocumentCapture())
                            select new Tuple<string, NationalInstruments.DataTypes.ValriTor?>(ele.Name, ele.DataType);
                return tuple;
            }
        }

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // Called once composition imports are satisfied, when Host can provide the window
            // manager. Weak handlers keep the window manager from holding this document alive.
            var windowManager = Host.GetSharedExportedValueOrDefault<IWindowManager>();
            if (windowManager != null)
            {
                WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.AddHandler(windowManager, "WindowShown", HandleWindowShown);
                WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.AddHandler(windowManager, "WindowClosed", HandleWindowsClosed);
            }
        }

        private void HandleWindowShown(object sender, BaseWindowShowCloseEventArgs e)
        {
            // When the first modal runtime window opens (count 1) while a top-level executable is
            // active, panels with an active runtime panel are disabled.
            if (e.IsModal && e.NumberOfModalRuntimeWindows == 1 && GetActiveTopLevelPanelExecutable() != null)
            {
                foreach (var panelControl in VIPanelControls)
                {
                    if (panelControl.HasActivePanel == true)
                    {
                        panelControl.EnableRuntimePanel(false);
                    }
                }
            }
        }

        private void HandleWindowsClosed(object sender, BaseWindowShowCloseEventArgs e)
        {
            // When the last modal runtime window closes (count 0), every panel control is
            // re-enabled, including ones that had no active panel when the modal window opened.
            if (e.IsModal && e.NumberOfModalRuntimeWindows == 0 && GetActiveTopLevelPanelExecutable() != null)
            {
                foreach (var panelControl in VIPanelControls)
                {
                    panelControl.EnableRuntimePanel(true);
                }
            }
        }

    }
}
