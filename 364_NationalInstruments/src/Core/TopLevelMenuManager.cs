using NationalInstruments.Controls;
using System.Resources;
namespace NationalInstruments.Core
{
    /// <summary>
    /// MenuManager for the top-level element in a menustrip
    /// Encapsulates logic for rendering the top-level menu with visuals and commands
    /// </summary>
    public class TopLevelMenuManager : MenuManager
    {
        public TopLevelMenuManager(ApplicationMenu root)
            : base(root)
        {
        }

        /// <summary>
        /// Override to clean up new menu items
        /// </summary>
        protected override void FinishUpdate()
        {
            // A null argument is assumed to mean the whole menu, so doubled separators left by
            // hidden or empty command groups are collapsed once every item has been built.
            RemoveConsecutiveSeparators(null);
        }

        /// <summary>
        /// Creates an ApplicationMenuItem or Separator visual
        /// </summary>
        /// <param name="command">LeafCommand for which to create visual</param>
        /// <returns>Visual representing the menu item command.</returns>
        protected override ICommandSourceEx CreateLeafCommandVisual(ICommandEx command)
        {
            if (CommandHelpers.IsSeparator(command))
            {
                // Separators still get their command attached, so command-driven state such as
                // visibility reaches them like ordinary items.
                var separator = new NISeparator();
                separator.Command = command;
                AttachCommand(separator, command);
                return separator;
            }
            else
                return CreateApplicationMenuItem(command);
        }

        /// <summary>
        /// Shared by leaf and parent commands, so both render as the same menu item type with the
        /// same shortcut text.
        /// </summary>
        private ApplicationMenuItem CreateApplicationMenuItem(ICommandEx command)
        {
            var item = new ApplicationMenuItem();
            item.Manager = this;
            // Commands without a shortcut leave the gesture text at its default rather than
            // showing an empty string.
            if (command.Shortcut != null)
            {
                item.InputGestureText = command.Shortcut.LocalizedDisplayString;
            }
            AttachCommand(item, command);
            item.Command = command;
            return item;
        }

        /// <summary>
        /// Initializes visual and attaches it to source command.
        /// </summary>
        /// <param name="newMenu"></param>
        /// <param name="command"></param>
        protected virtual void AttachCommand(ICommandSourceEx newMenu, ICommandEx command)
        {
            // Visual initialization is skipped when there is no command context; the command is
            // still attached either way.
            if (CommandContext != null)
            {
                CommandContext.InitializeVisual(PlatformVisual.CastToVisual(newMenu), command, newMenu.CommandParameter);
            }

            command.AttachToVisual(newMenu);
        }

        /// <summary>
        /// Create a visual for a PartentCommand.
        /// </summary>
        /// <param name="command">PartentCommand visual to return.</param>
        /// <returns>Visual representing parent command.</returns>
        protected override ICommandSourceParent CreateParentCommandVisual(ICommandEx command)
        {
            return CreateApplicationMenuItem(command);
        }

        /// <summary>
        /// Determines if a menu item is a separator.
        /// </summary>
        /// <param name="item">The menu item to test.</param>
        /// <returns>True if separator, false otherwise.</returns>
        protected override bool IsSeparator(ICommandSourceEx item)
        {
            // Only separators created by this manager are recognized, which is what the separator
            // cleanup depends on.
            return item is NISeparator;
        }
    }
}
