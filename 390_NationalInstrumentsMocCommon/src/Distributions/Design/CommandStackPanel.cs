/*
 * Shows a vertical list of commands for one presentation location. Once the template supplies its
 * stack panel, the content provider's command content for the edit site is turned into visuals by
 * a recycler and added in order. While loaded, the panel registers with the edit site's command
 * content manager so commands can be found in it. It also listens for active editor changes and
 * rebuilds the list; unloading removes both hooks.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class CommandStackPanel : Control, ICommandSourceLocator
    {
        private StackPanel _commandsStackPanel;
        private DocumentEditSite _editSite;
        /// <summary>
        /// True only when the last query returned a non-empty content sequence, which lets editor
        /// changes skip work while content is already shown.
        /// </summary>
        private bool _haveCommandContent;
        private readonly IVisualLayoutCommandContentProvider _commandContentProvider;
        private readonly VisualRecycler _visualRecycler;

        static CommandStackPanel()
        {
            // Makes WPF use the default style keyed by this type, which must supply the template
            // part that holds the commands.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CommandStackPanel),
                new FrameworkPropertyMetadata(typeof(CommandStackPanel)));
        }

        /// <summary>
        /// Constructor to wire up an IVisualLayoutCommandContentProvider for command content location.
        /// </summary>
        /// <param name="location">The command presentation location to look for</param>
        /// <param name="commandContentProvider">The command content provider.</param>
        public CommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider)
            : this(location, commandContentProvider, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="commandContentProvider">The command content provider.</param>
        /// <param name="editSite">The active edit site when the panel was created</param>
        internal CommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider, DocumentEditSite editSite)
        {
            _editSite = editSite;
            
            _visualRecycler = new VisualRecycler(location) {InitialCreateLabel = true};
            _commandContentProvider = commandContentProvider;

            Loaded += CommandStackPanel_Loaded;
            Unloaded += CommandStackPanel_Unloaded;
        }
        
        /// <summary>
        /// Gets the document edit site that was active when this content was created.
        /// </summary>
        public DocumentEditSite EditSite
        {
            get
            {
                // The public constructor passes no edit site, so it is found from the element tree
                // on first use and then cached; a null result is not cached, so later calls try
                // again.
                if (_editSite == null)
                    _editSite = DocumentEditSite.GetEditSite(this);

                return _editSite;
            }
        }

        /// <summary>
        /// Called when template is applied.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Method call in OnApplyTemplate is appropriate.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cast performs a null-check, and does nothing if null.")]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without a StackPanel named PART_CommandsPanel leaves this null, and
            // PopulateCommands then does nothing.
            _commandsStackPanel = GetTemplateChild("PART_CommandsPanel") as StackPanel;
            PopulateCommands();
        }

        /// <summary>
        /// Implementation of ICommandSourceLocator.
        /// </summary>
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Delegates to the recycler, which tracks the visuals it created; the edit site
            // argument is not used.
            return _visualRecycler?.FindCommandSource(command, show);
        }
        
        private void PopulateCommands()
        {
            if (_commandsStackPanel == null)
                return;

            // Old visuals are removed first, so an empty result leaves the panel empty rather than
            // stale.
            _commandsStackPanel.Children.Clear();
            var commandContent = _commandContentProvider.GetCommandContent(EditSite);
            // Null content, a null Content sequence and an empty sequence all count as no content.
            _haveCommandContent = commandContent?.Content?.Any() ?? false;
            if (!_haveCommandContent)
                return;

            IVisualCollectionProvider provider = new CollectionOrderVisualCollectionProvider(
                _commandsStackPanel.Children);

            var commandManager = EditSite.CommandContentManager;
            var context = commandManager.ActiveEditControlContext;
            // Visuals are added through the provider in the content's order and are built for the
            // manager's active edit control context.
            _visualRecycler.PopulateVisuals(provider, commandContent.Content, context);
        }

        private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            bool refresh = e.RefreshCommandContent;
            // Without an explicit refresh request, a rebuild happens only when nothing was shown
            // before and content now exists. For example, false followed by a non-empty query sets
            // refresh to true, while a panel already showing content ignores the change.
            if (!refresh && !_haveCommandContent)
            {
                var commandContent = _commandContentProvider.GetCommandContent(EditSite);
                bool commandContentFound = commandContent?.Content?.Any() ?? false;
                refresh = commandContentFound != _haveCommandContent;
                _haveCommandContent = commandContentFound;
            }

            if (refresh)
                PopulateCommands();
        }

        private void CommandStackPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
            EditSite.ActiveEditorChanged -= OnActiveEditorChanged;
        }

        private void CommandStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // We use a weak reference so we need to cleanup on load as well
            EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
            // Removing before adding keeps exactly one registration and one handler if Loaded
            // fires more than once.
            EditSite.CommandContentManager.RegisterCommandSourceLocator(this);
            EditSite.ActiveEditorChanged -= OnActiveEditorChanged;
            EditSite.ActiveEditorChanged += OnActiveEditorChanged;
        }
    }
}
