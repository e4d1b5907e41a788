using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Passed into the PreviewCreateContextMenu event, so that new options can be added as well as removed
    /// Provides a current IViewModel selection for views
    /// </summary>
    public class CreateContextMenuRoutedEventArgs : RoutedUIEventArgs, ICommandPresentationContext, ICommandVisualFactoryContext, IServiceAggregator, IQueryService
    {
        #region Data

        /// <summary>
        /// Each entry pairs a command with the factory that builds its menu visual; list order is
        /// the order commands were added, and the same command may appear more than once.
        /// </summary>
        private readonly List<Tuple<ICommandEx, ICommandVisualFactory>> _commandVisualFactoryPairs = new List<Tuple<ICommandEx,ICommandVisualFactory>>();
        private readonly UIPosition _position;
        private IEnumerable<IViewModel> _selection = Enumerable.Empty<IViewModel>();
        /// <summary>
        /// Keywords are kept in two sets so a removal wins over an add regardless of call order;
        /// CurrentKeywords is the difference of the two.
        /// </summary>
        private HashSet<BindingKeyword> _keywordsToAdd = new HashSet<BindingKeyword>();
        private HashSet<BindingKeyword> _keywordsToRemove = new HashSet<BindingKeyword>();
        #endregion

        /// <summary>
        /// Constructs a ContextMenuRoutedEventArgs for a given Datacontext.
        /// </summary>
        public CreateContextMenuRoutedEventArgs(PlatformVisual source, UIPosition position)
            : base(ContextMenuSupport.PreviewCreateContextMenuEvent, source)
        {
            {
                _position = position;
                // Defaults: the menu is suppressed for multiple selections and the event is
                // treated as coming from a right click, until a handler changes either.
                AllowMultipleSelectionContextMenu = false;
                FromRightClick = true;
            }
        }

        /// <summary>
        /// The visual associated with this context menu.
        /// </summary>
        internal PlatformVisual Visual { get; set; }

        /// <summary>
        /// The placement relative to the associated visual.
        /// </summary>
        internal Placement Placement { get; private set; }

        /// <summary>
        /// Information about where the mouse is at, when this event is triggered
        /// </summary>
        public UIPosition Position
        {
            get { return _position; }
        }

        /// <summary>
        /// Decides whether or not a user can invoke this event when multiple views are selected.
        /// Defaults to false - when multiple items are selected in a view, we disable showing the context menu.
        /// </summary>
        public bool AllowMultipleSelectionContextMenu { get; set; }

        /// <summary>
        /// Determines whether or not the CreateContextMenuEvent is raised as though the right-mouse button has been pressed or the application key has been pressed for
        /// checking if an object in a place with a context menu has an associated popup
        /// </summary>
        public bool FromRightClick { get; set; }

        /// <summary>
        ///  Allows a View to tell a menu where it is currently being shown, throught this function
        /// so we know what to use as a placement relative to when a contextmenu is being shown
        /// </summary>
        /// <param name="visual">The current visual for this view</param>
        /// <param name="placement">Where exactly to use this visual as a placement</param>
        public void AddAssociatedVisual(PlatformVisual visual, Placement placement)
        {
            Visual = visual;
            Placement = placement;
        }

        /// <summary>
        /// Gets or sets the manager for this context menu.
        /// </summary>
        public PopupMenuManager MenuManager { get; set; }

        /// <summary>
        /// Gets the command that should be added to the context menu (sets the root menu as parent if no parent is set.)
        /// </summary>
        internal ICommandEx GetCommandToAdd(ICommandEx command)
        {
            // A command without a parent is attached to the root menu. It is wrapped in a new
            // ShellCommandInstance unless it already is one, in which case that instance itself
            // gets its parent changed.
            if (command.PopupMenuParent == null)
            {
                var commandInstance = command as ShellCommandInstance ?? new ShellCommandInstance(command);
                commandInstance.PopupMenuParent = MenuPathCommands.RootMenu;
                return commandInstance;
            }
            return command;
        }

        /// <summary>
        /// Defines how nested this context is. 1 for the root context menu.
        /// </summary>
        public int Depth
        {
            // This context only ever represents the top-level menu, so the depth is fixed at 1.
            get { return 1; }
        }

        /// <summary>
        /// Gets the default factory for commands in this context menu.
        /// </summary>
        ICommandVisualFactory GetDefaultFactory()
        {
            return PopupMenuItemFactory.ForContextMenu;
        }

        #region ICommandPresentationContext Members

        /// <summary>
        /// Adds a Command to the PreviewCreateContextMenu event.
        /// </summary>
        /// <param name="command"> A Command to be added to the context menu.</param>
        public void Add(ICommandEx command)
        {
            // Null commands are ignored silently rather than throwing.
            if (command != null)
            {
                var commandInstance = GetCommandToAdd(command);
                _commandVisualFactoryPairs.Add(new Tuple<ICommandEx, ICommandVisualFactory>(commandInstance, GetDefaultFactory()));
            }
        }

        /// <summary>
        /// Adds Commands to the PreviewCreateContextMenu event.
        /// </summary>
        /// <param name="instances"> A range of Commands to be added to the context menu</param>
        public void AddCommands(IEnumerable<ICommandEx> instances)
        {
            // Each element goes through Add, so null entries are skipped and parentless commands
            // are rooted. A null sequence is not checked here.
            instances.ForEach(instance => Add(instance));
        }

        /// <summary>
        /// Adds the given commands to the PreviewCreateContextMenu event, as <see cref="AddCommands(IEnumerable{ICommandEx})"/>.
        /// </summary>
        /// <param name="instances">The commands to add to the context menu.</param>
        public void AddCommands(params ICommandEx[] instances)
        {
            AddCommands((IEnumerable<ICommandEx>)instances);
        }

        /// <summary>
        /// Gets the currently selected IViewModels in the view that is raising the event, or an empty collection if none are selected.
        /// </summary>
        public IEnumerable<IViewModel> Selection
        {
            get
            {
                // The view model raising the event always appears in the result. If it is not part
                // of the stored selection, the selection is replaced by that single item, so a
                // right click outside the selection targets only the clicked item. With no source
                // view model the result is empty even when a selection was set.
                if (ViewModelSource != null && !_selection.Contains(ViewModelSource))
                {
                    return new[] { ViewModelSource };
                }
                else if (ViewModelSource == null)
                {
                    return Enumerable.Empty<IViewModel>();
                }
                else
                {
                    return _selection;
                }
            }
            set
            {
                _selection = value;
            }
        }

        /// <summary>
        /// Removes a Command based on its UniqueId that has been added to the PreviewCreateContextMenu event.
        /// </summary>
        /// <param name="uniqueId"> A Command to be removed from the context menu</param>
        public void Remove(string uniqueId)
        {
            // Matching ignores case. Only the first match is removed; other entries with the same
            // id stay.
            var index = _commandVisualFactoryPairs.FindIndex(x => string.Equals(x.Item1.UniqueId, uniqueId, StringComparison.OrdinalIgnoreCase));
            if (index != -1)
            {
                _commandVisualFactoryPairs.RemoveAt(index);
            }
        }

        /// <summary>
        /// Adds a keyword to the list of those being bound at this level.
        /// </summary>
        /// <param name="keyword">The keyword to add.</param>
        public void Add(BindingKeyword keyword)
        {
            _keywordsToAdd.Add(keyword);
        }

        /// <summary>
        /// Recorded as a removal rather than deleted from the added set, so the keyword stays
        /// excluded even if it is added again later.
        /// </summary>
        public void Remove(BindingKeyword keyword)
        {
            _keywordsToRemove.Add(keyword);
        }

        public void Remove(ICommandEx command)
        {
            // Matches by reference on the stored command. A command wrapped by GetCommandToAdd is
            // stored as its wrapper, so passing the original object will not find it.
            var index = _commandVisualFactoryPairs.FindIndex(x => x.Item1 == command);
            if (index != -1)
            {
                _commandVisualFactoryPairs.RemoveAt(index);
            }
        }

        /// <summary>
        /// Gets the commands associated with this presentation context.
        /// </summary>
        public IEnumerable<ICommandEx> CurrentCommands
        {
            get { return _commandVisualFactoryPairs.Select(x => x.Item1); }
        }

        /// <summary>
        /// Gets the keywords used for binding commands associated with this presentation context.
        /// </summary>
        public System.Collections.Generic.ISet<BindingKeyword> CurrentKeywords
        {
            // A new set is built on every read; changing the result does not affect this context.
            get { return _keywordsToAdd.Except(_keywordsToRemove).ToHashSet(); }
        }

        #endregion

        #region ICommandVisualFactoryContext Members

        /// <summary>
        /// Adds content to the root level of this context.
        /// </summary>
        public IDisposable AddRootContentBuilder(IRootCommandContentBuilder contentBuilder)
        {
            // Root content and groups are not supported in a context menu; callers receive null
            // instead of a disposable scope.
            return null;
        }

        /// <summary>
        /// Add a Command to this context.
        /// </summary>
        public void Add(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            if (command != null)
            {
                var commandInstance = GetCommandToAdd(command);
                // A null factory falls back to the default context-menu factory.
                _commandVisualFactoryPairs.Add(visualFactory == null ? new Tuple<ICommandEx, ICommandVisualFactory>(commandInstance, GetDefaultFactory()) : new Tuple<ICommandEx, ICommandVisualFactory>(commandInstance, visualFactory));
            }

        }

        public IDisposable AddGroup(ICommandEx groupCommand)
        {
            return null;
        }
        public IDisposable AddGroup(ICommandEx groupCommand, ICommandVisualLayoutFactory visualLayoutFactory)
        {
            return null;
        }

        #endregion

        #region IVisualFactoryController Members

        public void InitializeVisual(PlatformVisual visual, ICommandEx command, object parameter)
        {
            //we don't do anything much with this information
        }
        #endregion

        /// <summary>
        /// Gets a list of the commands to be added to this presentation host.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Tuple<ICommandEx, ICommandVisualFactory>> CommandVisualFactoryPairs
        {
            get
            {
                // Filtered lazily on each enumeration against the keywords current at that moment.
                // Every stored command must be an IBindableService, or the cast throws while
                // enumerating.
                return _commandVisualFactoryPairs.Where(c => BindingKeyword.ShouldBind(CurrentKeywords, (IBindableService)c.Item1));
            }
        }


        /// <summary>
        /// Only commands are cleared; keyword additions and removals are kept.
        /// </summary>
        public void Clear()
        {
            _commandVisualFactoryPairs.Clear();
        }
    }
}
