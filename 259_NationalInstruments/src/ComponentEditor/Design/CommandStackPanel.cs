/*
 * Fills a templated StackPanel with command visuals that a content provider supplies for the
 * current edit site, and keeps them current while the control is loaded. OnApplyTemplate finds the
 * panel part and triggers the first population. Populating does nothing until that part exists. On
 * Loaded, the control registers itself as a command source locator and listens for active-editor
 * changes. These repopulate the panel only when they ask for refreshed content. Unloaded undoes
 * both registrations. A VisualRecycler builds the visuals and answers command-source lookups.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// General panel where commands can be added to the right rail via a command policy.
    /// </summary>
    public class CommandStackPanel : Control, ICommandSourceLocator
    {
        /// <summary>
        /// Stays null until OnApplyTemplate runs, and also stays null if the template has no
        /// PART_CommandsPanel or that part is not a StackPanel.
        /// </summary>
        private StackPanel _commandsStackPanel;
        private readonly VisualRecycler _visualRecycler;
        /// <summary>
        /// Injected by the testing constructor; otherwise resolved lazily through EditSite.
        /// </summary>
        private DocumentEditSite _editSite;
        private readonly IVisualLayoutCommandContentProvider _commandContentProvider;
        static CommandStackPanel()
        {
            // Overriding the default style key makes WPF look up the theme style for this type,
            // which is where the PART_CommandsPanel template comes from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CommandStackPanel), new FrameworkPropertyMetadata(typeof(CommandStackPanel)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="commandContentProvider"></param>
        public CommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider) : this(location, commandContentProvider, null)
        {
        }

        ///<summary>
        /// Constructor for testing
        ///</summary>
        internal CommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider, DocumentEditSite editSite)
        {
            _editSite = editSite;

            _visualRecycler = new VisualRecycler(location)
            {
                InitialCreateLabel = true
            };

            _commandContentProvider = commandContentProvider;

            Loaded += CommandStackPanel_Loaded;
            Unloaded += CommandStackPanel_Unloaded;
        }
        
        /// <summary>
        /// The document edit site for the panel
        /// </summary>
        public DocumentEditSite EditSite
        {
            // The first access resolves the site from this control's position in the tree and
            // caches it. The Loaded/Unloaded handlers and PopulateCommands therefore all share one
            // site.
            get { return _editSite ?? (_editSite = DocumentEditSite.GetEditSite(this)); }
        }

        /// <summary>
        /// Override of the apply style
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _commandsStackPanel = GetTemplateChild("PART_CommandsPanel") as StackPanel;
            PopulateCommands();
        }

        #region ICommandSourceLocator implementation
        /// <summary>
        /// Overridden method of command source locator.
        /// </summary>
        /// <param name="command">The command to find</param>
        /// <param name="editSite">The edit site for the command</param>
        /// <param name="show">Boolean to show the model</param>
        /// <returns>The command source or null if the command is not found</returns>
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Lookup is delegated to the recycler that created the visuals; the show flag is
            // passed through.
            return _visualRecycler?.FindCommandSource(command, show);
        }
        #endregion

        private void PopulateCommands()
        {
            if (_commandsStackPanel == null) { return; }

            // The old children are cleared before the content check, so empty or missing content
            // leaves an empty panel rather than stale commands.
            _commandsStackPanel.Children.Clear();

            var commandContent = _commandContentProvider.GetCommandContent(EditSite);
            if (commandContent == null ||
                commandContent.Content == null ||
                !commandContent.Content.Any())
            {
                return;
            }

            var panelCollection = new CollectionOrderVisualCollectionProvider(_commandsStackPanel.Children);
            var context = EditSite.CommandContentManager.ActiveEditControlContext;
            // The recycler places one visual per content item into the panel's Children in
            // collection order, using the active edit control context.
            _visualRecycler.PopulateVisuals(panelCollection, commandContent.Content, context);
        }
        private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            // Editor switches that do not request a content refresh leave the existing visuals
            // untouched.
            if (e.RefreshCommandContent)
            {
                PopulateCommands();
            }
        }

        private void CommandStackPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the locator and the handler on unload stops the edit site from routing
            // lookups or editor changes to a panel that is out of the tree.
            EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
            EditSite.ActiveEditorChanged -= OnActiveEditorChanged;
        }

        private void CommandStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // The unregister and unsubscribe steps run first so that a repeated Loaded event does
            // not register the locator twice or attach the handler twice.
            EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
            EditSite.CommandContentManager.RegisterCommandSourceLocator(this);
            EditSite.ActiveEditorChanged -= OnActiveEditorChanged;
            EditSite.ActiveEditorChanged += OnActiveEditorChanged;
        }
    }
}
