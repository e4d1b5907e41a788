using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper class for command functionality
    /// </summary>
    public static class CommandHelpers
    {
        /// <summary>
        /// Checks if the passed in command is a separator command
        /// </summary>
        /// <param name="command">Command to check</param>
        /// <returns>Returns true if this command is a separator, false otherwise.</returns>
        public static bool IsSeparator(this ICommandEx command)
        {
            // Matching is by UniqueId, so any command carrying the separator id counts as a
            // separator, not just SeparatorItem.
            if (command is not null && command.UniqueId == SeparatorItem.UniqueId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a separator command in the appropriate position
        /// </summary>
        /// <param name="command">Command to create the separator adjacent to</param>
        /// <returns>Returns the separator command</returns>
        public static ICommandEx CreateAdjacentSeparator(this ICommandEx command)
        {
            return CreateAdjacentSeparator(command, true);
        }

        /// <summary>
        /// Creates a separator command in the appropriate position
        /// </summary>
        /// <param name="command">Command to create the separator adjacent to</param>
        /// <param name="addAfter">True to add after the command and false to add before the command</param>
        /// <returns>Returns the separator command</returns>
        public static ICommandEx CreateAdjacentSeparator(this ICommandEx command, bool addAfter)
        {
            // Example: with a weight of 3.0 and addAfter true, the separator gets weight 3.00001
            // and sorts just after the command.
            return CreateAdjacentCommand(SeparatorItem, command, addAfter, Delta);
        }

        /// <summary>
        /// Creates a command based on another that inserts the command adjacent to the other command before or after. This method ensires the adjacent command and this command are sharing the first local parent W.R.T. menus.
        /// </summary>
        /// <param name="adjacentCommand">Command to add the command adjacent to</param>
        /// <param name="command">Command to create adjacent to the other command</param>
        /// <param name="addAfter">True to add after the command and false to add before the command</param>
        /// <returns>Returns the adjacent command</returns>
        public static ICommandEx CreateAdjacentCommand(ICommandEx adjacentCommand, ICommandEx command, bool addAfter)
        {
            return CreateAdjacentCommand(adjacentCommand, command, addAfter, Delta);
        }

        /// <summary>
        /// Creates a command based on another that inserts the command adjacent to the other command before or after
        /// This method ensires the adjacent command and the new command are sharing the first local parent 
        /// W.R.T. menus.
        /// </summary>
        /// <param name="adjacentCommand">Command to add the command adjacent to</param>
        /// <param name="command">Command to create adjacent to the other command</param>
        /// <param name="addAfter">True to add after the command and false to add before the command</param>
        /// <param name="delta">The delta to use.</param>
        /// <returns>Returns the adjacent command</returns>
        public static ICommandEx CreateAdjacentCommand(ICommandEx adjacentCommand, ICommandEx command, bool addAfter, double delta)
        {
            // The wrapper carries its own weight and parents, so the wrapped command is not
            // changed.
            ShellCommandInstance item = new ShellCommandInstance(adjacentCommand);
            item.Weight = command.Weight;
            // The sign of delta is ignored; addAfter alone decides the direction.
            delta = Math.Abs(delta);
            if (addAfter)
            {
                item.Weight += delta;
            }
            else
            {
                item.Weight -= delta;
            }
            // Copying both parents puts the new item in the same menu and popup menu as the
            // reference command.
            item.MenuParent = command.MenuParent;
            item.PopupMenuParent = command.PopupMenuParent;
            return item;
        }

        /// <summary>
        /// Determines whether this command is an ancestor of passed in command based on
        /// the Parent property.
        /// </summary>
        /// <returns>Returns true if ancestor is an ancestor of the passed in command based on its Parent.</returns>
        public static bool IsMenuAncestor(this ICommandEx ancestor, ICommandEx descendant)
        {
            if (ancestor is null || descendant is null)
                return false;
            // Reference comparison against each parent in turn; a cycle in MenuParent would
            // recurse without end.
            if (ancestor == descendant.MenuParent)
            {
                return true;
            }
            else
            {
                return ancestor.IsMenuAncestor(descendant.MenuParent);
            }
        }

        /// <summary>
        /// Adds a binding to a collection
        /// </summary>
        /// <param name="collection">Collection to add to</param>
        /// <param name="command">Command that is binded to</param>
        public static void Add(this InputBindingCollection collection, ICommandEx command )
        {
            // The command's own Shortcut becomes the gesture; a command without one has no key to bind
            // (an InputBinding takes no null gesture), so it adds nothing.
            if (command.Shortcut != null)
            {
                collection.Add(new InputBinding(command, command.Shortcut));
            }
        }

        /// <summary>
        /// Get the command contained in the input element.
        /// </summary>
        /// <returns>
        /// Returns an enumerable of commands contained in item.
        /// </returns>
        public static IEnumerable<ICommandEx> GetMenuCommands(PlatformVisual item)
        {
            if (item.AsPlatformSpecificView is ICommandSourceEx commandSource
                && commandSource.Command is ICommandEx command)
            {
                yield return command;
            }
        }

        /// <summary>
        /// Method to disconnect from a UI-element
        /// </summary>
        public static void DisconnectFromUIElement(PlatformVisual element, CommandBindingCollection commands, InputBindingCollection inputs)
        {
            // Compared against the null-visual sentinel rather than null.
            if (element == PlatformVisual.NullVisual)
            {
                return;
            }

            if (commands is not null && element.GetCommandBindings() is not null)
            {
                foreach (CommandBinding binding in commands)
                {
                    // Only bindings present in the given collections are removed; other bindings
                    // on the element remain.
                    element.GetCommandBindings().Remove(binding);
                }
            }
            if (inputs is not null && element.GetInputBindings() is not null)
            {
                foreach (InputBinding binding in inputs)
                {
                    element.GetInputBindings().Remove(binding);
                }
            }
        }

        /// <summary>
        /// Generic noop handler
        /// </summary>
        public static void HandleNoop( object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Compares commands based on the underlying command type and not ShellCommandInstance
        /// type or how they are casting in command sources.
        /// </summary>
        public static bool AreEqual(this ICommand one, ICommand two)
        {
            // Trust the commands are valid unless they are ShellCommandInstances, which are stateful and
            // compare against their internal command instead.
            if (one is ShellCommandInstance instance)
            {
                // Unwraps repeatedly, so nested wrappers still compare by the innermost command.
                return AreEqual(instance.Command, two);
            }
            else if (two is ShellCommandInstance shellInstance)
            {
                return AreEqual(one, shellInstance.Command);
            }
            // Plain reference equality once both sides are unwrapped.
            return one == two;
        }

        /// <summary>
        /// Determine if the CommandSource exhibits the same behavior as its Command and CommandTarget.
        /// </summary>
        /// <param name="commandSource">Command source to check </param>
        /// <returns>Returns true if the source can be used to execute its command, false otherwise.</returns>
        public static bool CanExecuteCommandSource(this ICommandSourceEx commandSource)
        {
            try
            {
                ICommand command = commandSource.Command;
                if (command is null)
                {
                    // A source with no command is reported as executable.
                    return true;
                }
                object commandParameter = commandSource.CommandParameter;
                ICommandEx icommandEx = command as ICommandEx;
                RoutedCommand routedCommand = command as RoutedCommand;
                // With no explicit target, the source itself is used when it is an input element.
                IInputElement commandTarget = commandSource.CommandTarget ?? commandSource as IInputElement;
                if (icommandEx is not null)
                {
                    return icommandEx.CanExecute(commandParameter, commandTarget);
                }
                else if (routedCommand is null)
                {
                    return command.CanExecute(commandParameter);
                }
                else
                {
                    // if we have a routedCommand, we also go ahead and call the event
                    // in case someone has added a handler
                    return routedCommand.CanExecute(commandParameter, commandTarget);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation clears the source's command, so later checks take the no-command
                // path.
                commandSource.Command = null;
                return false;
            }
        }

        /// <summary>
        /// Executes the command for this CommandSource
        /// </summary>
        /// <param name="commandSource">Command source to execute from</param>
        /// <remarks>
        /// This has been factored into a static method to simplify the ICommandEx to avoid complex casting
        /// in a lot of different executors of ICommandEx.
        /// </remarks>
        public static void ExecuteCommandSource(ICommandSourceEx commandSource)
        {
            ICommand command = commandSource.Command;
            if (command is null)
            {
                return;
            }
            object commandParameter = commandSource.CommandParameter;
            BaseCommandParameter commandParameterEx = commandParameter as BaseCommandParameter;
            if (commandParameterEx is not null)
            {
                // Skips execution while the parameter is notifying, which blocks re-entrant runs
                // from change notifications.
                if (commandParameterEx.Notifying)
                    return;
                commandParameterEx.Executing = true;
            }
            if (CanExecuteCommandSource(commandSource))
            {
                // Re-checked here so that a disabled command is not run even when invoked
                // directly.
                command.Execute(commandParameter);
            }
            if (commandParameterEx is not null)
            {
                // Not reset if Execute throws, because there is no finally block.
                commandParameterEx.Executing = false;
            }
        }

        /// <summary>
        /// Get the command source type described by the command parameter.
        /// </summary>
        public static CommandSourceType GetCommandSource(object parameter)
        {
            if (parameter is null)
            {
                // A null parameter is treated as coming from a keyboard accelerator.
                return CommandSourceType.Accelerator;
            }

            if (parameter is ICommandParameter commandParam)
            {
                return commandParam.CommandSourceType;
            }

            return CommandSourceType.Default;
        }

        /// <summary>
        /// Get the identifier for this command.
        /// </summary>
        public static string GetIdentifier(this ICommandEx command)
        {
            if (command is null)
            {
                return string.Empty;
            }
            string id = command.UniqueId;
            // Falls back to LabelTitle when there is no UniqueId, so two commands with the same
            // label get the same identifier.
            if (string.IsNullOrEmpty(id))
            {
                id = command.LabelTitle;
            }
            return id;
        }

        /// <summary>
        /// Get the check state of a set of items
        /// </summary>
        /// <param name="selection">Set of items</param>
        /// <returns>True, False or null</returns>
        public static bool? GetCheckedState<T>(this IEnumerable<T> selection, Func<T, bool> trueFunc)
        {
            // Example: {true,false} returns null, {true,true} returns true, {false} returns false,
            // and an empty set returns true.
            bool selected = selection.Any(trueFunc);
            bool toggled = !selection.All(trueFunc);
            if (selected && toggled)
                return null;
            return !toggled;
        }

        /// <summary>
        /// CreateDynamicUniqueId
        /// </summary>
        public static string CreateDynamicUniqueId()
        {
            return CreateDynamicUniqueId(string.Empty);
        }

        /// <summary>
        /// CreateDynamicUniqueId
        /// </summary>
        public static string CreateDynamicUniqueId(string prefix)
        {
            // The period is added only when there is a prefix, so an empty prefix yields just the
            // GUID.
            string period = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            return prefix + period + System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// SeparatorItem command
        /// </summary>
        public static readonly ICommandEx SeparatorItem = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "CommandHelpers.Separator",
            LabelTitle = "_",
        };

        /// <summary>
        /// Kept small enough that an adjacent item sorts next to its reference without passing
        /// neighbours at nearby weights.
        /// </summary>
        private const double Delta = 0.00001;
    }
}
