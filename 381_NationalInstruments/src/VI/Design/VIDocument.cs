using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Data;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.PlatformFramework.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.NIComponentBrowser;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement;
using System.IO;
using NationalInstruments.PanelCommon.SourcePersistence;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.Persistence.Internal;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Windows.Automation;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Dataspace.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.PanelRuntime.Rendering;
using NationalInstruments.Shell.Design;
using NationalInstruments.SourceModel.Envoys.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Supplied through the envoy's services to replace the default VI properties dialog.
    /// </summary>
    public interface IOverridePropertiesDialog
    {
        void HandlePropertiesDialog(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site);
    }

    /// <summary>
    /// Provides the base class for all LabVIEW VI Design Document Types
    /// </summary>
    public abstract class VIDocument : DataflowDocument, ISkinUpdater, IPartImportsSatisfiedNotification, IDataRecordingProvider, IDataCaptureSource
    {
        #region Constructor, Fields, Properties, and Overridden Methods

        /// <summary>
        /// Initializes a new instance of the VIDocument class.
        /// </summary>
        protected VIDocument() :
            base()
        {
            // The manager is created on first use, so Host is read then rather than during
            // construction. FinalizeCloseInternal disposes it only if it was created.
            _recordingManager = new Lazy<RecordingManager>(() => new RecordingManager(false, this, Host));
        }

        /// <summary>
        /// Initializes the VI document resources.
        /// </summary>
        /// <param name="envoy">An Envoy representing the source code model of the VI.</param>
        public override void InitializeToEnvoy(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            VirtualInstrument = Definition as VirtualInstrument;
            if (VirtualInstrument != null)
            {
                VirtualInstrument.AddObserver(this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the VI document supports skinning.
        /// </summary>
        public bool SupportsSkinning { get { return true; } }

        private IEnumerable<String> UpdateFrontPanelSkins(String controlSkin, IEnumerable<Type> types)
        {
            var recompile = false;

            var typeToURI = new Dictionary<Type, Uri>();
            var isRestartRequired = false;
            // Runs only when the skin name changes. Every dictionary merged for the previous skin
            // is removed from every open front panel canvas before the new skin is merged.
            if (controlSkin != _oldSkin)
            {
                var canvases = Editors.OfType<IFrontPanelEditControl>().Select(editor => editor.FrontPanelCanvas).
                    Where(canvas => canvas != null);
                foreach (var canvas in canvases)
                {
                    foreach (var oldSkin in _oldSkins)
                    {
                        // Dictionaries are matched to the previously merged skin URIs by an
                        // ordinal compare of their Source strings.
                        var oldDictionary = canvas.Resources.MergedDictionaries.FirstOrDefault(d => String.Compare(d.Source?.ToString(), oldSkin.ToString(), StringComparison.Ordinal) == 0);
                        if (oldDictionary != null)
                            canvas.Resources.MergedDictionaries.Remove(oldDictionary);
                    }
                }

                // After the clear, every type in this call counts as changed and is merged again
                // under the new skin.
                _oldSkins.Clear();

                // A recompile happens only when replacing an existing skin. The first assignment
                // from a null or empty name does not recompile.
                recompile = !String.IsNullOrEmpty(_oldSkin);

                _oldSkin = controlSkin;
            }

            var changedSkinTypes = new List<Type>();
            foreach (var type in types)
            {
                var resourceUri = SkinHelpers.GetSkinUri(Host, controlSkin, isRestartRequired, type);
                typeToURI[type] = resourceUri;
                if (resourceUri != null)
                {
                    // HashSet.Add returns false when this URI was already merged, so a type whose
                    // resource is already on the canvases is not merged a second time.
                    if (_oldSkins.Add(resourceUri))
                        changedSkinTypes.Add(type);
                }
                else
                {
                    // There was some problem locating a skin to handle this ControlType - fallback on the default skin and remove the ControlType from our collection of 
                    //  ControlTypes (until another skin is selected)
                    _requiredSkinnableTypes.Remove(type);
                }
            }

            // The canvases are queried again here because the earlier query was consumed when old
            // skins were removed.
            var editsWithCanvases =
                Editors.OfType<IFrontPanelEditControl>().Select(editor => editor.FrontPanelCanvas).
                    Where(canvas => canvas != null);
            foreach (var canvas in editsWithCanvases)
            {
                foreach (var type in changedSkinTypes)
                {
                    var uri = typeToURI[type];

                    if (uri != null)
                    {
                        try
                        {
                            SkinHelpers.AddSkinToResourcesUnsafe(Host, canvas.Resources, uri);
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            // There was some problem locating a skin to handle this ControlType - fallback on the default skin and remove the ControlType from our collection of 
                            //  ControlTypes (until another skin is selected)
                            typeToURI[type] = null;
                            _requiredSkinnableTypes.Remove(type);
                            // Dropping the URI lets a later skin update try to merge it again.
                            _oldSkins.Remove(uri);
                        }
                    }
                }
            }

            if (recompile)
            {
                TriggerRecompile();
            }

            // This is a deferred query: it reads _requiredSkinnableTypes and typeToURI when the
            // caller enumerates it, not when this method returns.
            return from type in _requiredSkinnableTypes select typeToURI[type].ToString();
        }

        /// <summary>
        /// Initializes the resources of the VI's <see cref="FrontPanelCanvas"/> when initially opened.
        /// </summary>
        /// <param name="frontPanelCanvas">Where the VI's Front Panel will be displayed.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void InitializeFrontPanelSkin(FrontPanelCanvas frontPanelCanvas)
        {
            // Always false here. This only selects which skin URI SkinHelpers returns.
            var isRestartRequired = false;
            foreach (var type in _requiredSkinnableTypes)
            {
                // Uses the last skin applied through UpdateFrontPanelSkins. A failed merge is
                // swallowed, so that control type keeps its default look on this canvas.
                var resourceUri = SkinHelpers.GetSkinUri(Host, _oldSkin, isRestartRequired, type);
                if (resourceUri != null)
                {
                    try
                    {
                        SkinHelpers.AddSkinToResourcesUnsafe(Host, frontPanelCanvas.Resources, resourceUri);
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Updates the skins of the front panels when the control skin changes.
        /// </summary>
        /// <param name="controlSkin">The newly selected control skin.</param>
        /// <returns>The skin resources used by the required control types.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "None")]
        public IEnumerable<string> UpdateSkinsForSkinChange(string controlSkin)
        {
            // Pass a snapshot of the set, because UpdateFrontPanelSkins removes entries from
            // _requiredSkinnableTypes while it loops over the types, and changing a HashSet during
            // enumeration throws.
            return UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.ToArray());
        }

        /// <summary>
        /// Updates the skins of the front panels for a newly added control type.
        /// </summary>
        /// <param name="controlSkin">The current control skin.</param>
        /// <param name="type">The type of the new control.</param>
        /// <returns>The skin resources used by the required control types.</returns>
        [SuppressMessage("Microsoft.Design", "CA1067:OverrideObjectEqualsOnImplementingIEquatable",
            Justification = "None")]
        public IEnumerable<string> UpdateSkinsForNewElement(string controlSkin, Type type)
        {
            return UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.Union(Enumerable.Repeat(type, 1)).ToArray());
        }

        /// <summary>
        /// Locks the type of control in our list of required controls so that we will  
        /// properly update their skins if the skin changes or if we add another.
        /// Call this method once for each type of control you would like to be skinnable.
        /// </summary>
        /// <param name="t">The type of the control you would like to add to the list.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Discovered during automatic data flow validation")]
        public void AddRequiredSkin(Type t)
        {
            if (!_requiredSkinnableTypes.Contains(t))
            {
                _requiredSkinnableTypes.Add(t);
            }
        }

        /// <summary>
        /// Resets the list of required controls.  
        /// This should be called prior to rolling through all of the controls in the VI to add 
        /// newly required controls we will load.
        /// </summary>
        public void ClearRequiredSkins()
        {
            // Call this before walking the controls and calling AddRequiredSkin again. Otherwise
            // types no longer on the panel stay in the set.
            _requiredSkinnableTypes.Clear();
        }
        #endregion

        #region VI Data Recording
        #region IDataRecordingProvider Implementation

        bool IDataRecordingProvider.IsEnabled
        {
            get { return EnableVIRecording; }
        }

        /// <summary>
        /// Starts the data recording of the VI.
        /// </summary>
        public void StartRecording(string logFilePath, string groupName, PrecisionDateTime timestamp, RecordingCompleteCallback onComplete)
        {
            var controlNames = new List<string>();
            // The cast holds because DataElementsForCapture only yields ControlDataElement
            // instances.
            var dataElements = DataElementsForCapture.Where(t => t.CanIncludeInDocumentCapture()).Cast<ControlDataElement>();
            foreach (ControlDataElement dataElement in dataElements)
            {
                // Controls are matched to data items by name. A control with no matching data item
                // is left out of controlNames, so that array can be shorter than the element names
                // passed below.
                var dataItem = VirtualInstrument.DataItems.FirstOrDefault(d => d.Name == dataElement.ControlName);
                if (dataItem != null)
                    controlNames.Add(dataItem.CompiledName);
            }
            // The manager is started before the executable begins recording, so the completion
            // callback always finds it started.
            _recordingManager.Value.Start(onComplete);

            var activeExecutable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;
            // The delegate is kept in a field so it stays referenced for as long as the executable
            // may call it through the native pointer.
            _onRecordComplete = (IntPtr name, int len) =>
            {
                // A zero length means no control name. Otherwise exactly len ANSI bytes are read
                // from the pointer.
                string controlName = len == 0
                    ? null
                    : Marshal.PtrToStringAnsi(name, len);
                _recordingManager.Value.Finish(controlName);
            };

            activeExecutable?.StartPanelRecording(Host, logFilePath, timestamp, controlNames.ToArray(), dataElements.Select(c => c.Name).ToArray(), _onRecordComplete);
        }

        /// <summary>
        /// Stops the data recording of the VI
        /// </summary>
        public void StopRecording()
        {
            var activeExecutable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;
            activeExecutable?.StopPanelRecording();
        }

        /// <summary>
        /// Indicates if the VI can currently be recorded.
        /// </summary>
        public bool CanRecord()
        {
            var activeExecutable = GetActiveTopLevelPanelExecutable() as IExecutableDataRecordingProvider;

            // Recording needs the preference to be on, a run in progress as top level, and no
            // recording already in progress.
            return EnableVIRecording && activeExecutable != null && activeExecutable.IsRunInProgressAsTopLevel &&
                   !activeExecutable.IsRecording;
        }

        /// <summary>
        /// Gets the status of the data recording.
        /// </summary>
        public IRecordingStatus RecordingStatus { get { return _recordingManager.Value; } }

        /// <summary>
        /// Gets the throughput of the data recording.
        /// </summary>
        public double Throughput
        {
            get { return 0; }
        }

        #endregion

        /// <summary>
        /// Reverts the front panel values, stops any recording and detaches from the window manager when the document closes.
        /// </summary>
        /// <param name="removeFromProject">Whether the document is removed from the project.</param>
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Panel values go back to their defaults in a Test-purpose transaction before
            // recording stops and the manager is disposed.
            if (VirtualInstrument != null)
            {
                RevertAllToDefaults(VirtualInstrument);
            }
            if (RecordingStatus.IsRecording)
            {
                StopRecording();
            }
            // Checking IsValueCreated avoids creating a manager only to dispose it.
            if (_recordingManager.IsValueCreated)
            {
                _recordingManager.Value.Dispose();
            }
            var windowManager = Host.GetSharedExportedValueOrDefault<IWindowManager>();
            // These removals must match the handlers added in OnImportsSatisfied, with the same
            // event names and methods.
            WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.RemoveHandler(windowManager, "WindowShown", HandleWindowShown);
            WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.RemoveHandler(windowManager, "WindowClosed", HandleWindowsClosed);
            base.FinalizeCloseInternal(removeFromProject);
        }

        #region IDataCaptureSource Implementation

        /// <summary>
        /// Indicates if any data can be captured from this front panel.
        /// </summary>
        public virtual bool CanCapture { get { return RecordingDataCommands.CanBeCapturedFromDocument(DataElementsForCapture); } }
        /// <summary>
        /// Gets names and data types of all the data that can be captured from this front panel.
        /// </summary>
        public IEnumerable<Tuple<string, ValriTor>> DataNamesAndTypes
        {
            get { return DataElementsForCapture.Where(t => t.CanIncludeInDocumentCapture()).Select(elm => new Tuple<string, ValriTor>(elm.Name, elm.DataType)); }
        }

        /// <summary>
        /// Gets the data elements of the front panel that can be captured.
        /// </summary>
        public IEnumerable<IDataElement> DataElementsForCapture
        {
            get
            {
                // One timestamp is shared by every element produced in this enumeration.
                var timestamp = PrecisionDateTime.UtcNow;
                // Data elements exist only when the panel clipboard format is the VI panel format.
                // A subclass that overrides PanelControlClipboardDataFormat gets an empty list.
                if (VirtualInstrument != null && PanelControlClipboardDataFormat == VIPanelControl.ClipboardDataFormat)
                {
                    return DataDepotVIHelpers.GetControlsWithDataItems(VirtualInstrument)
                        .Select(control => new ControlDataElement(control.DataItem, control.Control, this, timestamp));
                }
                return new List<IDataElement>();
            }
        }

        /// <summary>
        /// Gets the command that captures the data of the front panel.
        /// </summary>
        public ICommandEx CaptureCommand
        {
            get
            {
                return new ShellCommandInstance(RecordingDataCommands.CaptureFromDocumentCommand)
                {
                    LabelTitle = NationalInstruments.DataManagement.Resources.LocalizedStrings.CapturePanelData
                };
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Subscribes to the window manager once the imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            var windowManager = Host.GetSharedExportedValueOrDefault<IWindowManager>();
            if (windowManager != null)
            {
                WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.AddHandler(windowManager, "WindowShown", HandleWindowShown);
                WeakEventManager<IWindowManager, BaseWindowShowCloseEventArgs>.AddHandler(windowManager, "WindowClosed", HandleWindowsClosed);
            }
        }

        private void HandleWindowShown(object sender, BaseWindowShowCloseEventArgs e)
        {
            // Acts only when the first modal runtime window opens (count 1). Panels without an
            // active runtime panel are skipped.
            if (e.IsModal && e.NumberOfModalRuntimeWindows == 1)
            {
                // Document goes modal, the active runtime panels of this VI should be disabled.
                if (GetActiveTopLevelPanelExecutable() != null)
                {
                    foreach(var panel in VIPanelControls)
                    {
                        if (panel.HasActivePanel.HasValue && panel.HasActivePanel.Value)
                            panel.EnableRuntimePanel(false);
                    }
                }
            }
        }

        private void HandleWindowsClosed(object sender, BaseWindowShowCloseEventArgs e)
        {
            // Re-enables panels only when the last modal runtime window has closed (count 0).
            if (e.IsModal && e.NumberOfModalRuntimeWindows == 0)
            {
                // Document no longer modal, all runtime panels should be enabled.
                if (GetActiveTopLevelPanelExecutable() != null)
                {
                    foreach (var panel in VIPanelControls)
                        panel.EnableRuntimePanel(true);
                }
            }
        }


        /// <summary>
        /// Gets the data format used to name copied front panel elements
        /// </summary>
        public virtual string PanelControlClipboardDataFormat
        {
            get { return FrontPanelDataFormat; }
        }

        /// <summary>
        /// Gets the VI that is currently active
        /// </summary>
        /// <param name="host">Host from which to scrape the active VI</param>
        /// <returns>The active VI, or null if there is none</returns>
        internal static VirtualInstrument GetActiveVirtualInstrument(ICompositionHost host)
        {
            // Each link in the chain can be missing. Any missing link yields null.
            var editSite = DocumentEditSite.GuessEditSite(host);
            if (editSite == null) return null;
            var editControl = editSite.ActiveDocumentEditor;
            if (editControl == null) return null;
            var documentEditControlInfo = editControl.EditorInfo;
            if (documentEditControlInfo == null) return null;
            var document = documentEditControlInfo.Document as VIDocument;
            if (document == null) return null;
            return document.VirtualInstrument;
        }

        #region Data Properties

        /// <summary>
        /// Gets the virtual instrument for this VI
        /// </summary>
        public VirtualInstrument VirtualInstrument { get; private set; }

        /// <summary>
        /// Gets the block diagram for this VI
        /// </summary>
        internal BlockDiagram BlockDiagram { get { return VirtualInstrument.BlockDiagram; } }

        #endregion Data Properties

        #region File and Recording Properties

        /// <summary>
        /// Gets or sets enabling or disabling our CaptureFromRecording. This could be renamed but
        /// reflects the Advanced preference that will allow us to enable CaptureFromRecording in 
        /// our nightly builds until is it fully baked and required for owner.
        /// </summary>
        public static bool EnableVIRecording { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Uniquely identifies the Data menu hierarchy related to setting/clearing default value as a submenu group.
        /// </summary>
        public static readonly ICommandEx FrontPanelValuesMenuPath;

        /// <exclude />
        internal static readonly string DefaultFileName;

        /// <summary>
        /// Uniquely identifies the command that reverts all front panel values to their defaults.
        /// </summary>
        public static readonly ICommandEx RevertAllToDefaultsCommand;

        /// <summary>
        /// Uniquely identifies the command that saves all current front panel values as their defaults.
        /// </summary>
        public static readonly ICommandEx SaveAllAsDefaultsCommand;
        
        internal static void CreateRecordingCommandContentCore(DocumentEditControl documentEditControl, ICommandPresentationContext context)
        {
            // With recording enabled, a recording button group and a stop button are shown.
            // Otherwise a single capture command routed through the designer is shown.
            if (EnableVIRecording)
            {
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

        /// <summary>
        /// Creates the command content for the Diagram document.
        /// </summary>
        /// <param name="context">Context, in which commands should be registered.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(PropertiesDialogCommand);
                    if (VIDocumentExtensions.AllowOverloads(Host))
                    {
                        context.Add(OverloadGroupCommand);
                    }
                    if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype))
                    {
                        context.Add(ActAsPrimitiveCommand);
                    }
                }

                if (LocalizationServices.HasLocalizableDocument(Envoy))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LocalizationGroupCommand))
                    {
                        context.Add(DocumentCommands.PreviewLocalizedDocumentCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                }
            }

            if (VirtualInstrument != null)
            {
                using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
                {
                    using (context.AddGroup(GuidelineLayoutCommands.CanvasGroupCommand))
                    using (context.AddGroup(GuidelineLayoutCommands.CanvasSizeGroupCommand, NColumnLayoutFactory.ForConfigurationPaneTwoColumn))
                    {
                        context.Add(VIDocumentCommands.WidthCommand);
                        context.Add(VIDocumentCommands.HeightCommand);
                    }
                    using (context.AddGroup(GuidelineLayoutCommands.PanelLayoutGroupCommand))
                    {
                        context.Add(TabOrderCommands.TabOrderChangeCommand.SetParameter(new TabOrderSetCommandParameter() { Owner = VirtualInstrument.FrontPanel }), new TabOrderItemsEditorVisualFactory());
                    }
                }
            }

            VIUserCreatedDocumentationCommands.AddCommandContent(context, VirtualInstrument);
            if (ControlReferenceCommands.DoesDocumentOrTargetSupportControlReference(this))
            {
                using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ProgrammingAssistanceGroupCommand))
                    {
                        context.Add(ControlReferenceCommands.CreatePanelReferenceCommand.SetParameter(VirtualInstrument.FrontPanel));
                    }
                }
            }

            using (ShellCommands.AddMenuContent(context))
            {
                context.Add(DocumentCommands.EditIconCommand);

                // The separators at 0.4 and 0.5 surround the create-subVI command, which has
                // weight 0.41 in the Edit menu.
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

                if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype))
                {
                    context.Add(ConvertToProtectedDocumentCommand);
                }

                context.Add(DebuggingCommands.Run);
                context.Add(DebuggingCommands.Pause);
                context.Add(DebuggingCommands.Abort);

                context.Add(MenuPathCommands.DataMenu);

                // The Data menu order by weight is capture 0.1, capture settings 0.11, separator
                // 0.2, revert 0.25, save 0.3, separator 0.5, revert all 0.6, save all 0.7.
                context.Add(new ShellCommandInstance(CaptureCommand)
                {
                    Weight = 0.1,
                    MenuParent = MenuPathCommands.DataMenu,
                    SmallImageSource = null
                });
                context.Add(CaptureSettingsCommand.SetWeight(0.1));
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    MenuParent = MenuPathCommands.DataMenu,
                    Weight = 0.2
                });
                context.Add(new ShellCommandInstance(DefaultValueCommands.RevertToDefaultCommand)
                {
                    LabelTitle = NationalInstruments.MocCommon.Resources.MocCommonStrings.DefaultValueCommands_RevertToDefaultsCommand_LabelTitle,
                    MenuParent = MenuPathCommands.DataMenu,
                    Weight = 0.25
                });
                context.Add(new ShellCommandInstance(DefaultValueCommands.SaveAsDefaultCommand)
                {
                    LabelTitle = NationalInstruments.MocCommon.Resources.MocCommonStrings.DefaultValueCommands_SaveAsDefaultsCommand_LabelTitle,
                    MenuParent = MenuPathCommands.DataMenu,
                    Weight = 0.3
                });
                
                // These are the commands for all controls on the front panel:
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    MenuParent = MenuPathCommands.DataMenu,
                    Weight = 0.5
                });
                context.Add(RevertAllToDefaultsCommand.SetWeight(0.6));
                context.Add(SaveAllAsDefaultsCommand.SetWeight(0.7));
            }
        }

        private static bool UpdateOverloadGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var designer = site.EditControl;
            if(designer != null)
            {
                var vi = designer.Document.Envoy.ReferenceDefinition as VirtualInstrument;
                if (vi != null)
                {
                    ((TextCommandParameter)parameter).Value = vi.OverloadGroup;
                    return true;
                }
            }

            return false;
        }

        private static void OnSetOverloadGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vi = site.EditControl.Document.Envoy.ReferenceDefinition as VirtualInstrument;
            var textParameter = parameter as TextCommandParameter;
            using (var transaction = vi.TransactionManager.BeginTransaction("Set Overload Group", TransactionPurpose.Command))
            {
                vi.OverloadGroup = (string)textParameter.Value;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Uniquely identifies the command that opens the VI properties dialog.
        /// </summary>
        public static readonly ICommandEx PropertiesDialogCommand;
        /// <summary>
        /// Uniquely identifies the command that opens capture settings dialog
        /// </summary>
        public static readonly ICommandEx CaptureSettingsCommand;
        /// <summary>
        /// Uniquely identifies the command that converts VI document to protected document.
        /// </summary>
        public static readonly ICommandEx ConvertToProtectedDocumentCommand;
        /// <summary>
        /// Uniquely identifies the command used to set whether a VI acts as a primitive.
        /// </summary>
        public static readonly ICommandEx ActAsPrimitiveCommand;
        /// <summary>
        /// Uniquely identifies the command that allows a VI to opt in to be a top level application.
        /// </summary>
        public static readonly ICommandEx MakeTopLevelCommand;
        /// <summary>
        /// Uniquely identifies the command that updates VI's overload group.
        /// </summary>
        public static readonly ICommandEx OverloadGroupCommand;
        /// <summary>
        /// Uniquely identifies the command that create a sub VI using the selected block diagram items.
        /// </summary>
        public static readonly ICommandEx CreateSubVIFromSelectionCommand;

        /// <summary>
        /// The clipboard data format of block diagram items.
        /// </summary>
        public static readonly string BlockDiagramDataFormat = VIDiagramControl.ClipboardDataFormat;

        /// <summary>
        /// The clipboard data format of front panel elements.
        /// </summary>
        public static readonly string FrontPanelDataFormat = VIPanelControl.ClipboardDataFormat;

        /// <summary>
        /// The prefix of the unique ids of the VI commands.
        /// </summary>
        public static readonly string VICommandsUniqueIdPrefix = "NI.VICommands:";

        static VIDocument()
        {
            // The default file name is the localized document name with the .gvi extension.
            DefaultFileName = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocumentType_DefaultDocumentName + ".gvi";

            CreateSubVIFromSelectionCommand = new ShellRelayCommand(DataflowDocument.OnCreateSubVIFromSelection, DataflowDocument.CanCreateSubVIFromSelection)
            {
                UniqueId = VICommandsUniqueIdPrefix + "CreateFromSelection",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_CreateSubVIFromSelectionCommand_LabelTitle,
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/CreateSubVIFromSelection_32x32.png"),
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/CreateSubVIFromSelection_16x16.png"),
                MenuParent = MenuPathCommands.EditMenu,
                Weight = 0.41
            };

            ConvertToProtectedDocumentCommand = new ShellRelayCommand(OnConvertToProtectedDocument, CanConvertToProtectedDocument)
            {
                UniqueId = VICommandsUniqueIdPrefix + "ConvertToProtectedDocument",
                LabelTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.VIDocument_ConvertToProtectedDocumentCommandName,
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/ConvertToProtectedVI_32x32.png"),
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/ConvertToProtectedVI_16x16.png"),
                MenuParent = MenuPathCommands.EditMenu,
                Weight = 0.9
            };

            ActAsPrimitiveCommand = new ShellRelayCommand(OnActAsPrimitive, CanActAsPrimitiveAndUpdateValue)
            {
                UniqueId = VICommandsUniqueIdPrefix + "ActAsPrimitive",
                LabelTitle = "Act As Primitive",
                UIType = "checkBox"
            };

            PropertiesDialogCommand = new ShellRelayCommand(HandlePropertiesDialog)
            {
                UniqueId = "NI.ShellCommands:PropertiesDialogCommand",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_PropertiesDialogCommand_LabelTitle,
                Weight = 0.95
            };

            CaptureSettingsCommand = new ShellRelayCommand(HandleCaptureSettingsDialog, CanOpenCaptureSettings)
            {
                UniqueId = "NI.ShellCommands:CaptureSettingsCommand",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_CaptureSettingsCommand_LabelTitle,
                Weight = 0.11,
                MenuParent = MenuPathCommands.DataMenu
            };

            MakeTopLevelCommand = new ShellRelayCommand(OnMakeTopLevel, CanMakeTopLevel)
            {
                UniqueId = VICommandsUniqueIdPrefix + "TopLevel",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_MakeTopLevelCommand_LabelTitle,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIDocument), "Designer/Resources/FrontPanel/window.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIDocument), "Designer/Resources/FrontPanel/window.png")
            };

            OverloadGroupCommand = new ShellRelayCommand(OnSetOverloadGroup, UpdateOverloadGroup)
            {
                UniqueId = VIDocumentCommandUniqueIds.OverloadGroupCommandUniqueId,
                LabelTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.VIDocument_OverloadGroupCommandName,
                UIType = "textBox"
            };

            FrontPanelValuesMenuPath = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanModifyFrontPanelValues)
            {
                UniqueId = VICommandsUniqueIdPrefix + "ResetControlValues",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_FrontPanelValuesMenuPath_LabelTitle,
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_32x32.png"),
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_16x16.png"),
                MenuParent = MenuPathCommands.DataMenu
            };

            SaveAllAsDefaultsCommand = new ShellRelayCommand(OnSaveAllAsDefaults, CanSaveAllAsDefaults)
            {
                UniqueId = VICommandsUniqueIdPrefix + "SetAllCurrentValuesAsDefault",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_SaveAllAsDefaultsCommand_LabelTitle,
                MenuParent = MenuPathCommands.DataMenu
            };

            RevertAllToDefaultsCommand = new ShellRelayCommand(OnRevertAllToDefaults, CanModifyFrontPanelValues)
            {
                UniqueId = VICommandsUniqueIdPrefix + "ResetAllControlValues",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_RevertAllToDefaultsCommand_LabelTitle,
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetControls_32x32.png"),
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/ResetAll_16x16.png"),
                MenuParent = MenuPathCommands.DataMenu
            };
        }

        private static void OnConvertToProtectedDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Log.Assert(2302912393, CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype),
                "OnConvertToProtectedDocument expects to be prototype level");
            using(site.SetBusy())
            {
                site.ActiveDocument.Envoy.ConvertToProtectedFile();
            }
        }
        
        /// <summary>
        /// Queries the envoy for a IOverridePropertiesDialog service. If the service is found
        /// and valid, that code will be used to invoke the dialog to be used rather than the 
        /// default VIPropertiesDialog.
        /// </summary>
        /// <param name="parameter">Check State of Toggle Button</param>
        /// <param name="host">Composition Host</param>
        /// <param name="site">Document Edit Site</param>
        private static void HandlePropertiesDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A dialog override supplied by the envoy takes precedence. Only the first such
            // service is used.
            var service = site.EditControl.Document.Envoy.QueryService<IOverridePropertiesDialog>().FirstOrDefault();
            if (service != null)
            {
                service.HandlePropertiesDialog(parameter, host, site);
            }
            else
            {
                VIPropertiesDialogViewModel.CreateDialogWithExecution(
                    site, site.EditControl.Document, NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIPropertiesDialog_Title).DoDialog();
            }
        }

        /// <summary>
        /// This method is used to create the dialog which opens the capture settings dialog.
        /// </summary>
        /// <param name="parameter">Check State of Toggle Button</param>
        /// <param name="host">Composition Host</param>
        /// <param name="site">Document Edit Site</param>
        private static void HandleCaptureSettingsDialog(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var dialog = new CaptureSettingsDialog(site, site.EditControl.Document);
            dialog.DoShowDialog();
        }

        static bool CanOpenCaptureSettings(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            if (site.EditControl == null || !(site.EditControl.Document is VIDocument))
                return false;

            return true;
        }

        /// <summary>
        /// This method is used to evaluate if a VI can be made into a protected VI, and if there is a state of disabled or void to convert and show in the UI.
        /// </summary>
        /// <param name="parameter">Check State of Toggle Button</param>
        /// <param name="host">Composition Host</param>
        /// <param name="site">Document Edit Site</param>
        /// <returns>If VI is next eligible state to be converted into a protected VI.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        static bool CanConvertToProtectedDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            //Check to see if the site is read only and if protected VI creation is allowed
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype) &&
                DocumentEditControl.IsEditorNotReadOnly(site))
            {
                var document = site.ActiveDocument as VIDocument;

                //Check to see that the document is the right type and that the ProtectedFileService is found
                if (document != null)
                {
                    var envoy = document.Envoy;
                    //if no envoy, document is not a VI or has some other problem.
                    if (envoy == null)
                    {
                        return false;
                    }
                    var service = envoy.QueryService<IProtectedFileService>().FirstOrDefault();
                    //if protected service not found, document is not a VI, has a bad environment or has other problem.
                    if (service == null)
                    {
                        return false;
                    }
                    // Conversion needs three things: the file is not already a complete protected
                    // file, the model type is the plain VI type, and the overriding type is not
                    // already the protected type.
                    bool canExecute =
                        //if its the current protected VI state; should not convert state
                        envoy.ProtectedFileState !=
                        ProtectedFileState.Complete &&
                        //check the version
                        envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" &&
                        //check to see if its the configured target state; should not convert to state
                        envoy.OverridingModelDefinitionType != service.ProtectedModelDefinitionType;


                    return canExecute;
                }
            }

            return false;
        }

        [ExcludeFromCodeCoverage]
        static void OnMakeTopLevel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vi = GetActiveVirtualInstrument(host);
            if (vi != null)
            {
                using (var transaction = vi.TransactionManager.BeginTransaction("Change Top Level", TransactionPurpose.Command))
                {
                    // Toggles the flag inside an undoable command transaction.
                    vi.IsTopLevel = !vi.IsTopLevel;
                    transaction.Commit();
                }
            }
        }

        [ExcludeFromCodeCoverage]
        static bool CanMakeTopLevel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vi = GetActiveVirtualInstrument(host);
            if (vi == null) return false;
            var checkable = parameter as ICheckableCommandParameter;
            if (checkable != null)
            {
                // The menu check mark shows the current top-level state.
                checkable.IsChecked = vi.IsTopLevel;
            }

            return true;
        }

        /// <summary>
        /// Returns true for proto style VIs only if the command can change the default value of all inputs.
        /// </summary>
        /// <param name="parameter">Check State of Toggle Button</param>
        /// <param name="host">Composition Host</param>
        /// <param name="site">Document Edit Site</param>
        /// <returns>True if edit  is not is read-only mode, the document is proto and if any of the inputs can have default values updated</returns>
        static bool CanActAsPrimitiveAndUpdateValue(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (!CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype) ||
                !DocumentEditControl.IsEditorNotReadOnly(site) ||
                !(site.ActiveDocument is VIDocument))
            {
                return false;
            }
            var designer = site.EditControl;
            if (designer == null || !(designer.Document is VIDocument))
            {
                return false;
            }
            // This also sets the check box state from the VI before the command's availability is
            // returned.
            var vi = (VirtualInstrument)designer.Document.Envoy.ReferenceDefinition;
            if (vi != null)
            {
                ((ValueCommandParameter)parameter).Value = vi.ActAsPrimitive;
            }
            var envoy = designer.Document.Envoy;
            return (envoy != null) && envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";
        }

        /// <summary>
        /// Toggles whether the VI acts as a primitive.
        /// </summary>
        static void OnActAsPrimitive(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Log.Assert(602213161, CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype),
                "OnConvertToProtectedDocument expects to be prototype level");
            var vi = (VirtualInstrument)site.EditControl.Document.Envoy.ReferenceDefinition;
            using (var transaction = vi.TransactionManager.BeginTransaction("Set Prevent Edit", TransactionPurpose.Command))
            {
                vi.SetActAsPrimitive(!vi.ActAsPrimitive);
                transaction.Commit();
            }
        }
        #endregion Commands

        #region VI Document Edit Controls

        /// <summary>
        /// Gets the type of control to use in the edit document's diagram.
        /// </summary>
        protected override Type DiagramControlType { get { return typeof(VIDiagramControl); } }

        /// <summary>
        /// Creates the edit controls that will be displayed in a new VI document.
        /// </summary>
        /// <returns>Edit controls for this document</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            if (VirtualInstrument == null)
            {
                return null;
            }

            var returnList = new List<IDocumentEditControlInfo>();
            IDocumentEditControlInfo diagramEditControlInfo = null;
            IDocumentEditControlInfo splitEditControlInfo = null;
            // Two separate panel editor instances are built. The first is the standalone first
            // tab, and the second becomes the left side of the split editor.
            splitEditControlInfo = CreatePanelEditControl();
            diagramEditControlInfo = CreatePanelEditControl();

            returnList.Add(splitEditControlInfo);

            IDocumentEditControlInfo panelControlInfo;
            IDocumentEditControlInfo diagramControlInfo;

            // A locked document gets empty editors in place of the diagram editors, with the same
            // titles and icons.
            if (!IsLocked)
            {
                panelControlInfo = new DiagramDocumentEditControlInfo<VIDiagramControl>("NI.VI.VIDiagramEditor", this, VirtualInstrument.RootDiagram, null,
                    NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_Diagram,
                    "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png",
                    "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
                diagramControlInfo = new DiagramDocumentEditControlInfo<VIDiagramControl>("NI.VI.VIDiagramEditor", this, VirtualInstrument.BlockDiagram, null,
                     NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_Diagram,
                    "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png",
                    "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
            }
            else
            {
                panelControlInfo = new DocumentEditControlInfo<VIEmptyEditControl>("NI.VI.VIEmptyEditor", this, VirtualInstrument.RootDiagram, null,
                    NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_Diagram,
                    "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png",
                    "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
                diagramControlInfo = new DocumentEditControlInfo<VIEmptyEditControl>("NI.VI.VIEmptyEditor", this, VirtualInstrument.BlockDiagram, null,
                     NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_Diagram,
                    "Diagram",
                    "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png",
                    "Designer/Resources/FrontPanel/BlockDiagram_24x24.png",
                    "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
            }
            panelControlInfo.ClipboardDataFormat = VIDiagramControl.ClipboardDataFormat;
            diagramControlInfo.ClipboardDataFormat = VIDiagramControl.ClipboardDataFormat;
            // The editor order is panel (0), root diagram (1), split panel/block diagram (2), icon
            // (3). InitialEditorIndex relies on this: 1 opens the root diagram.
            returnList.Add(panelControlInfo);
            var splitControlInfo = new SplitEditControlInfo(
                "NI.SplitEditControl", this, null, null, diagramEditControlInfo, diagramControlInfo);
            returnList.Add(splitControlInfo);

            var iconEditControlInfo = new IconAndConnectorPaneDocumentEditControlInfo<IconAndConnectorPaneDocumentEditViewModel, NationalInstruments.Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl>(
                "NI.VI.VIIconDocumentEditor", this, VirtualInstrument,
                PlatformFramework.Resources.LocalizedStrings.IconEditControlInfo_IconEditorControlName, "Icon",
                "Designer/Resources/FrontPanel/OpenToIcon_32x32.png", "Designer/Resources/FrontPanel/OpenToIcon_16x16.png")
            {
                ActivateViaKeyboard = false,
                ShowInSelector = false // Presenters merged with editor, no need to show this edit control in edit selector bottom bar
            };
            returnList.Add(iconEditControlInfo);

            return returnList;
        }

        /// <summary>
        /// Creates the <see cref="IDocumentEditControlInfo"/> that will be used for this document's panel editor.
        /// </summary>
        /// <remarks>This function is called once when the document is constructed.  The editor types cannot change
        /// once the document has been created.</remarks>
        /// <returns>An <see cref="IDocumentEditControlInfo"/> that will be used to initialize the panel editor.</returns>
        protected virtual IDocumentEditControlInfo CreatePanelEditControl()
        {
            // The front panel is read lazily through the lambda, when the editor needs it.
            var controlInfo = new VIPanelDocumentEditControlInfo("NI.VI.VIPanelEditor", this, null,
                () => VirtualInstrument.FrontPanel,
                NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.VIDocument_Panel,
                "Panel",
                "Designer/Resources/FrontPanel/OpenToPanel_32x32.png",
                "Designer/Resources/FrontPanel/DesignPanel_24x24.png",
                "Designer/Resources/FrontPanel/OpenToPanel_16x16.png")
                {
                    ClipboardDataFormat = VIPanelControl.ClipboardDataFormat
                };
            return controlInfo;
        }
        #endregion VI Document Edit Controls

        #region Default Value Command Handlers

        /// <summary>
        /// Gets the FunctionDefinition for the underlying data flow document as an IEditDataspace.
        /// </summary>
        IEditDataspace CurrentDataSet
        {
            get { return DataflowFunctionDefinition.GetCurrentDataSet(); }
        }
        
        static bool CanSaveAllAsDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument as DataflowDocument;
            // Saving defaults is also blocked on locked documents, unlike reverting.
            return (document != null) && (!document.IsLocked) && CanModifyFrontPanelValues(parameter, host, site);
        }

        static void OnSaveAllAsDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vi = GetActiveVirtualInstrument(host);
            using (var transaction = vi.TransactionManager.BeginTransaction(string.Empty))
            {
                // Copies current values into the default data set for matching names only. The
                // cast holds because CanModifyFrontPanelValues requires the active document to be
                // a VIDocument.
                vi.GetDefaultDataSet().CopyMatchingFrom(((VIDocument)site.ActiveDocument).CurrentDataSet);
                transaction.Commit();
            }
        }

        static bool CanModifyFrontPanelValues(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vi = site.ActiveDocument as VIDocument;
            // Values can change only on an open VI that is not running or reserved.
            var result = (vi != null) && vi.IsOpen && (vi.VirtualInstrument != null) && !vi.QueryActiveRunningOrReserved();
            if (result)
            {
                var defaults = vi.VirtualInstrument.GetDefaultDataSet();
                // There must be at least one default property, or there is nothing to revert or
                // save.
                result = (defaults != null) && defaults.PropertyNames.Any();
            }
            return result;
        }

        static void OnRevertAllToDefaults(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            RevertAllToDefaults(GetActiveVirtualInstrument(host));
        }

        static void RevertAllToDefaults(VirtualInstrument vi)
        {
            // Runs in a Test-purpose transaction with an empty name.
            using (var transaction = vi.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Test))
            {
                foreach (var dataItem in vi.DataItems)
                {
                    dataItem.ResetToDefault();
                }
                transaction.Commit();
            }
        }
        #endregion Default Value Command Handlers

        /// <summary>
        /// Gets the initial editor index of the Document.
        /// </summary>
        public override int InitialEditorIndex
        {
            get
            {
                // Index 1 is the root diagram editor and index 0 the panel editor, in the order
                // built by CreateDefaultEditControls.
                return StartOnDiagram ? 1 : 0; // Start on the panel by default unless the advanced preference gets set.
            }
        }

        #region Settings
        /// <summary>
        /// Specifies the preference name which controls which editor comes up first when a VI is opened.
        /// False indicates the panel is shown by default (default), true indicates the block diagram is shown by default.
        /// </summary>
        public const string StartOnDiagramPreference = "http://www.ni.com/LabVIEW.VI/StartOnDiagram";
        /// <summary>Gets or sets a value indicating whether to show the block diagram first when a VI is opened (rather than the panel).</summary>
        public static bool StartOnDiagram
        {
            get
            {
                return PreferencesHelper.Instance.GetPreference(StartOnDiagramPreference, false);
            }
            set
            {
                PreferencesHelper.Instance.SetPreference(StartOnDiagramPreference, value);
            }
        }

        /// <summary>
        /// Shows the tutorial showing how the unplaced items tab works.
        /// </summary>
        public static bool ShowUnplacedItemsTip
        {
            get
            {
                return PreferencesHelper.GetPreference(typeof(VIDocument), "ShowUnplacedItemsTip", true);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(VIDocument), "ShowUnplacedItemsTip", value);
            }
        }

        #endregion Settings

        #region Data Binding

        /// <summary>
        /// The LabVIEW.VI keyword
        /// </summary>
        public static readonly BindingKeyword VIDocumentBindingKeyword = new BindingKeyword(VIDocumentIdentifier, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// The identifier of the VI document binding keyword
        /// </summary>
        public const string VIDocumentIdentifier = nameof(VIDocument);

        /// <summary>
        /// Gets the binding keywords associated with VI documents.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // The VI keyword is appended after the base keywords.
            get { return base.BindingKeywords.Concat(new BindingKeyword[] { VIDocumentBindingKeyword }); }
        }
        #endregion Data Binding

        /// <summary>
        /// Invoked when the selected target changes.
        /// </summary>
        /// <param name="command">The command being executed.</param>
        /// <param name="sender">The sender of the command.</param>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="editSite">The edit site where this command was executed, or null if there was no appropriate location.</param>
        /// <param name="handled">Set to true if the command was handled. This causes the command will not fall through to other targets.</param>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            if (command == TargetSelectorViewModel.SelectedTarget)
            {
                var info = (commandParameter as ChoiceCommandParameter)?.SelectedChoice as TargetInformation;
                if (info != null)
                {
                    // A target switch reuses the same tab only while the VI is not running or
                    // reserved.
                    info.UseSameTab = !QueryActiveRunningOrReserved();
                }
            }

            base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        private readonly Lazy<RecordingManager> _recordingManager;
        private readonly HashSet<Type> _requiredSkinnableTypes = new HashSet<Type>();

        private readonly HashSet<Uri> _oldSkins = new HashSet<Uri>();
        private string _oldSkin;
        private RecordCompleteCallback _onRecordComplete;
        #region Overlay Help Content

        /// <inheritdoc />
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            return new List<DocumentOverlayHelpContent> {
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Document,
                                               "NI.OverlayHelp:DocumentVI".NotLocalized(),
                                               NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.OverlayHelpVI_DocumentDescriptionTitle
                                               )
            };
        }
        #endregion
    }
}
