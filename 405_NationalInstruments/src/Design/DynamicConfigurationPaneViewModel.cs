using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the view model of a tool window that shows one tab of the
    // configuration pane (322's HTML diagnostics pane): the content that command providers add to the pane's body under
    // the tab's command, for the active edit control of the tool window's edit site.

    /// <summary>
    /// Shows the content added to one tab of the configuration pane (<see cref="ConfigurationHeaderHelpers.AddConfigurationPaneContent(ICommandPresentationContext, ICommandEx)"/>)
    /// for the active edit control of its edit site.
    /// </summary>
    public class DynamicConfigurationPaneViewModel : ToolWindowViewModelBase
    {
        private readonly VisualRecycler _visualRecycler = new VisualRecycler();

        /// <summary>Initializes a new instance of the <see cref="DynamicConfigurationPaneViewModel"/> class.</summary>
        /// <param name="editSite">The site of the tool window.</param>
        /// <param name="tabCommand">The command of the tab shown.</param>
        public DynamicConfigurationPaneViewModel(ToolWindowEditSite editSite, ICommandEx tabCommand)
        {
            EditSite = editSite;
            TabCommand = tabCommand;
            CreateViewHandler = () =>
            {
                Refresh();
                return Panel;
            };
            if (editSite?.EditSite != null)
            {
                editSite.EditSite.ActiveDocumentChanged += (sender, e) => Refresh();
            }
        }

        /// <summary>Gets the command of the tab shown.</summary>
        public ICommandEx TabCommand { get; }

        /// <summary>Gets the panel that holds the visuals of the tab's content.</summary>
        public StackPanel Panel { get; } = new StackPanel();

        /// <summary>Gets the tab's content for the active edit control, or null when nothing was added to it.</summary>
        public VisualLayoutCommandContent Content { get; private set; }

        /// <summary>Shows the tab's content for the active edit control again.</summary>
        public void Refresh()
        {
            var context = RootEditSite?.CommandContentManager.ActiveEditControlContext;
            Content = ConfigurationHeaderHelpers.GetConfigurationPaneContent(context, TabCommand);
            _visualRecycler.PopulateVisuals(new CollectionOrderVisualCollectionProvider(Panel.Children), Content?.Content, context);
        }
    }
}
