using NationalInstruments.VI.SourceModel;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using System;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A terminal view model for an EventPropertyNode.
    /// </summary>
    public sealed class EventPropertyNodeTerminalViewModel : PropertyItemTerminalViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNodeTerminalViewModel"/> class.
        /// </summary>
        /// <param name="terminal">The terminal element.</param>
        public EventPropertyNodeTerminalViewModel(PropertyItemTerminal terminal)
            : base(terminal)
        {
        }

        /// <inheritdoc />
        public override void SetProperty(PropertyItem newProperty)
        {
            // All terminal updates share one transaction, so retargeting several terminals is a
            // single undoable edit.
            using (var pouleTransaction = TransactionManager.BeginTransaction("Change property"))
            {
                // We potentially change the property of several terminals here. If we are retargeting a generic
                // event structure, then all terminals associated with the same event source must have the same
                // property.
                if (PropertyNode != null)
                {
                    // The path is taken from newProperty, not from the current property. Any other
                    // terminal that already has the incoming property is given this terminal's
                    // current property in exchange.
                    PropertyPath oldPropertyPath = newProperty.OrInvalidProperty().Path;
                    foreach (PropertyItemTerminal otherTerminal in PropertyNode.PropertyItemTerminalsInSourceModelOrder)
                    {
                        if (otherTerminal.Property.OrInvalidProperty().Path.Equals(oldPropertyPath))
                        {
                            // This assigns the old property of this terminal, so it must run
                            // before Terminal.Property is overwritten below.
                            otherTerminal.Property = Terminal.Property;
                        }
                    }
                }

                // This is set last, after the swap loop has read Terminal.Property.
                Terminal.Property = newProperty;
                pouleTransaction.Commit();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            get
            {
                // Get all commands for the property path. Separate those potenetially visible from
                // those always hidden according to EventPropertyNodeViewModel.
                var allCommands = PropertyPathSelectionMenuBuilder.GetCommands(this).ToList();
                // commandsNotHidden stays lazy. It is evaluated when the caller enumerates it, and
                // it checks visibility against the event items present at that time.
                var commandsNotHidden = allCommands.Where(command => IsEventPropertyItemVisible(command));
                var hiddenCommands = allCommands.Where(command => !IsEventPropertyItemVisible(command)).ToList();

                // The separator is added only when hidden commands exist, so there is never a
                // trailing separator with nothing below it.
                if (hiddenCommands.Any())
                {
                    var separator = new ShellCommandInstance(CommandHelpers.SeparatorItem)
                    {
                        Weight = 1.0,
                        PopupMenuParent = MenuPathCommands.RootMenu
                    };
                    return commandsNotHidden.Concat(separator.ToEnumerable()).Concat(hiddenCommands);
                }

                return commandsNotHidden;
            }
        }

        /// <summary>
        /// Indicates whether an EventPropertyItem command is visible.
        /// </summary>
        /// <param name="command">The command to test.</param>
        /// <returns>
        /// True if the command is associated with an EventPropertyItem that is visible; False otherwise.
        /// </returns>
        private bool IsEventPropertyItemVisible(ICommandEx command)
        {
            // The parent is cast directly, so this terminal must sit on an
            // EventPropertyNodeViewModel or an InvalidCastException is thrown.
            EventPropertyNodeViewModel eventPropertyNode = (EventPropertyNodeViewModel)ParentViewModel;

            PropertyPath path = PropertyPathSelectionMenuBuilder.GetCommandPropertyPath(command);
            string propertyPath = path.ToString();
            // Items are matched by the string form of the path. The first match wins if two items
            // share a path.
            EventPropertyItem item = eventPropertyNode.EventPropertyItems.FirstOrDefault(eventPropertyItem => eventPropertyItem.PropertyPath == propertyPath);
            // A command with no matching event item counts as hidden and is placed below the
            // separator.
            return item != null && item.Visible;
        }
    }
}
