using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the context the shell hands to the command content
    // providers. Commands are added at the current level: the context's top, a root opened by AddRootContentBuilder or a
    // group opened by AddGroup, each until the disposal of its result. Contents added to the same root or group by
    // several providers merge into it, a command with the id of one already there takes its place, and each level shows
    // its contents in the order of their commands' weights (equal weights in the order they were added).

    /// <summary>
    /// The command contents collected for a selection, and the context the visual factories attach the commands in.
    /// </summary>
    public class CommandVisualFactoryContext : ServiceAggregator, ICommandAttachContext
    {
        private readonly Node _top = new Node(null, null, null, null);
        private readonly List<Node> _open = new List<Node>();

        /// <summary>Initializes a new instance of the <see cref="CommandVisualFactoryContext"/> class.</summary>
        /// <param name="selection">The view models the commands act on.</param>
        public CommandVisualFactoryContext(IEnumerable<IViewModel> selection)
        {
            Selection = (selection ?? Enumerable.Empty<IViewModel>()).ToList();
            _open.Add(_top);
        }

        /// <summary>
        /// Initializes a context for showing contents built already (a panel's anchor links, a node's glyphs): the
        /// document, the host and the edit site are its services, as the visual factories and commands query them.
        /// </summary>
        /// <param name="document">The document the commands act in.</param>
        /// <param name="selection">The view models the commands act on.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        /// <param name="content">The contents shown (the recycler is handed them beside this context).</param>
        /// <param name="isContextMenu">Whether the visuals are made for a context menu (every caller's panels pass false;
        /// nothing here reads it).</param>
        public CommandVisualFactoryContext(Document document, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host,
            DocumentEditSite site, IEnumerable<CommandContent> content, bool isContextMenu)
            : this(selection)
        {
            foreach (var service in new object[] { site, document, host }.Where(service => service != null))
            {
                AttachService(service);
            }
        }

        /// <inheritdoc />
        public IEnumerable<IViewModel> Selection { get; }

        /// <inheritdoc />
        public System.Windows.Thickness Margin { get; set; }

        /// <summary>Gets the contents collected: the roots and the commands added outside any root, in weight order.</summary>
        public IEnumerable<CommandContent> CommandContents => Build(_top.Children, RemovalService);

        /// <summary>Gets the first collected content of a type (a root's content type), or null.</summary>
        /// <typeparam name="T">The content type.</typeparam>
        /// <returns>The content, or null.</returns>
        public T GetContent<T>() where T : CommandContent
        {
            return CommandContents.OfType<T>().FirstOrDefault();
        }

        /// <summary>Gets the context's removal requests (<see cref="ICommandRemovalService"/>), or null.</summary>
        protected ICommandRemovalService RemovalService => AttachedServices?.OfType<ICommandRemovalService>().FirstOrDefault();

        /// <summary>Gets the nesting depth of the level commands are added at (0 at the top).</summary>
        protected int CurrentDepth => _open.Count - 1;

        private Node Current => _open[_open.Count - 1];

        /// <inheritdoc />
        public IDisposable AddRootContentBuilder(IRootCommandContentBuilder contentBuilder)
        {
            if (contentBuilder == null)
            {
                throw new ArgumentNullException(nameof(contentBuilder));
            }
            var rootBuilder = contentBuilder as RootCommandContentBuilder;
            var command = rootBuilder?.Command ?? new ShellRelayCommand { UniqueId = contentBuilder.GetType().FullName };
            // A root stands at the top, wherever it is opened; builders of the same root share it.
            var node = _top.Children.FirstOrDefault(child => child.RootBuilder != null && SameCommand(child.Command, command));
            if (node == null)
            {
                node = new Node(command, null, null, contentBuilder);
                _top.Children.Add(node);
            }
            return Open(node);
        }

        /// <inheritdoc />
        public void Add(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            var children = Current.Children;
            var index = children.FindIndex(child => child.RootBuilder == null && SameCommand(child.Command, command));
            var node = new Node(command, visualFactory, null, null);
            if (index >= 0)
            {
                children[index] = node;
            }
            else
            {
                children.Add(node);
            }
        }

        /// <inheritdoc />
        public IDisposable AddGroup(ICommandEx groupCommand)
        {
            return AddGroup(groupCommand, null);
        }

        /// <inheritdoc />
        public IDisposable AddGroup(ICommandEx groupCommand, ICommandVisualLayoutFactory visualLayoutFactory)
        {
            if (groupCommand == null)
            {
                throw new ArgumentNullException(nameof(groupCommand));
            }
            var node = Current.Children.FirstOrDefault(child => child.IsGroup && SameCommand(child.Command, groupCommand));
            if (node == null)
            {
                node = new Node(groupCommand, null, visualLayoutFactory, null) { IsGroup = true };
                Current.Children.Add(node);
            }
            else if (visualLayoutFactory != null)
            {
                node.LayoutFactory = visualLayoutFactory;
            }
            return Open(node);
        }

        /// <summary>Gets the commands added at the current level.</summary>
        protected IEnumerable<ICommandEx> CurrentLevelCommands => Current.Children.Select(child => child.Command).ToList();

        /// <summary>Removes the contents whose command has an id (or is a command) from the current level and below.</summary>
        /// <param name="match">Which commands to remove.</param>
        protected void RemoveFromCurrentLevel(Func<ICommandEx, bool> match)
        {
            Remove(Current, match);
        }

        private static void Remove(Node node, Func<ICommandEx, bool> match)
        {
            node.Children.RemoveAll(child => child.RootBuilder == null && match(child.Command));
            foreach (var child in node.Children)
            {
                Remove(child, match);
            }
        }

        private IDisposable Open(Node node)
        {
            _open.Add(node);
            return new DisposeAction(() =>
            {
                // Closing a level closes the levels opened inside it too.
                var index = _open.LastIndexOf(node);
                if (index > 0)
                {
                    _open.RemoveRange(index, _open.Count - index);
                }
            });
        }

        /// <summary>Gets whether two commands are the same command: the same object, or the same non-empty id.</summary>
        internal static bool SameCommand(ICommandEx first, ICommandEx second)
        {
            return ReferenceEquals(first, second)
                || (first != null && second != null && !string.IsNullOrEmpty(first.UniqueId) && first.UniqueId == second.UniqueId);
        }

        private static IEnumerable<CommandContent> Build(IEnumerable<Node> nodes, ICommandRemovalService removal)
        {
            // OrderBy is stable: equal weights keep the order they were added in. Commands whose removal the context's
            // removal service holds are left out.
            return nodes.Where(node => node.RootBuilder != null || removal == null || !removal.IsRemovalRequested(node.Command.UniqueId))
                .OrderBy(node => node.RootBuilder != null ? 0 : node.Command.Weight)
                .Select(node => Build(node, removal))
                .ToList();
        }

        private static CommandContent Build(Node node, ICommandRemovalService removal)
        {
            var content = Build(node.Children, removal);
            if (node.RootBuilder != null)
            {
                var rootBuilder = node.RootBuilder as RootCommandContentBuilder;
                var root = rootBuilder != null ? rootBuilder.CreateContent(content) : new RootCommandContent(node.Command, content);
                // The root keeps the command that identifies it, whatever content type its builder makes.
                root.Command = node.Command;
                return root;
            }
            if (node.IsGroup)
            {
                return new VisualLayoutCommandContent(node.Command, node.LayoutFactory, content);
            }
            return new CommandContent(node.Command, node.VisualFactory);
        }

        private sealed class Node
        {
            public Node(ICommandEx command, ICommandVisualFactory visualFactory, ICommandVisualLayoutFactory layoutFactory, IRootCommandContentBuilder rootBuilder)
            {
                Command = command;
                VisualFactory = visualFactory;
                LayoutFactory = layoutFactory;
                RootBuilder = rootBuilder;
            }

            public ICommandEx Command { get; }

            public ICommandVisualFactory VisualFactory { get; }

            public ICommandVisualLayoutFactory LayoutFactory { get; set; }

            public IRootCommandContentBuilder RootBuilder { get; }

            public bool IsGroup { get; set; }

            public List<Node> Children { get; } = new List<Node>();
        }
    }

    /// <summary>
    /// The context the command content providers add their commands to (<see cref="PushCommandContent"/>,
    /// <see cref="IProvideCommandContent"/>), with the binding keywords the commands are acquired for.
    /// </summary>
    public class CommandContentBuilder : CommandVisualFactoryContext, ICommandPresentationContext
    {
        private readonly HashSet<BindingKeyword> _keywords = new HashSet<BindingKeyword>();

        /// <summary>Initializes a new instance of the <see cref="CommandContentBuilder"/> class.</summary>
        /// <param name="selection">The view models the commands act on.</param>
        /// <param name="keywords">The binding keywords of the views the content is built for.</param>
        public CommandContentBuilder(IEnumerable<IViewModel> selection, IEnumerable<BindingKeyword> keywords)
            : base(selection)
        {
            foreach (var keyword in keywords ?? Enumerable.Empty<BindingKeyword>())
            {
                _keywords.Add(keyword);
            }
        }

        /// <summary>Gets the edit site the content is built for (the command content manager attaches it), or null.</summary>
        public DocumentEditSite Site => AttachedServices?.OfType<DocumentEditSite>().FirstOrDefault();

        /// <inheritdoc />
        public int Depth => CurrentDepth;

        /// <inheritdoc />
        public IEnumerable<ICommandEx> CurrentCommands => CurrentLevelCommands;

        /// <inheritdoc />
        public ISet<BindingKeyword> CurrentKeywords => _keywords;

        /// <inheritdoc />
        public void Add(ICommandEx command)
        {
            Add(command, null);
        }

        /// <inheritdoc />
        public void Add(BindingKeyword keyword)
        {
            _keywords.Add(keyword);
        }

        /// <inheritdoc />
        public void Remove(string uniqueId)
        {
            RemovalService?.RequestRemoval(uniqueId);
            RemoveFromCurrentLevel(command => command.UniqueId == uniqueId);
        }

        /// <inheritdoc />
        public void Remove(ICommandEx command)
        {
            RemovalService?.RequestRemoval(command?.UniqueId);
            RemoveFromCurrentLevel(other => SameCommand(other, command));
        }

        /// <inheritdoc />
        public void Remove(BindingKeyword keyword)
        {
            _keywords.Remove(keyword);
        }

        /// <inheritdoc />
        public void InitializeVisual(PlatformVisual visual, ICommandEx command, object parameter)
        {
            // A visual made outside a factory shows the command with its parameter, as a factory attaches it.
            var source = visual.Visual as ICommandSourceEx;
            if (source != null)
            {
                source.Command = command;
                source.CommandParameter = parameter;
            }
        }
    }

    /// <summary>A view model or service that adds the commands of its selection to a command presentation.</summary>
    public interface IProvideCommandContent
    {
        /// <summary>Adds the commands to a context.</summary>
        /// <param name="context">The context.</param>
        void CreateCommandContent(ICommandPresentationContext context);
    }
}
