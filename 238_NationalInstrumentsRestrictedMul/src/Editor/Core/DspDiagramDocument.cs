using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.ContextualHelp.View;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// The document for a multirate DSP diagram. Implements <see cref="NationalInstruments.VI.Design.DataflowDocument"/>.
    /// Provides the simulation, clock and pipelining commands of the diagram editor.
    /// </summary>
    [Export(typeof(DspDiagramDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    #pragma warning disable 618
    public sealed class DspDiagramDocument : DataflowDocument
    {
        #region Command IDs
        
        /// <summary>
        /// The command prefix to be applied to all <see cref="ICommand"/> instances.
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        public static readonly string CommandPrefix = LocalizationHelpers.NotLocalized("MultirateDiagram");

        /// <summary>
        /// The base <see cref="ICommand"/> instance for other commands.
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        private static readonly ICommandEx _pipelinesCommand = new ShellRelayCommand
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "PipelineOptimizationLevel"),
            LabelTitle = LocalizedStrings.DspDiagramDocument_Pipelines_Label,
        };

        /// <summary>
        /// The name of the extended property "ShowBufferDepths".
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        public static readonly string ShowWireBufferDepthsDependencyPropertyName =
            LocalizationHelpers.NotLocalized("ShowBufferDepths");

        /// <summary>
        /// The name of the extended property "ShowExecutionProperties".
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        public static readonly string ShowNodeExecutionPropertiesDependencyPropertyName =
            LocalizationHelpers.NotLocalized("ShowExecutionProperties");

        /// <summary>
        /// The name of the extended property "ShowTokenCounts".
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        public static readonly string ShowTerminalTokenCountsDependencyPropertyName =
            LocalizationHelpers.NotLocalized("ShowTokenCounts");

        #endregion Command IDs

        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="DspDiagramDocument"/> class.
        /// </summary>
        /// <NoCodeExampleRequired/>
        public DspDiagramDocument()
        {
            // This toggle and the Iterations toggle both use CanChangeSimulationMode, which checks
            // only the toggle matching the current mode.
            ConsumeAllDataSimulationModeCommand = new ShellRelayCommand(
                (p, host, site) => OnChangeSimulationMode(Interfaces.Simulation.SimulationMode.ConsumeAllData),
                (p, host, site) => CanChangeSimulationMode(p, Interfaces.Simulation.SimulationMode.ConsumeAllData))
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "SimulationConsumeAllData"),
                UIType = "toggle",
                LabelTitle = LocalizedStrings.DspDiagramDocument_ConsumeAllData_Label,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Simulation_ConsumeAllData_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Simulation_ConsumeAllData_16x16.png"),
                Weight = 0.13
            };

            // Weights 0.11, 0.12 and 0.13 on the Iterations toggle, the count box and the
            // ConsumeAllData toggle follow the order in which they are added to the toolbar.
            IterationsSimulationModeCommand = new ShellRelayCommand(
                (p, host, site) => OnChangeSimulationMode(Interfaces.Simulation.SimulationMode.Iterations),
                (p, host, site) => CanChangeSimulationMode(p, Interfaces.Simulation.SimulationMode.Iterations))
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "SimulationIterations"),
                UIType = "toggle",
                LabelTitle = LocalizedStrings.DspDiagramDocument_Iterations_Label,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Simulation_Iterations_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Simulation_Iterations_16x16.png"),
                Weight = 0.11
            };
     
            NumberOfIterationsCommand = new ShellRelayCommand(
                OnChangeNumberOfIterations, CanChangeNumberOfIterations)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "SimulationNumberOfIterations"),
                LabelTitle = LocalizedStrings.DspDiagramDocument_NumberOfIterations_Label,
                Weight = 0.12
            };

            // There is no execute handler: the minimum rate is display-only, and its text comes
            // from CanChangeMinimumClock.
            MinimumClockCommand = new ShellRelayCommand(null, CanChangeMinimumClock)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "MinimumClockRate"),
                LabelTitle = LocalizedStrings.DspDiagramDocument_MinimumRate_Label,
                UIType = "textBox"
            };

            ClockFrequencyCommand = new ShellRelayCommand(OnChangeClockFrequency, CanChangeClockFrequency)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "DesignClockRate"),
                LabelTitle = LocalizedStrings.DspDiagramDocument_ClockRate_Label,
            };
        }

        /// <summary>
        /// Gets the edit controls to be added to the document when the document is opened.
        /// </summary>
        /// <returns>The sequence of document edit controls.</returns>
        /// <NoCodeExampleRequired/>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The diagram editor is listed before the icon editor in the returned sequence.
            var diagramControl = new DspDiagramControlInfo("NI.DspDiagram.DspDiagramEditor", this);
            var iconControl =
                new IconAndConnectorPaneDocumentEditControlInfo<DspIconDocumentEditViewModel, DspIconDocumentEditControl>(
                    LocalizationHelpers.NotLocalized("NI.DspDiagram.DspIconDocumentEditor"), this, (Element)DspDiagramModel,
                    LocalizedStrings.DspDiagramDocument_IconControl_Label, LocalizationHelpers.NotLocalized("Icon"),
                    LocalizationHelpers.NotLocalized("Designer/Resources/FrontPanel/IconEditor_32x32.png"),
                    LocalizationHelpers.NotLocalized("Designer/Resources/FrontPanel/IconEditor_16x16.png"),
                    "Editor/Resources/IconEditor.xml")
                {
                    ActivateViaKeyboard = false,
                    ShowInSelector = true,
                    ClipboardDataFormat = IconDocumentEditControl.ClipboardDataFormat
                };
            return new List<IDocumentEditControlInfo> { diagramControl, iconControl };
        }

        #endregion Construction and destruction

        #region NI.Restricted.MultirateDiagram.Editor.UI

        /// <summary>
        /// Gets the <see cref="IDspDiagramModel"/> instance.
        /// </summary>
        /// <NoCodeExampleRequired/>
        public IDspDiagramModel DspDiagramModel { get; private set; }

        #endregion NI.Restricted.MultirateDiagram.Editor.UI

        #region Misc

        /// <summary>
        /// Finalize close so that no further edits in the document are expected.
        /// </summary>
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Cleanup runs before the base finalization, undoing what InitializeToEnvoy set up.
            Cleanup();
            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <summary>
        /// Clean up all pointers to prevent memory leaks.
        /// </summary>
        private void Cleanup()
        {
            // Once the model is null, the command handlers take their early-return branches.
            DspDiagramModel = null;
            // This pairs with RegisterSimulationManager in InitializeToEnvoy.
            SimulationOperations.DeregisterSimulationManager(_simulationManager);
        }


        /// <summary>
        /// Forces any edits in the specified <see cref="IDspDiagramModel"/> to be committed.
        /// </summary>
        public static void CommitEditsInProgress(IDspDiagramModel dspDiagramModel)
        {
            try
            {
                // Moving focus to the root visual takes it away from any control being edited,
                // which lets that control push its pending value before the commit below.
                var psiEditSite = DocumentEditSite.GuessEditSite(dspDiagramModel.Host);
                if (psiEditSite != null)
                {
                    ((System.Windows.Controls.Control)psiEditSite.RootVisual).Focus();
                }
            }
            catch (InvalidOperationException)
            {
            }

            // Commit only when an interactive transaction has an owner.
            if (dspDiagramModel.TransactionManager.InteractiveTransactionOwner != null)
            {
                dspDiagramModel.TransactionManager.EndInteractiveTransaction(dspDiagramModel.TransactionManager.InteractiveTransactionOwner, false);
            }
        }
        #endregion Misc

        #region ICommandPresentation

        /// <summary>
        /// Adds commands to the command presentation context.
        /// </summary>
        /// <param name="context">The context to which commands are added.</param>
        /// <NoCodeExampleRequired/>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(IterationsSimulationModeCommand, ToggleButtonFactory.ForToolBar);
                    // The count is an Int32 limited to 1 through int.MaxValue;
                    // OnChangeNumberOfIterations casts Value to int on that basis, so a count
                    // below 1 never reaches the simulation options.
                    context.Add(NumberOfIterationsCommand, new NumericTextBoxFactory(PFTypes.Int32,
                            new Range<int>(1, int.MaxValue))
                        { ShowButtons = false, Margin = new Thickness(-6, 2, 0, 2), Width = 60 });
                    context.Add(ConsumeAllDataSimulationModeCommand, ToggleButtonFactory.ForToolBar);
                    // Separators are placed next to the Iterations toggle and the ConsumeAllData
                    // toggle, bracketing the mode group.
                    context.Add(CommandHelpers.CreateAdjacentSeparator(IterationsSimulationModeCommand, false));
                    context.Add(CommandHelpers.CreateAdjacentSeparator(ConsumeAllDataSimulationModeCommand, true));
                }
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // This factory holds a double, which OnChangeClockFrequency relies on when it
                    // casts Value to double.
                    context.Add(ClockFrequencyCommand, new NumericTextBoxFactory(PFTypes.Double));
                    context.Add(MinimumClockCommand);
                    // The three stage commands are the items of one combo box labelled by
                    // _pipelinesCommand.
                    using (context.AddGroup(_pipelinesCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(PipelinesOneStageCommand, ComboBoxItemFactory.ForConfigurationPane);
                        context.Add(PipelinesTwoStagesCommand, ComboBoxItemFactory.ForConfigurationPane);
                        context.Add(PipelinesThreeStagesCommand, ComboBoxItemFactory.ForConfigurationPane);
                    }
                }
            }

            using (context.AddMenuContent())
            {
                context.Add(DocumentCommands.EditIconCommand);
                // Weight 0.41 places this separator in the Edit menu relative to the other entries
                // there.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.41,
                    MenuParent = MenuPathCommands.EditMenu
                });
                context.Add(DebuggingCommands.Run);
                context.Add(DebuggingCommands.Pause);
                context.Add(DebuggingCommands.Abort);
            }
        }

        #region Command implementations

        /// <summary>
        /// Gets the <see cref="ICommand"/> that changes the stages of execution-time pipelining for the DspDiagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx PipelinesOneStageCommand
        {
            get
            {
                // Each read builds a new command instance; its parameter is the OptimizationLevel
                // that ChangePipelines and CanChangePipelines cast back out.
                return new ShellRelayCommand(ChangePipelines, CanChangePipelines)
                {
                    LabelTitle = LocalizedStrings.DspDiagramDocument_PipelinesOneStage_Label,
                    UniqueId = LocalizationHelpers.NotLocalized("OneStage")
                }.SetParameter(OptimizationLevel.OnePipelineStage);
            }
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> that changes the stages of execution-time pipelining for the DspDiagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx PipelinesTwoStagesCommand
        {
            get
            {
                return new ShellRelayCommand(ChangePipelines, CanChangePipelines)
                {
                    LabelTitle = LocalizedStrings.DspDiagramDocument_PipelinesTwoStages_Label,
                    UniqueId = LocalizationHelpers.NotLocalized("TwoStages")
                }.SetParameter(OptimizationLevel.TwoPipelineStages);
            }
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> that changes the stages of execution-time pipelining for the DspDiagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx PipelinesThreeStagesCommand
        {
            get
            {
                return new ShellRelayCommand(ChangePipelines, CanChangePipelines)
                {
                    LabelTitle = LocalizedStrings.DspDiagramDocument_PipelinesThreeStages_Label,
                    UniqueId = LocalizationHelpers.NotLocalized("ThreeStages")
                }.SetParameter(OptimizationLevel.ThreePipelineStages);
            }
        }

        /// <summary>
        /// Changes the stages of execution-time pipelining for the DspDiagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private void ChangePipelines(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (DspDiagramModel == null) return;
            // The cast expects the OptimizationLevel set by SetParameter on the one-, two- and
            // three-stage commands.
            var optLevel = (OptimizationLevel)parameter.Parameter;
            using (var trans = DspDiagramModel.TransactionManager.BeginTransaction("Change Pipelines"))
            {
                // The level is set inside a transaction so the change is committed as one step.
                DspDiagramModel.OptimizationLevel = optLevel;
                trans.Commit();
            }
        }

        /// <summary>
        /// Determines whether the given <see cref="ICommand"/> can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>Returns true if this command can be executed. Otherwise, it returns false.</returns>
        /// <NoCodeExampleRequired/>
        private bool CanChangePipelines(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (DspDiagramModel == null)
                return true;
            // The combo item whose level equals the diagram's current level is shown checked; this
            // relies on the parameter being an ICheckableCommandParameter.
            var optLevel = (OptimizationLevel)parameter.Parameter;
            ((ICheckableCommandParameter) parameter).IsChecked = DspDiagramModel != null &&
                                                                 DspDiagramModel.OptimizationLevel == optLevel;
            return true;
        }

        /// <summary>
        /// Adds a command binding to be used for the current diagram.
        /// </summary>
        /// <param name="commandBinding">Command binding to add to the diagram.</param>
        public void AddCommandBinding(CommandBinding commandBinding) => Editors.ToList().ForEach(editor => editor.GetCommandBindings().Add(commandBinding));

        #region Simulation Command Implementations

        /// <summary>
        /// Gets IterationsSimulationModeCommand.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx IterationsSimulationModeCommand { get; }

        /// <summary>
        /// Gets ConsumeAllDataSimulationModeCommand.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx ConsumeAllDataSimulationModeCommand { get; }

        /// <summary>
        /// Gets NumberOfIterationsCommand.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx NumberOfIterationsCommand { get; }

        /// <summary>
        /// Gets MinimumClockCommand.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx MinimumClockCommand { get; }

        /// <summary>
        /// Gets ClockFrequencyCommand.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private ICommandEx ClockFrequencyCommand { get; }

        /// <summary>
        /// Shows the minimum clock rate of the diagram; it cannot be changed.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private bool CanChangeMinimumClock(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Set text in parameter
            if (DspDiagramModel == null)
            {
                return false;
            }

            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                // Zero shows the localized "none" text; any other rate is shown in megahertz with
                // the invariant culture, so 125,000,000 Hz reads "125" whatever the user's locale.
                var hertz = DspDiagramModel.MinimumClockFrequencyHertz;
                textParameter.Text = hertz != 0
                    ? (hertz / 1e6).ToString(CultureInfo.InvariantCulture)
                    : NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings
                        .DspDiagramDocument_CanChangeMinimumClock_None;
            }

            // Always false so the text box stays read-only; the shell still calls this method,
            // which is how the displayed text is refreshed.
            return false;
        }

        /// <summary>
        /// Changes whether the clock frequency of the diagram should be changed.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private bool CanChangeClockFrequency(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // With no model the command stays enabled but shows no value.
            if (DspDiagramModel == null)
                return true;
            // Set value in parameter
            var valueParameter = parameter as ValueCommandParameter;
            if (valueParameter != null)
            {
                // Display value in panel as megahertz
                var value = DspDiagramModel.DesignClockFrequencyHertz / 1e6;
                valueParameter.Value = value;
            }
            return true;
        }

        /// <summary>
        /// Changes the clock frequency of the diagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private void OnChangeClockFrequency(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (DspDiagramModel == null)
                return;
            // Take value from parameter
            var valueParameter = parameter as ValueCommandParameter;

            // Convert value from MHz to Hertz and clamp to max throughput
            if (valueParameter == null)
                return;
            // The panel value is in megahertz; it is capped at 1000 MHz, scaled to hertz and
            // truncated to a whole number, so 250.5 gives 250,500,000 Hz and 1500 gives
            // 1,000,000,000 Hz.
            var value = (ulong)(Math.Min((double)valueParameter.Value, 1000.0) * 1e6);

            // Only change if different to before
            if (DspDiagramModel.DesignClockFrequencyHertz != value)
            {
                using (var trans = DspDiagramModel.TransactionManager.BeginTransaction(
                    LocalizationHelpers.NotLocalized("Clock Rate")))
                {
                    DspDiagramModel.DesignClockFrequencyHertz = value;
                    trans.Commit();
                }
            }

        }

        /// <summary>
        /// Changes whether the number of iterations of the diagram should be changed.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private bool CanChangeNumberOfIterations(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            if (DspDiagramModel == null)
                return false;
            var valueParameter = parameter as ValueCommandParameter;
            var simulationOptions = SimulationOperations.GetSimulationOptions(DspDiagramModel);
            if (valueParameter != null)
            {
                // The current count is written even when the command is disabled, so the box
                // always shows the stored value.
                valueParameter.Value = simulationOptions.IterationCount;
            }
            // The count can be edited only in Iterations mode; in ConsumeAllData mode the box is
            // disabled.
            return simulationOptions.SimulationMode == Interfaces.Simulation.SimulationMode.Iterations;
        }

        /// <summary>
        /// Changes the number of iterations.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private void OnChangeNumberOfIterations(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            if (DspDiagramModel == null)
                return;
            // Take value from parameter
            var valueParameter = parameter as ValueCommandParameter;
            if (valueParameter != null)
                using (var trans = DspDiagramModel.TransactionManager.BeginTransaction(
                    LocalizationHelpers.NotLocalized("Iterations Count")))
                {
                    // The count is written inside a transaction on the diagram's own transaction
                    // manager.
                    SimulationOperations.GetSimulationOptions(DspDiagramModel).IterationCount =
                        (int)valueParameter.Value;
                    trans.Commit();
                }
        }

        /// <summary>
        /// Checks whether the simulation mode of the DspDiagram can be changed.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private bool CanChangeSimulationMode(object param, Interfaces.Simulation.SimulationMode simulationMode)
        {
            if (DspDiagramModel == null)
                return false;

            var parameter = param as ICheckableCommandParameter;
            if (parameter != null)
            {
                // Only a checkable parameter gets a check state; any other parameter still leaves
                // the command enabled.
                parameter.IsChecked = SimulationOperations.GetSimulationOptions(DspDiagramModel).SimulationMode ==
                                      simulationMode;
            }

            return true;
        }

        /// <summary>
        /// Changes the simulation mode of the DspDiagram.
        /// </summary>
        /// <NoCodeExampleRequired/>
        private void OnChangeSimulationMode(Interfaces.Simulation.SimulationMode simulationMode)
        {
            // Selecting the mode that is already active returns here, so no transaction is opened
            // for it.
            if (SimulationOperations.GetSimulationOptions(DspDiagramModel).SimulationMode == simulationMode)
                return;
            if (DspDiagramModel == null)
                return;
            using (var trans =
                DspDiagramModel.TransactionManager.BeginTransaction(
                    LocalizationHelpers.NotLocalized("Simulation Mode")))
            {
                // The new mode is written inside the transaction so it is recorded as one change.
                SimulationOperations.GetSimulationOptions(DspDiagramModel).SimulationMode = simulationMode;
                trans.Commit();
            }
        }

        #endregion Simulation Command Implementations

        #endregion Command implementations

        /// <summary>
        /// Returns an enumerable of <see cref="DocumentOverlayHelpContent"/> instances for the Document.
        /// </summary>
        /// <returns>List of the help content.</returns>
        /// <NoCodeExampleRequired/>
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            return new List<DocumentOverlayHelpContent>
            {
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.DocumentMRD,
                    LocalizationHelpers.NotLocalized("NI.OverlayHelp:DocumentMRD"),
                    LocalizedStrings.DspDiagramDocument_Name)
            };
        }
        #endregion ICommandPresentation

        /// <summary>
        /// Gets the type name of the document.
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        public const string TypeName = "NationalInstruments.Restricted.MultirateDiagram.DspDiagramDocument";

        /// <summary>
        /// Gets the <see cref="SimulationManager"/> instance associated with DspDiagramDocument.
        /// </summary>
        /// <NoCodeExampleRequired/>
        public ISimulationManager SimulationManager => _simulationManager;

        private SimulationManager _simulationManager;

        /// <summary>
        /// Defines diagram control type to be instantiated during Editor construction.
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        protected override Type DiagramControlType => typeof(DspDiagramControl);

        /// <summary>
        /// Gets the localized name of the document.
        /// </summary>
        /// <NoCodeExampleRequired/>        
        #pragma warning disable 618
        public override string GetDocumentLanguageName(bool onlyIfMoreThanOneLanguage)
        {
            // An empty or null base name stays empty; otherwise the document's watermark text
            // replaces it.
            return string.IsNullOrEmpty(base.GetDocumentLanguageName(onlyIfMoreThanOneLanguage)) ? string.Empty : LocalizedStrings.DspDiagramDocument_WatermarkText;
        }
        #pragma warning restore 618

        /// <summary>
        /// Method that gets called when the document is being attached to a model.
        /// </summary>
        /// <param name="envoy">The envoy to attach.</param>
        /// <NoCodeExampleRequired/>        
        #pragma warning disable 618
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            // If Definition is not an IDspDiagramModel, the model is null and every command takes
            // its no-model branch.
            DspDiagramModel = Definition as IDspDiagramModel;
            //Create SimulationManager instance
            _simulationManager = new SimulationManager(this);
            SimulationOperations.RegisterSimulationManager(_simulationManager);
        }
        #pragma warning restore 618

        /// <summary>
        /// Gets the error message that is displayed when a target does not support a particular diagram.
        /// </summary>
        /// <internal></internal>
        /// <NoCodeExampleRequired/>
        protected override string UnsupportedTargetErrorMessage => LocalizedStrings.UnsupportedTargetError_Message;
    }

    /// <summary>
    /// ViewModel for <see cref="DspIconDocumentEditControl"/>.
    /// </summary>
    /// <preliminary_ni/>
    public class DspIconDocumentEditViewModel : IconAndConnectorPaneDocumentEditViewModel
    {
        /// <summary>
        /// Override CanChangeUsage to false to disable the Presentation menu.
        /// </summary>
        public override bool CanChangeUsage => false;
    }
}
