/*
 * Drives the terminals of an event property node: choosing a property for one terminal, and
 * building the menu that lists the properties it can switch to. SetProperty works inside one user
 * transaction so that the terminals on the same node are updated together and can be undone as a
 * single step. SwitchCommands asks the parent node view model which event property items are
 * visible, and splits the menu into visible entries, a separator, and then the hidden ones.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using MocCommonSourceModel = NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an <see cref="EventPropertyNodeTerminal"/>
    /// </summary>
    public sealed class EventPropertyNodeTerminalViewModel : PropertyItemTerminalViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">Terminal for which this ViewModel is being created</param>
        public EventPropertyNodeTerminalViewModel(MocCommonSourceModel.PropertyItemTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// Sets the new property and synchronizes all terminals with the same <see cref="PropertyPath" /> on the node.
        /// </summary>
        /// <param name="newProperty">The new property.</param>
        public override void SetProperty(PropertyItem newProperty)
        {
            // Every property change in this method is made in one transaction, so a single undo
            // reverts all of them.
            using (var ta = TransactionManager.BeginTransaction("Change property", TransactionPurpose.User))
            {
                if (PropertyNode != null)
                {
                    // The path is read through OrInvalidProperty, so a null new property is
                    // compared as the invalid property's path.
                    PropertyPath path = newProperty.OrInvalidProperty().Path;
                    // Any terminal that already shows the new path is given this terminal's
                    // current property, so the two terminals swap instead of both showing the same
                    // path.
                    foreach (var termiinal in PropertyNode.PropertyItemTerminalsInSourceModelOrder)
                    {
                        if (termiinal.Property.OrInvalidProperty().Path.Equals(path))
                        {
                            termiinal.Property = Terminal.Property;
                        }
                    }
                }
                // This terminal is set last, after the others have read its old property.
                Terminal.Property = newProperty;
                ta.Commit();
            }
        }

        public override IEnumerable<ICommandEx> SwitchCommands
        {
            get
            {
                // The list is materialized because it is filtered twice below.
                var commands = PropertyPathSelectionMenuBuilder.GetCommands(this).ToList();

                var visibleCommands = commands.Where(command => IsEventPropertyItemVisible(command));
                var invisibleCommands = commands.Where(command => !IsEventPropertyItemVisible(command)).ToList();
                // The separator and the hidden entries are added only when at least one command is
                // hidden; otherwise just the visible ones are returned.
                if (invisibleCommands.Any())
                {
                    var invisibleSeparator = new ShellCommandInstance(CommandHelpers.SeparatorItem, null)
                    {
                        Weight = 1,
                        PopupMenuParent = MenuPathCommands.RootMenu
                    };

                    return visibleCommands.Concat(invisibleSeparator.ToEnumerable()).Concat(invisibleCommands);
                }

                return visibleCommands;
            }
        }

        private bool IsEventPropertyItemVisible(ICommandEx command)
        {
            // The cast assumes the parent view model is always an EventPropertyNodeViewModel.
            var node = (EventPropertyNodeViewModel)ParentViewModel;
            var propertyPath = PropertyPathSelectionMenuBuilder.GetCommandPropertyPath(command).ToString();
            // Items are matched by the string form of the command's property path; a command with
            // no matching item counts as hidden.
            var item = node.EventPropertyItems.FirstOrDefault(i => i.PropertyPath == propertyPath);
            return item != null && item.Visible;
        }
    }
}
