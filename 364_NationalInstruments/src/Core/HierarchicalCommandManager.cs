using NationalInstruments.Restricted;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Manages a hierarchy of command sources built from commands.
    /// </summary>
    public abstract class HierarchicalCommandManager
    {
        #region Protected Fields

        /// <summary>
        /// Represents a parent command that is the root of the command's hierarchy tree.
        /// </summary>
        protected ICommandSourceParent Root { get; set; }

        /// <summary>
        /// This is a collection of commands that are currently added to the hierarchy tree.
        /// When a command is added the reference count is incremented if it already exists.
        /// When a command is removed the reference count is decremented and can be removed
        /// from the list when this count reaches zero.
        /// </summary>
        protected Dictionary<ICommandEx, ManagedCommandSource> AddedCommands { get; private set; }

        #endregion Protected Fields

        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="rootMenu">This is the root menu that all new commands will be inserted in.</param>
        protected HierarchicalCommandManager(ICommandSourceParent rootMenu)
        {
            Root = rootMenu;
            AddedCommands = new Dictionary<ICommandEx, ManagedCommandSource>();
        }
        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// When overriden gets the hierarch command defined in the command's tree.
        /// </summary>
        /// <param name="command">The command defined in the path.</param>
        /// <returns>The command defined in the path.</returns>
        protected abstract ICommandEx GetPath(ICommandEx command);

        /// <summary>
        /// Creates a parent command source. The command should create an empty instance of this visual.
        /// </summary>
        /// <param name="command">The command to create the command source for.</param>
        /// <returns>If the visual was able to be generated for the commands; otherwise null.</returns>
        protected abstract ICommandSourceParent CreateParentCommandVisual(ICommandEx command);

        /// <summary>
        /// Creates a leaf command source. The command should create an empty instance of the visual.
        /// </summary>
        /// <param name="command">The command to create the command source for.</param>
        /// <returns>If the visual was able to be generated for the commands; otherwise null.</returns>
        protected abstract ICommandSourceEx CreateLeafCommandVisual(ICommandEx command);

        /// <summary>
        /// Determines if the visual is a separator.
        /// </summary>
        /// <param name="item">The visual to check.</param>
        /// <returns>True if visual is a separator; otherwise false.</returns>
        protected abstract bool IsSeparator(ICommandSourceEx item);

        /// <summary>
        /// Gets a weight for the specified item.  This will control where the items reside in the
        /// heirarchy.
        /// </summary>
        /// <param name="item">The <see cref="ICommandSourceEx"/> to get the weight of.</param>
        /// <returns>The weight of the item.</returns>
        protected virtual double GetItemWeight(ICommandSourceEx item)
        {
            // Items with no command, such as separators, weigh 100. Commands with a lower weight
            // sort before them and commands with a higher weight sort after them.
            return item.Command == null ? 100.0 : ((ICommandEx)item.Command).Weight;
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// Sets the presentation context for the commands.
        /// </summary>
        public ICommandPresentationContext CommandContext { get; set; }

        /// <summary>
        /// Returns a collection of command sources for the commands added to the hierarchy.
        /// </summary>
        public IEnumerable<ICommandSourceEx> CommandSources
        {
            get { return AddedCommands.Values.Select(item => item.Visual); }
        }

        #endregion Public Fields

        #region Public Methods

        /// <summary>
        /// Adds a collection of commands to the hierarchy.
        /// </summary>
        /// <param name="commands">The collection of commands to add.</param>
        public void AddCommands(IEnumerable<ICommandEx> commands)
        {
            foreach (var command in commands)
            {
                AddToHierarchy(command);
            }
        }

        /// <summary>
        /// Removes commands from the hierarchy.
        /// </summary>
        /// <param name="commands">The collection of commands to remove.</param>
        public void RemoveCommands(IEnumerable<ICommandEx> commands)
        {
            foreach (var command in commands)
            {
                RemoveFromHierarchy(command);
            }
        }

        #endregion Public Methods

        #region Protected methods

        /// <summary>
        /// Adds a command to the hierarchy.
        /// </summary>
        /// <param name="command">The command.</param>
        protected void AddToHierarchy(ICommandEx command)
        {
            var parent = GetPath(command);

            if (parent != null)
            {
                // Create the visual for this command. This will add commands, at least for
                // menus, to the collection.
                var item = CreateLeafCommandVisual(command);

                if (item == null)
                {
                    return;
                }

                var menu = BuildMenu(Root, parent);
                if (menu != null)
                {
                    ManagedCommandSource managedCommand = null;
                    // A command that is already present only has its count raised. Its visual and
                    // popup children are not added a second time.
                    if (AddedCommands.TryGetValue(command, out managedCommand))
                    {
                        managedCommand.AddRef();
                    }
                    else
                    {
                        // MenuPathCommands.MenuRoot is used when the menuPath contained in
                        // the presentation element doesn't resolve to an actual command.
                        if (!MenuPathCommands.IsMenuRoot(command))
                        {
                            AddItem(menu, item);
                        }

                        // If this command is popup menu, we must also include its items in the service provider hierarchy
                        // so that they are queryable when the menu is opened.
                        var itemEnumerable = item.CommandParameter.QueryService<IItemsEnumerableCommandParameter>();
                        // Each popup child is added as a fresh ShellCommandInstance pointing back
                        // to this command, so it has its own key in AddedCommands.
                        foreach (var commandItem in itemEnumerable)
                        {
                            if (commandItem.Items != null)
                            {
                                foreach (var child in commandItem.Items.OfType<ICommandEx>())
                                {
                                    AddToHierarchy(new ShellCommandInstance(child) { PopupMenuParent = command });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a command from the hierarchy.
        /// </summary>
        /// <param name="command">The command to remove.</param>
        protected void RemoveFromHierarchy(ICommandEx command)
        {
            var parent = GetPath(command);

            if (parent != null)
            {
                var reverseList = new Stack<ICommandEx>();

                // Need to iterate backwards, starting at the bottom of the hierarchy and working
                // our way towards the top. The reference count algorithm only works when we
                // walk up our tree.
                var p = command;
                // The stack ends with the top-most ancestor on top, so popping releases from the
                // root down to the command itself.
                while (p != null)
                {
                    reverseList.Push(p);
                    p = GetPath(p);
                }

                ManagedCommandSource managedCommand = null;

                while (!reverseList.IsEmpty())
                {
                    var item = reverseList.Pop();
                    // When Release returns false, the count has reached zero and the entry is
                    // dropped. The visual stays in its menu, and a later add finds it again by
                    // label through FindOrCreateSubParent.
                    if (AddedCommands.TryGetValue(item, out managedCommand) &&
                        !managedCommand.Release())
                    {
                        // We will leave the command source itself in the parent menu since its fairly
                        // costly to rebuild. We do need to remove the command from the list of active
                        // commands though.
                        AddedCommands.Remove(item);
                    }
                }
            }
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// This function will ensure that the menu structure specified by the
        /// parent command is built. If it doesn't already exist it will add it
        /// to the root command.
        /// </summary>
        /// <param name="root">The root command that the menu will be added too.</param>
        /// <param name="parent">The command specifier for the menu.</param>
        /// <returns>The <see cref="ICommandSourceParent"/> instance that acts as the top level menu.</returns>
        private ICommandSourceParent BuildMenu(ICommandSourceParent root, ICommandEx parent)
        {
            // A path that resolves to the menu root places items directly in the root menu.
            if (MenuPathCommands.IsMenuRoot(parent))
            {
                return root;
            }

            // Build a list starting at the top of the hierarchy and working our way down.
            var reverseList = new Stack<ICommandEx>();

            var p = parent;
            while (p != null)
            {
                reverseList.Push(p);
                p = GetPath(p);
            }

            var menu = root;
            // Menus are found or created from the top down, so each level exists before its
            // children are added.
            while (!reverseList.IsEmpty())
            {
                var top = reverseList.Pop();

                menu = FindOrCreateSubParent(menu, top);

                if (menu == null)
                {
                    // If any level cannot be produced, null is returned and AddToHierarchy adds
                    // nothing.
                    return menu;
                }
            }

            return menu;
        }

        /// <summary>
        /// Determines if a menu item has already been added based on the command. If a <see cref="ICommandSourceParent"/>
        /// is not already added a new <see cref="ICommandSourceParent"/> is created.
        /// </summary>
        /// <param name="menu">The source menu to find or create the menu in.</param>
        /// <param name="menuCommand">The menu command.</param>
        /// <returns>The <see cref="ICommandSourceParent"/> instance.</returns>
        private ICommandSourceParent FindOrCreateSubParent(ICommandSourceParent menu, ICommandEx menuCommand)
        {
            ManagedCommandSource managedCommand = null;
            if (AddedCommands.TryGetValue(menuCommand, out managedCommand))
            {
                managedCommand.AddRef();
                return managedCommand.Visual as ICommandSourceParent;
            }

            if (MenuPathCommands.IsMenuRoot(menuCommand))
            {
                return menu;
            }

            foreach (var item in menu.Items.OfType<ICommandSourceParent>())
            {
                // Menus are matched by label only, so two different commands with the same title
                // share one submenu.
                if (item.Label == menuCommand.LabelTitle)
                {
                    ManagedCommandSource parentCommand = null;
                    // A matched menu is counted again only if its command is tracked in
                    // AddedCommands.
                    if (item.Command != null && AddedCommands.TryGetValue((ICommandEx)item.Command, out parentCommand))
                    {
                        parentCommand.AddRef();
                    }
                    return item;
                }
            }

            var parentItem = CreateParentCommandVisual(menuCommand);
            if (parentItem == null)
            {
                return null;
            }

            AddItem(menu, parentItem);

            return parentItem;
        }

        /// <summary>
        /// Adds an item to the indicated menu at the position based on weight.
        /// This is needed since the core doesn't specify where to insert items
        /// within a menu.
        /// </summary>
        /// <param name="menu">The menu to add the item too.</param>
        /// <param name="menuItem">The new <see cref="ICommandSourceEx"/> to add.</param>
        private void AddItem(ICommandSourceParent menu, ICommandSourceEx menuItem)
        {
            var insertIndex = FindInsertIndex(menu, menuItem);

            // Dictionary.Add throws if the command is already tracked, so callers must check
            // AddedCommands first.
            AddedCommands.Add((ICommandEx)menuItem.Command, new ManagedCommandSource(menu, menuItem));

            if (insertIndex == -1)
            {
                menu.AddItem(menuItem);
            }
            else
            {
                menu.InsertItem(menuItem, insertIndex);
            }
        }

        /// <summary>
        /// Returns the index of the first item that is strictly heavier, so items of equal weight
        /// keep their insertion order. For example, with weights 10, 50, 50, 90, a new item of 50
        /// lands at index 3. A result of -1 means append at the end.
        /// </summary>
        private int FindInsertIndex(ICommandSourceParent menu, ICommandSourceEx toInsert)
        {
            var insert = 0;
            var weight = GetItemWeight(toInsert);

            // Search through this menu to find where to insert it.
            foreach (var item in menu.Items)
            {
                if (GetItemWeight(item) > weight)
                {
                    return insert;
                }
                ++insert;
            }

            return -1;
        }

        #endregion
    }
}
