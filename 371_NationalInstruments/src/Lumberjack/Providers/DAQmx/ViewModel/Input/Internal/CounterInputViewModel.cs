/*
 * Builds the configuration view model shared by counter inputs: it holds a child view model for
 * the model's digital filter, decides which terminal, edge, threshold, hysteresis and pull-up
 * settings appear, and wires the input terminal to a mapping control. Initialize creates the
 * filter view model when the model already has a filter, and ComponentAdded and ComponentRemoved
 * swap it as filters come and go. CreateCommandContent, PropertiesCausingRefresh and
 * NestedViewModels all read the current filter view model, so they follow those swaps. CleanUp
 * releases the filter view model and puts back the placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal abstract class CounterInputViewModel : AnalogFilteredInputViewModel
    {
        /// <summary>
        /// Starts as the shared NullDigitalFilterViewModel instance and is reset to it on cleanup
        /// or filter removal, so the unguarded calls to it below always have an object to act on.
        /// </summary>
        private DigitalFilterViewModel _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;

        protected CounterInputViewModel(CounterInputModel model) : base(model)
        {
        }

        /// <summary>
        /// Counter inputs always report true here, overriding the base flag.
        /// </summary>
        protected internal override bool ShowTerminalConfigurations => true;

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // The result is a new List on every call, so a name that is already in the base
                // set is not merged and appears twice.
                var counterIncludedProperties = new List<string>(base.PropertiesCausingRefresh)
                {
                    "TerminalConfiguration",
                    "ActiveEdge",
                    "VoltageThresholdType",
                    "InputTerminalVoltageThreshold"
                };

                // Adds the filter's own property names, so edits to filter settings also trigger a
                // refresh.
                counterIncludedProperties.AddRange(_digitalFilterViewModel.PropertiesCausingRefresh);

                return counterIncludedProperties;
            }
        }

        /// <summary>
        /// The filter view model is appended even when it is the null placeholder.
        /// </summary>
        public override IEnumerable<IViewModel> NestedViewModels => base.NestedViewModels.Append(_digitalFilterViewModel);

        /// <summary>
        /// The constructor only accepts a CounterInputModel, so this cast matches the model passed
        /// in.
        /// </summary>
        private CounterInputModel Model => base.Model as CounterInputModel;

        protected internal virtual bool ShowActiveEdge => true;

        /// <summary>
        /// This and the next three flags come straight from model capability checks and gate which
        /// commands CreateCommandContent adds.
        /// </summary>
        protected bool ShowPerTerminalVoltageThreshold => Model.SupportsPerTerminalVoltageThreshold;

        protected bool ShowPerTerminalHysteresis => Model.SupportsPerTerminalHysteresis;

        private bool ShowPullUpResistor => Model.SupportsPullUpResistor;

        private bool ShowCustomVoltageThreshold => Model.SupportsCustomVoltageThreshold;

        #region Initialization / Cleanup

        public override void Initialize()
        {
            base.Initialize();

            // The filter view model is only built when the model has a real filter; otherwise the
            // placeholder stays in place.
            if (Model.DigitalFilterModel != NullDigitalFilterModel.Instance)
            {
                _digitalFilterViewModel = Model.DigitalFilterModel.CreateViewModel() as DigitalFilterViewModel;
                _digitalFilterViewModel.Initialize();
            }

            // Runs after the filter view model exists, so the details include its settings.
            RefreshDetails();
        }

        public override void CleanUp()
        {
            base.CleanUp();

            _digitalFilterViewModel.CleanUp();
            // Resetting to the placeholder lets later calls keep working and gives a repeated
            // Initialize a fresh start.
            _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;
        }

        #endregion

        #region Context menu

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (SelectionContextDialogSections.AddContentBuilder(
                context,
                SelectionContextDialogGroupIdentifier.Configuration,
                DAQmxInputConfigurationTabDefinition.Instance.Name))
            {
                // Legacy counters pick their input terminal through a mapping control of PFI
                // lines, while the others use a plain enum selector.
                if (Model.IsLegacyCounter)
                {
                    CreateMappedInputTerminalContent(context);
                }
                else
                {
                    CreateInputTerminalContent(context);
                }

                // The warning text is added in every case, whatever terminal options follow.
                context.Add(TerminalPropertiesWarningTextCommand.Instance, TerminalPropertiesWarningTextCommand.VisualFactory);
                if (ShowActiveEdge)
                    context.AddEnumCommand(SetActiveEdgeCommand.Instance);

                if (ShowPerTerminalVoltageThreshold)
                    context.Add(SetInputTerminalVoltageThresholdCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);

                if (ShowPerTerminalHysteresis)
                    context.Add(SetInputTerminalHysteresisCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);
            }

            // The Advanced section is only opened when it will contain at least one command, which
            // avoids an empty tab.
            if (ShowPullUpResistor || ShowCustomVoltageThreshold)
            {
                using (SelectionContextDialogSections.AddContentBuilder(
                           context, SelectionContextDialogGroupIdentifier.Advanced, AdvancedConfigurationTabDefinition.Instance.Name))
                {
                    if (ShowPullUpResistor)
                        context.AddEnumCommand(SetPullUpResistorBehaviorCommand.Instance);

                    if (ShowCustomVoltageThreshold)
                    {
                        context.AddEnumCommand(SetVoltageThresholdTypeCommand.Instance);
                        context.Add(SetVoltageThresholdValueCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);
                    }
                }
            }
            
            // Filter commands are added last and outside both sections above.
            _digitalFilterViewModel.CreateCommandContent(context);
        }

        protected virtual void CreateInputTerminalContent(ICommandPresentationContext context)
        {
            context.AddEnumCommand(SetInputTerminalCommand.Instance);
        }

        protected virtual void CreateMappedInputTerminalContent(ICommandPresentationContext context)
        {
            // The current-selection callback turns the model's PFI line into a user alias for
            // display, and the change handler turns the picked alias back into a PFI line; for
            // example, PFI line "A" shows as its alias "B", and picking "B" writes "A" back to
            // InputTerminal.
            AddMappedInputTerminalCommand(
                context,
                MappedInputTerminalCommands.SetInputTerminalCommand,
                LocalizedStrings.InputTerminal,
                () => new List<string> { Model.GetUserAliasFromPfiLine(Model.InputTerminal) },
                SelectedInputTerminalPropertyChanged);

        }

        protected void AddMappedInputTerminalCommand(
            ICommandPresentationContext context, 
            ICommandEx command, 
            string label, 
            GetSelectedNodesHandler selectedNodesHandler, 
            EventHandler<SelectedNodesEventArgs> handleTerminalChanged,
            bool includeNone = false)
        {
            // Only one node may be selected because the model stores a single terminal. The node
            // list is fetched lazily through GetNodesDelegate, and includeNone is captured for
            // that call.
            MappingControlOptions options = new MappingControlOptions
            {
                AllowMultipleSelections = false,
                NoItemsMessage = LocalizedStrings.NoInputTerminalsMessage,
                NoItemsMessageDescription = LocalizedStrings.NoInputTerminalsDescription,
                GetNodesDelegate = (host, opt) => GetNodesForMappingControl(includeNone),
                ShowAsSelectable = ShowChannelAsSelectableIfDigitalInput,
                NotSelectableMessage = LocalizedStrings.DigitalOutputNotSelectableForCounterInputTerminal,
                ShowUndefinedSelectedChannels = false
            };
            IMappingControl mappingControl = Model.Host.GetSharedExportedValue<IMappingControlProvider>()
                .CreateMappingControl(selectedNodesHandler, options);

            // A weak handler keeps the mapping control from holding this view model alive through
            // its SelectedNodesChanged event.
            WeakEventManager<IMappingControl, SelectedNodesEventArgs>.AddHandler(mappingControl, nameof(mappingControl.SelectedNodesChanged),
                handleTerminalChanged);

            context.Add(command, new SingleMappingVisualFactory(mappingControl)
            {
                ForConfigurationPane = false,
                LabelTitle = label
            });
        }

        private ShowAsSelectableBehavior ShowChannelAsSelectableIfDigitalInput(string nodeName)
        {
            // A node whose name matches the full name of a digital output channel that can't
            // currently be mapped is Hidden; every other name gets Disabled.
            if(Model.GetDigitalOutputChannelsCurrentlyNotAvailableForMapping(false).Select(channel => channel.FullName).ToHashSet().Contains(nodeName))
            {
                return ShowAsSelectableBehavior.Hidden;
            }

            return ShowAsSelectableBehavior.Disabled;
        }

        private IEnumerable<ISystemNode> GetNodesForMappingControl(bool includeNone)
        {
            // Without a ProcessingElementFrameworkReflector there is no way to turn channels into
            // nodes, so the control receives an empty list.
            if (!(Model.Host.ActiveSystemReflector() is ProcessingElementFrameworkReflector processingElementReflector))
            {
                return Enumerable.Empty<ISystemNode>();
            }

            // The list combines the available digital input channels with the digital output
            // channels that can't currently be mapped; ShowChannelAsSelectableIfDigitalInput later
            // decides how those outputs are shown.
            List<ISubsystemChannel> availableChannels = new List<ISubsystemChannel>();
            IEnumerable<DigitalInputChannelModel> availableTerminals = Model.GetDigitalChannelsAvailableForInputMapping(true);
            availableChannels.AddRange(availableTerminals);
            IEnumerable<DigitalOutputChannelModel> currentlyUnavailableTerminals = Model.GetDigitalOutputChannelsCurrentlyNotAvailableForMapping(true);
            availableChannels.AddRange(currentlyUnavailableTerminals);

            //Order the list of channels to be displayed alphabetically by source on the behavior and so they get ordered alphabetically too by the mapping control.
            availableChannels = availableChannels.OrderBy(channel => ((IChannelModel)channel).Source).ToList();

            IList<ISystemNode> nodes = processingElementReflector.GetNodes(availableChannels);
            if (includeNone)
            {
                // The None node is added after sorting, so it always comes last.
                nodes.Add(new NoneSystemNode());
            }
            return nodes;
        }

        protected void SelectedInputTerminalPropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // Any selection that isn't exactly one node leaves InputTerminal unchanged.
            if (!TryGetPfiLineFromNode(e, out string pfiLine))
            {
                return;
            }

            // The new terminal is written inside a named transaction that is committed once the
            // assignment is made.
            using (IActiveTransaction at = Model.TransactionManager.BeginTransaction("update input terminal"))
            {
                Model.InputTerminal = pfiLine;
                at.Commit();
            }
        }

        protected bool TryGetPfiLineFromNode(SelectedNodesEventArgs eventArgs, out string pfiLine)
        {
            //In this scen we cannot allow to select more than 1 item since we get one terminal value in the model.
            if (eventArgs.SelectedNodes.Count != 1)
            {
                // With zero nodes (a cleared selection) or two or more, the method returns false
                // with an empty pfiLine, and callers skip the update.
                pfiLine = string.Empty;
                return false;
            }
            string userAlias = eventArgs.SelectedNodes.First();
            pfiLine = Model.GetPfiLineFromUserAlias(userAlias);
            return true;
        }

        #endregion

        #region IModelObserver Implementation

        /// <summary>
        /// Runs the base handling first, then replaces the filter view model when a
        /// DigitalFilterModel is added and refreshes so the new filter settings appear.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            if (newComponent is DigitalFilterModel digitalFilterModel)
            {
                _digitalFilterViewModel = digitalFilterModel.CreateViewModel() as DigitalFilterViewModel;
                _digitalFilterViewModel.Initialize();
                RefreshDetails();
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // Any removed DigitalFilterModel triggers cleanup of the current filter view model, a
            // reset to the placeholder, and a refresh that drops the filter settings.
            if (oldComponent is DigitalFilterModel)
            {
                _digitalFilterViewModel.CleanUp();
                _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;
                RefreshDetails();
            }
        }

        #endregion
    }
}
