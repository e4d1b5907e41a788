using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the command content of an edit site's window. It builds the
    // contexts of the application, of the active edit control (after the active document's and its edit control's own
    // content) and of a selection from the exported PushCommandContent
    // providers bound to the active views' keywords and from the selected view models' IProvideCommandContent
    // services, and finds the visuals that show a command through the registered command source locators.

    /// <summary>The command content of a window: its contexts, its menu commands and the visuals that show commands.</summary>
    public interface ICommandContentManager
    {
        /// <summary>Gets the application's content (the window's bars), built once.</summary>
        CommandVisualFactoryContext ApplicationContext { get; }

        /// <summary>Gets the content of the active edit control and its document, rebuilt when the active document
        /// changes.</summary>
        CommandVisualFactoryContext ActiveEditControlContext { get; }

        /// <summary>Gets the content of the active selection.</summary>
        CommandVisualFactoryContext SelectionContext { get; }

        /// <summary>Gets the commands of the menus: those added outside any root to the application's and the active edit
        /// control's contexts.</summary>
        IEnumerable<ICommandEx> MenuCommands { get; }

        /// <summary>Gets the content of a selection.</summary>
        /// <param name="selection">The view models.</param>
        /// <returns>The context of the selection.</returns>
        CommandVisualFactoryContext GetContext(IEnumerable<IViewModel> selection);

        /// <summary>Gets a command's menu path: its menu parents from the outermost, then the command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The commands of the path.</returns>
        IEnumerable<ICommandEx> GetCommandHierarchy(ICommandEx command);

        /// <summary>Registers a locator of the visuals that show commands.</summary>
        /// <param name="locator">The locator.</param>
        void RegisterCommandSourceLocator(ICommandSourceLocator locator);

        /// <summary>Unregisters a locator.</summary>
        /// <param name="locator">The locator.</param>
        void UnregisterCommandSourceLocator(ICommandSourceLocator locator);

        /// <summary>Finds the visual that shows a command: asks the registered locators (the last registered first),
        /// then the locating contents of the active edit control.</summary>
        /// <param name="command">The command.</param>
        /// <param name="show">Whether the visual is to be shown (its window opened); by default it is only found.</param>
        /// <returns>The command source, or null.</returns>
        ICommandSourceEx FindCommandSource(ICommandEx command, bool show = false);

        /// <summary>Finds the command of the application's or the active view's content with a unique id, or null.</summary>
        /// <param name="identifier">The command's <see cref="ICommandEx.UniqueId"/>.</param>
        /// <returns>The command, or null.</returns>
        ICommandEx FindCommandFromIdentifier(string identifier);
    }

    /// <summary>The command content manager of an edit site.</summary>
    public partial class CommandContentManager : ICommandContentManager
    {
        /// <summary>The keyword of the application window: providers bound to it push the application's content.</summary>
        public const string StudioWindowKeyword = "StudioWindow";

        private readonly DocumentEditSite _site;
        private readonly List<ICommandSourceLocator> _locators = new List<ICommandSourceLocator>();
        private CommandVisualFactoryContext _applicationContext;
        private CommandVisualFactoryContext _activeEditControlContext;

        /// <summary>Initializes a new instance of the <see cref="CommandContentManager"/> class.</summary>
        /// <param name="site">The edit site of the window.</param>
        public CommandContentManager(DocumentEditSite site)
        {
            _site = site;
            // The content pushed for the active view is dropped when another view becomes active.
            _site.ActiveDocumentChanged += (sender, e) => _activeEditControlContext = null;
        }

        /// <inheritdoc />
        public CommandVisualFactoryContext ApplicationContext
        {
            get
            {
                if (_applicationContext == null)
                {
                    var keywords = new[] { new BindingKeyword(StudioWindowKeyword) };
                    _applicationContext = Build(Enumerable.Empty<IViewModel>(), keywords, null, (provider, builder) => provider.CreateApplicationContent(builder));
                }
                return _applicationContext;
            }
        }

        /// <inheritdoc />
        public CommandVisualFactoryContext ActiveEditControlContext
        {
            get
            {
                if (_activeEditControlContext == null)
                {
                    var document = _site.ActiveDocument;
                    var editControl = _site.EditControl;
                    // The document's own content and its edit control's come first, then the plug-ins' pushed content.
                    _activeEditControlContext = Build(Enumerable.Empty<IViewModel>(), GetActiveViewKeywords(), builder =>
                    {
                        (document as SourceFileDocument)?.AddCommandContent(builder);
                        if (document != null)
                        {
                            editControl?.CreateCommandContentForDocument(builder, document);
                        }
                    }, (provider, builder) =>
                    {
                        if (document != null)
                        {
                            provider.CreateCommandContentForDocument(builder, document);
                        }
                        if (editControl != null)
                        {
                            provider.CreateCommandContentForElement(builder);
                            if (provider.InputBindings.Count > 0)
                            {
                                AddInputBindings(editControl, provider);
                            }
                        }
                    }, editControl as IProvideCommandContent);
                }
                return _activeEditControlContext;
            }
        }

        /// <inheritdoc />
        public CommandVisualFactoryContext SelectionContext => GetContext(_site.ActiveSelection);

        /// <inheritdoc />
        public IEnumerable<ICommandEx> MenuCommands
        {
            get
            {
                return ApplicationContext.CommandContents.Concat(ActiveEditControlContext.CommandContents)
                    .Where(content => !(content is RootCommandContent))
                    .Select(content => content.Command)
                    .ToList();
            }
        }

        /// <inheritdoc />
        public CommandVisualFactoryContext GetContext(IEnumerable<IViewModel> selection)
        {
            var selected = (selection ?? Enumerable.Empty<IViewModel>()).ToList();
            var providers = selected.SelectMany(viewModel => viewModel.QueryService<IProvideCommandContent>()).Distinct().ToArray();
            return Build(selected, GetActiveViewKeywords(), null, (provider, builder) => provider.CreateCommandContentForSelection(builder), providers);
        }

        /// <inheritdoc />
        public IEnumerable<ICommandEx> GetCommandHierarchy(ICommandEx command)
        {
            var hierarchy = new List<ICommandEx>();
            for (var current = command; current != null && !hierarchy.Contains(current); current = current.MenuParent)
            {
                hierarchy.Insert(0, current);
            }
            return hierarchy;
        }

        /// <inheritdoc />
        public void RegisterCommandSourceLocator(ICommandSourceLocator locator)
        {
            if (locator != null && !_locators.Contains(locator))
            {
                _locators.Add(locator);
            }
        }

        /// <inheritdoc />
        public void UnregisterCommandSourceLocator(ICommandSourceLocator locator)
        {
            _locators.Remove(locator);
        }

        /// <inheritdoc />
        public ICommandSourceEx FindCommandSource(ICommandEx command, bool show)
        {
            var locators = Enumerable.Reverse(_locators).Concat(ActiveEditControlContext.CommandContents.OfType<ICommandSourceLocator>());
            foreach (var locator in locators.ToList())
            {
                var source = locator.FindCommandSource(command, _site, show);
                if (source != null)
                {
                    return source;
                }
            }
            return null;
        }

        /// <summary>The keywords of the active views: the application window, the active edit control's types and the
        /// active document's keywords (its envoy's and its own).</summary>
        public ICommandEx FindCommandFromIdentifier(string identifier)
        {
            return MenuCommands.FirstOrDefault(command => command.UniqueId == identifier);
        }

        private IEnumerable<BindingKeyword> GetActiveViewKeywords()
        {
            var keywords = new List<BindingKeyword> { new BindingKeyword(StudioWindowKeyword) };
            var editControl = _site.EditControl;
            for (var type = editControl?.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                keywords.Add(new BindingKeyword(type.FullName));
            }
            var document = _site.ActiveDocument;
            if (document?.Envoy != null)
            {
                keywords.AddRange(document.BindingKeywords);
            }
            return keywords.Distinct().ToList();
        }

        private CommandVisualFactoryContext Build(
            IEnumerable<IViewModel> selection,
            IEnumerable<BindingKeyword> keywords,
            Action<CommandContentBuilder> addOwnContent,
            Action<PushCommandContent, CommandContentBuilder> push,
            params IProvideCommandContent[] contentProviders)
        {
            var builder = new CommandContentBuilder(selection, keywords);
            // the edit site the content is built for, which the commands' factories query (ShellCommands.GetEditSite)
            builder.AttachService(_site);
            var outer = ContextBeingBuilt;
            ContextBeingBuilt = builder;
            try
            {
                addOwnContent?.Invoke(builder);
                var names = new HashSet<string>(builder.CurrentKeywords.Select(keyword => keyword.ToString()));
                foreach (var provider in GetProviders(names))
                {
                    foreach (var keyword in provider.BindingKeywords)
                    {
                        builder.Add(keyword);
                    }
                    push(provider, builder);
                }
                foreach (var contentProvider in contentProviders.Where(contentProvider => contentProvider != null))
                {
                    contentProvider.CreateCommandContent(builder);
                }
            }
            finally
            {
                ContextBeingBuilt = outer;
            }
            return builder;
        }

        /// <summary>Gets the context the manager is building, or null (where <see cref="PushedViewHelpers.PushContent"/> adds).</summary>
        internal CommandContentBuilder ContextBeingBuilt { get; private set; }

        /// <summary>Gives the edit control the provider's key bindings that it does not hold yet.</summary>
        private static void AddInputBindings(DocumentEditControl editControl, PushCommandContent provider)
        {
            foreach (var binding in provider.InputBindings.OfType<System.Windows.Input.InputBinding>().Where(binding => !editControl.InputBindings.Contains(binding)).ToList())
            {
                editControl.InputBindings.Add(binding);
            }
        }

        /// <summary>The exported providers bound to the keywords: those that name one of them, or name none.</summary>
        private IEnumerable<PushCommandContent> GetProviders(ISet<string> keywords)
        {
            var host = _site.Host;
            if (host == null || host.IsDisposed)
            {
                return Enumerable.Empty<PushCommandContent>();
            }
            return host.GetExports<IPushCommandContent, IDictionary<string, object>>()
                .Where(export =>
                {
                    var bindsTo = EnvoyServiceFactories.MetadataStrings(export.Metadata, "BindsToKeywords").ToList();
                    return !bindsTo.Any() || bindsTo.Any(keyword => keywords.Contains(BindingKeyword.Parse(keyword).ToString()));
                })
                .Select(export => export.Value)
                .OfType<PushCommandContent>()
                .ToList();
        }
    }
}
