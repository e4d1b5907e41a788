using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Manages the construction of the context menu, given commands to add
    /// </summary>
    public class PopupMenuManager : MenuManager
    {
        /// <summary>
        /// The source becomes the command target of every item attached here, and PlatformInit
        /// hooks the menu's Closed event so those items are detached again when the menu goes away.
        /// </summary>
        public PopupMenuManager(ICommandSourceParent commandParent, PlatformVisual source, IEnumerable<IViewModel> selection)
            : base(commandParent)
        {
            _source = source;
            PlatformInit();
        }

        /// <summary>
        /// Attaches the command to the given menu command source.
        /// </summary>
        protected virtual void AttachCommand(ICommandSourceEx newMenu, ICommandEx command)
        {
            // Assign the argument to the command
            ICommandParameter commandParameter = newMenu.CommandParameter.QueryService<ICommandParameter>().FirstOrDefault();
            // Only parameters that expose an ICommandParameter service are marked as coming from a
            // context menu; other parameters are passed on unchanged.
            if (commandParameter != null)
            {
                commandParameter.CommandSourceType = CommandSourceType.ContextMenu;
                ((IServiceAggregator)commandParameter).SetService(ContextMenuInfo.Current);
            }

            // And then attach the visual events.
            command.AttachToVisual(newMenu);

            // Routed CanExecute and Execute start from the source visual rather than from keyboard
            // focus, which DisplayPopup clears before opening.
            newMenu.CommandTarget = _source.AsFrameworkElement;

            // Separators get the command attached but no visual factory; DetachCommand makes the
            // same MenuItem check so attach and detach stay paired.
            if (newMenu is MenuItem)
            {
                GetVisualFactoryForCommand(command).Attach(command, PlatformVisual.CastToVisual(newMenu));
            }

        }

        /// <summary>
        /// Add a group of commands to the menumanager, in a bunch
        /// </summary>
        /// <param name="commandVisualPairs">The context menu commands to add</param>
        public void AddContextMenuCommands(IEnumerable<Tuple<ICommandEx, ICommandVisualFactory>> commandVisualPairs)
        {
            foreach (var commandAndVisualFactory in commandVisualPairs)
            {
                ICommandVisualFactory visualFactoryForCommand;
                // The first factory registered for a command wins; a later batch that passes a
                // different factory for the same command only raises an assert.
                if (VisualFactoriesForCommand.TryGetValue(commandAndVisualFactory.Item1, out visualFactoryForCommand))
                    Log.Assert(302707636, visualFactoryForCommand == commandAndVisualFactory.Item2,
                        "The same visual factory must be used for the same command");
                else
                    VisualFactoriesForCommand.Add(commandAndVisualFactory.Item1, commandAndVisualFactory.Item2);

                AddToHierarchy(commandAndVisualFactory.Item1);
            }
        }

        /// <summary>
        /// Popup menus nest commands by PopupMenuParent, not by MenuParent.
        /// </summary>
        protected override ICommandEx GetPath(ICommandEx command)
        {
            return command.PopupMenuParent;
        }

        /// <summary>
        /// Detach the command from the parent command sources, This is very very important because
        /// all commands are hooked up as weak events when events are attached and
        /// are relying on the command removing itself from weak events via this mechanism.
        /// </summary>
        protected virtual void DetachCommand(ICommandSourceEx source)
        {
            var ex = source.Command as ICommandEx;
            // Sources whose command is not an ICommandEx are skipped.
            if (ex == null) return;
            ex.DetachFromVisual(source);

            if (source is MenuItem)
            {
                // The factory is resolved the same way as when attaching, so commands that were
                // never registered detach through the default context menu factory.
                GetVisualFactoryForCommand(ex).Detach(PlatformVisual.CastToVisual(source));
            }
        }

        /// <summary>
        /// Starts from a new ShellContextMenu, which the ContextMenu property requires as the root.
        /// </summary>
        public PopupMenuManager(PlatformVisual source, IEnumerable<IViewModel> selection)
            : this(new ShellContextMenu(), source, selection)
        {
        }


        protected void PlatformInit()
        {
            // Closing is the only point where commands are detached; without this handler the
            // weak-event hookups made in AttachCommand are never removed.
            ContextMenu.Closed += HandleMenuClosed;
        }

        private void HandleMenuClosed(object sender, RoutedEventArgs routedEventArgs)
        {
            foreach (var commandSource in CommandSources)
            {
                DetachCommand(commandSource);
            }
        }

        //We need a reference to the very top most parent otherwise our
        //API is horribly clunky. This casts our Root to a MenuItem
        protected ShellContextMenu ContextMenu
        {
            // The cast throws InvalidCastException if the root is not a ShellContextMenu.
            get { return (ShellContextMenu)Root; }
        }

        private PlatformVisual _source;

        /// <summary>
        ///	Displays the dynamically created ContextMenu
        /// </summary>
        /// <param name = "source">The visual for which where to render the context menu</param>
        /// <param name = "args">ContextMenu event args </param>
        /// <returns>True if the ContextMenu is displayed. False if there are no visible commands.</returns>
        public bool DisplayPopup(PlatformVisual source, CreateContextMenuRoutedEventArgs args)
        {
            var contextMenu = ContextMenu;

            // The custom visual moves from the event args onto the menu and is cleared from the
            // args, so it is used only once.
            if (args != null && args.Visual != null)
            {
                contextMenu.Visual = args.Visual.AsFrameworkElement;
                args.Visual = null;
            }

            //If the ContextMenu or its commands are null or there are no canidates for the
            //ContextMenu. Then Display a new ContextMenu.
            if (CheckIfAllSeparators() || !AddedCommands.Any())
            {
                // With no usable commands, a custom visual is still shown on its own at the mouse
                // in a light-dismiss popup; false is returned only when there is nothing to show.
                if (contextMenu.Visual != null)
                {
                    var popup = new Popup();
                    popup.AllowsTransparency = true;

                    //Bizarro behavior, but this is what WPF does if you derive from
                    //ContextMenu and attempt to remove this hook-up behavior.
                    popup.StaysOpen = false;

                    popup.Child = contextMenu.Visual;
                    popup.Placement = PlacementMode.MousePoint;
                    popup.IsOpen = true;
                    // This shifts the popup up by its own height so that its bottom edge sits at
                    // the pointer. With a Height of 80, the top is 80 pixels above the mouse.
                    popup.VerticalOffset = -contextMenu.Visual.Height;

                    return true;
                }
                else
                {
                    return false;
                }
            }

            // An empty source gives the menu nothing to be placed relative to, so it falls back to
            // the mouse point.
            if ((args != null && args.FromRightClick) || source.IsEmpty)
            {
                // MousePoint placement for simulated right clicks while the mouse remains stationary
                contextMenu.Placement = PlacementMode.MousePoint;
            }
            else
            {
                // Relative placement for the menu key
                contextMenu.Placement = PlacementMode.Relative;
            }

            Keyboard.ClearFocus();

            contextMenu.PlacementTarget = source;

            // CanExecute is refreshed for every item before separators are trimmed, so the
            // trimming sees each item's current state.
            using (CommandExtensions.BeginAllowInvisible())
            {
                foreach (var commandSource in CommandSources)
                {
                    commandSource.CanExecuteCommandSource();
                }
            }

            RemoveConsecutiveSeparators();

            // Open the context menu
            contextMenu.IsOpen = true;
            // Asks WPF to requery CanExecute now that the menu items are live.
            CommandManager.InvalidateRequerySuggested();

            return true;
        }

        private ICommandVisualFactory GetDefaultVisualFactory()
        {
            return PopupMenuItemFactory.ForContextMenu;
        }

        private ICommandVisualFactory GetVisualFactoryForCommand(ICommandEx command)
        {
            ICommandVisualFactory visualFactory;
            if (!VisualFactoriesForCommand.TryGetValue(command, out visualFactory))
            {
                // Commands that were never registered through AddContextMenuCommands use the
                // context menu default.
                visualFactory = GetDefaultVisualFactory();
            }
            return visualFactory;
        }

        #region CommandVisualFactory

        /// <summary>
        /// Determines what underlying visual we need for commands.
        /// </summary>
        protected override ICommandSourceEx CreateLeafCommandVisual(ICommandEx command)
        {
            // Separators bypass the visual factory; the NISeparator type is what IsSeparator
            // checks for.
            if (CommandHelpers.IsSeparator(command))
            {
                var newSeparator = new NISeparator();
                newSeparator.Command = command;

                // We also found that setting the command target as localCommandTarget as the Separator's
                // CanExecute bubbles up to the topmost command target and evaluates and returns true.
                AttachCommand(newSeparator, command);

                return newSeparator;
            }
            var visualFactory = GetVisualFactoryForCommand(command);

            return CreatePopupMenuItem(command, visualFactory) as ICommandSourceEx;
        }

        protected override bool IsSeparator(ICommandSourceEx item)
        {
            return item is NISeparator;
        }

        protected override ICommandSourceParent CreateParentCommandVisual(ICommandEx command)
        {
            // Submenu parents always use the default factory, even if a factory is registered for
            // their command.
            return CreatePopupMenuItem(command, GetDefaultVisualFactory()) as ICommandSourceParent;
        }

        private MenuItem CreatePopupMenuItem(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            var parentVisual = visualFactory.Create(null);
            var menu = parentVisual.AsType<MenuItem>();

            var newMenu = visualFactory.GetCommandSourceForVisual(parentVisual);
            // If the factory gives no command source, the item is returned without its command
            // attached.
            if (newMenu != null)
                AttachCommand(newMenu, command);

            return menu;
        }


        #endregion
    }
}
