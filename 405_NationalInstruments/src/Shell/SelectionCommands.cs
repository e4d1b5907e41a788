using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (Controls.Shell's ShellSelectionCommand and the later parts' commands name them; no part of this
    // generation holds them).

    /// <summary>A command that acts on the selection of an edit site.</summary>
    public interface ISelectionCommand : ICommandEx
    {
        /// <summary>Gets how the command treats a selection of several items.</summary>
        MultipleSelectionSupport MultipleSelectionBehavior { get; }
    }

    /// <summary>How a selection command treats a selection of several items.</summary>
    public enum MultipleSelectionSupport
    {
        /// <summary>The command acts on all the selected items.</summary>
        Enabled,

        /// <summary>The command is disabled while several items are selected.</summary>
        Disabled,

        /// <summary>The command is hidden while several items are selected.</summary>
        HideCommand,

        /// <summary>The command acts on the first of the selected items only.</summary>
        FirstElementOnly,

        /// <summary>The command acts on all the selected items when they are all of one type.</summary>
        AllSameType,

        /// <summary>The command acts on all the selected items when each of them alone allows it.</summary>
        AllEqual,

        /// <summary>The command shows what it reads of the first selected item and takes no selection of several items
        /// (406's chassis detail rows).</summary>
        NoSelection,

        /// <summary>The command acts on a single selected item only and is disabled while several are selected
        /// (354's and 297's commands).</summary>
        SingleSelectionOnly,
    }

    /// <summary>The document commands of the application, found by their unique ids.</summary>
    public static partial class DocumentCommands
    {
        // In a holder class: the commands of the other pieces of the class register themselves from their own static
        // fields, which may be initialized before a field of this piece.
        private static Dictionary<string, ICommandEx> _commands => CommandRegistry.Commands;

        private static class CommandRegistry
        {
            public static readonly Dictionary<string, ICommandEx> Commands = new Dictionary<string, ICommandEx>(StringComparer.Ordinal);
        }

        /// <summary>Finds the command registered under a unique id.</summary>
        /// <param name="uniqueId">The id.</param>
        /// <returns>The command, or null.</returns>
        public static ICommandEx FindCommand(string uniqueId)
        {
            if (uniqueId == null)
            {
                return null;
            }
            lock (_commands)
            {
                ICommandEx command;
                return _commands.TryGetValue(uniqueId, out command) ? command : null;
            }
        }

        /// <summary>Registers a command under its unique id; the first command of an id stays registered.</summary>
        /// <param name="command">The command.</param>
        public static void AddCommand(ICommandEx command)
        {
            if (command?.UniqueId == null)
            {
                return;
            }
            lock (_commands)
            {
                if (!_commands.ContainsKey(command.UniqueId))
                {
                    _commands.Add(command.UniqueId, command);
                }
            }
        }
    }
}
