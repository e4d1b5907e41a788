/*
 * Edits a for loop on the diagram. It exposes whether the loop has a conditional terminal as a
 * bool property whose setter toggles the model inside a named transaction. It offers two static
 * shell commands: one applies a single conditional-terminal value to every selected for loop, and
 * the other converts the first selected loop into a while loop. Changes to the model's
 * LoopCondition are raised as a Condition property change, and an Element change also raises a
 * ForLoop change. CreateCommandContent fills the configuration pane with the count terminal's
 * image, name and numeric editor, then the conditional terminal checkbox and the stop/continue
 * radio group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using LVIDesignResources = NationalInstruments.VI.Resources.LocalizedStrings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A Controller for a ForLoop.
    /// </summary>
    public class ForLoopEditor : LoopEditor
    {
        /// <summary>
        /// The prefix is prepended to the unique ids of both static commands and of the dynamic
        /// terminal command built in CreateCommandContent.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.ForLoopEditor:";

        /// <summary>The property name used to change the condition.</summary>
        public static readonly string ConditionPropertyName = LocalizationHelpers.NotLocalized("Condition");

        /// <summary>
        /// Command to toggled the value of <see cref="ForLoop.HasConditionalTerminal"/>.
        /// </summary>
        public static readonly ICommandEx ConditionalTerminalRightRailCommand = new ShellSelectionRelayCommand(HandleConditionalTerminal, HandleCanConditionalTerminal)
        {
            UniqueId = _uniqueIdPrefix + "ConditionalTerminalRightRailCommand",
            LabelTitle = LVIDesignResources.ForLoopEditor_ConditionalTerminalCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/conditional_terminal_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/conditional_terminal_32x32.png"),
            UIType = "checkBox"
        };

        /// <summary>Constructs a ForLoopEditor for the input loop.</summary>
        /// <param name="loop">The model instance to edit.</param>
        public ForLoopEditor(ForLoop loop)
            : base(loop)
        {
        }

        /// <inheritdoc />
        public override NineGridData ForegroundImageData
        {
            get
            {
                // The base nine-grid data is reused with new slicing of 33 left, 21 top, 34 right
                // and 16 bottom, and it is stretched both ways so the image fills the loop frame.
                NineGridData data = base.ForegroundImageData;
                data.Slicing = new Thickness(33, 21, 34, 16);
                data.HorizontalAlignment = HorizontalAlignment.Stretch;
                data.VerticalAlignment = VerticalAlignment.Stretch;
                return data;
            }
        }

        /// <summary>Gets or sets whether the loop has a conditional terminal.</summary>
        public bool HasConditionalTerminal
        {
            // The value is cast with as bool?, so a result that is not a bool arrives as null
            // before ConvertToDefault turns it into a plain bool.
            get { return ConvertToDefault(GetProperty((ForLoop m) => m.HasConditionalTerminal) as bool?); }
            set
            {
                // The model only offers a toggle, not a setter, so this early return is what stops
                // assigning the current value from flipping the terminal to the opposite state.
                if (value == HasConditionalTerminal)
                {
                    return;
                }

                // The toggle runs in a transaction labelled with the command's name, so it is
                // grouped as one step under that label.
                using (var transaction = TransactionManager.BeginTransaction(
                    LVIDesignResources.ForLoopEditor_ConditionalTerminalCommandName))
                {
                    Execute<ForLoop>(model =>
                    {
                        model.ToggleConditionalTerminal();
                    });

                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A change to the model's LoopCondition is raised to bindings under
            // ConditionPropertyName ("Condition") rather than under the model's own property name.
            if (propertyName == nameof(ForLoop.LoopCondition))
            {
                NotifyPropertyChanged(ConditionPropertyName);
            }
        }

        /// <summary>
        /// Applies one value to all selected for loops. If their checked state is true, every loop
        /// loses its conditional terminal; if it is false or has no value, every loop gets one.
        /// Example: if one selected loop has the terminal and another does not, the state has no
        /// value, so setChecked is false and both loops are set to true.
        /// </summary>
        private static void HandleConditionalTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var loops = selection.OfType<ForLoopEditor>().WhereNotNull();
            // An empty selection, or one with no for loop editors, does nothing; otherwise the
            // first loop supplies the transaction manager for the outer transaction.
            if (loops.Any())
            {
                var checkedState = loops.GetCheckedState(e => e.HasConditionalTerminal);
                var setChecked = checkedState.HasValue && checkedState.Value;

                // Toggle all selected elements (all selected if any others are selected).
                using (var transaction = loops.First().TransactionManager.BeginTransaction("Set HasConditionalTerminal", TransactionPurpose.User))
                {
                    // Each setter begins its own transaction while this outer user transaction is
                    // still open, and loops whose value already matches return early.
                    loops.ForEach(vm => vm.HasConditionalTerminal = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The command always reports that it can run. When the shell passes a checkable parameter,
        /// its IsChecked is set from the conditional-terminal state across the selected for loops.
        /// </summary>
        private static bool HandleCanConditionalTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                checkableParameter.IsChecked = selection.OfType<ForLoopEditor>().GetCheckedState((e) => e != null && e.HasConditionalTerminal);
            }

            return true;
        }

        /// <summary>
        /// Command to replace the <see cref="ForLoop"/> with <see cref="WhileLoop"/>.
        /// </summary>
        public static readonly ICommandEx ReplaceWithWhileLoopCommand = new ShellSelectionRelayCommand(HandleReplaceWithWhileLoop, HandleCanReplaceWithWhileLoop)
        {
            UniqueId = _uniqueIdPrefix + "ReplaceWithWhileLoopCommand",
            LabelTitle = LVIDesignResources.ForLoopEditor_ReplaceWithWhileLoopCommandName,
        };

        private static bool HandleCanReplaceWithWhileLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        private static void HandleReplaceWithWhileLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first for loop editor in the selection is converted, and a selection
            // without one does nothing.
            ForLoopEditor loopEditor = selection.OfType<ForLoopEditor>().FirstOrDefault();
            if (loopEditor != null)
            {
                loopEditor.ProcessReplaceWithWhileLoop();
            }
        }

        /// <summary>
        /// Replace this <see cref="ForLoop"/> with <see cref="WhileLoop"/>.
        /// </summary>
        public void ProcessReplaceWithWhileLoop()
        {
            // The conversion runs as a single user transaction named after the replace command.
            using (var transaction = TransactionManager.BeginTransaction(
                LVIDesignResources.ForLoopEditor_ReplaceWithWhileLoopCommandName,
                TransactionPurpose.User))
            {
                Execute<ForLoop>(model =>
                {
                    model.ConvertToWhileLoop();
                });

                transaction.Commit();
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The replace command is added only to an editing context menu that was raised on this
            // editor itself, not to one coming from another view model.
            if (args.CurrentKeywords.Contains((BindingKeyword)"Editing") &&
                args.ViewModelSource == this)
            {
                args.Add(ReplaceWithWhileLoopCommand);
            }
        }

        /// <summary>Gets the <see cref="ForLoop"/> associated to this editor.</summary>
        public new ForLoop ForLoop { get { return (ForLoop)Element; } }

        /// <inheritdoc/>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // ForLoop is computed from Element, so an Element change also raises ForLoop. This
            // keeps bindings to ForLoop current.
            if (name == "Element")
            {
                NotifyPropertyChanged("ForLoop");
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Create configuration for the input tunnel in the count terminal.
                using (context.AddGroup(ConfigurationPaneCommands.TerminalsGroupCommand))
                {
                    using (context.AddGroup(
                        TerminalConfigurationCommands.TerminalLayoutCommand,
                        new InputTerminalConfigurationLayoutFactory { ChildrenShouldHaveLabels = false }))
                    {
                        // The count terminal is the first input terminal of the loop's LoopMax,
                        // and First throws if that list is empty.
                        var countTerminal = ForLoop.LoopMax.InputTerminals.First();

                        // This command instance backs the numeric editor added at the end of the
                        // group, and its id is made dynamic from the shared prefix.
                        var configurationCommand = new ShellCommandInstance(new TerminalCommand(countTerminal as WireableTerminal, true))
                                                        {
                                                            UniqueId = CommandHelpers.CreateDynamicUniqueId(_uniqueIdPrefix + "Terminals")
                                                        };

                        context.Add(
                            new TerminalImageCommand
                            {
                                Terminal = countTerminal as WireableTerminal,
                            },
                            new ImageFactory
                            {
                                ShowToolTip = true
                            });

                        // The label text is the count terminal's documented name, and the terminal
                        // is attached to the parameter as a service.
                        var textParameter = new TextCommandParameter
                                {
                                    Text = countTerminal.Documentation.Name,
                                };
                        textParameter.AttachService(countTerminal);
                        context.Add(
                            TerminalConfigurationCommands.TerminalTextCommand
                                .SetParameter(textParameter),
                                new StaticTextFactory
                                {
                                    CreateLabel = false,
                                    Margin = new SMThickness(5, 0, 0, 0),
                                });

                        // The numeric text box factory is given the count terminal's data type.
                        context.Add(configurationCommand, new NumericTextBoxFactory(countTerminal.DataType));
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The conditional terminal checkbox comes first in the behavior group,
                    // followed by the stop/continue choices shown as radio buttons under
                    // StopTerminalGroupCommand.
                    context.Add(ConditionalTerminalRightRailCommand);

                    using (context.AddGroup(
                            StopTerminalGroupCommand,
                            RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(LoopStopCommand);
                        context.Add(LoopContinueCommand);
                    }
                }
            }
        }
    }
}
