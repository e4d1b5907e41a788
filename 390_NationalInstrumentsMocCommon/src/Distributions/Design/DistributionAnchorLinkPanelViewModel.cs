using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// View model for a distribution outline
    /// </summary>
    internal class DistributionAnchorLinkPanelViewModel : ViewModelBase, ICommandSourceLocator
    {
        /// <summary>
        /// A single recycler owns the link visuals; the command source lookups below search only
        /// the visuals it has populated.
        /// </summary>
        private readonly VisualRecycler _visualRecycler = new VisualRecycler(nameof(DistributionAnchorLinkPanel)) { InitialCreateLabel = true };

        /// <summary>
        /// Get view as a <see cref="DistributionAnchorLinkPanel"/>
        /// </summary>
        public DistributionAnchorLinkPanel AnchorLinkPanel => View.AsFrameworkElement as DistributionAnchorLinkPanel;

        /// <summary>
        /// Initializes the view model
        /// </summary>
        /// <param name="editSite">The editSite</param>
        /// <param name="anchorLinkPanel">The control</param>
        public void Initialize(DocumentEditSite editSite, DistributionAnchorLinkPanel anchorLinkPanel)
        {
            BindToView(anchorLinkPanel);
            anchorLinkPanel.DataContext = this;
            // Registration as a command source locator waits until a distribution editor becomes
            // active; OnCleanup must undo this subscription.
            editSite.ActiveEditorChanged += OnActiveEditorChanged;
        }

        /// <inheritdoc/>
        public void OnCleanup(DocumentEditSite editSite)
        {
            editSite.CommandContentManager.UnregisterCommandSourceLocator(this);
            editSite.ActiveEditorChanged -= OnActiveEditorChanged;
        }

        /// <inheritdoc/>
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            return _visualRecycler?.FindCommandSource(command, show);
        }

        /// <summary>
        /// Find any command source that matches the given filter.
        /// </summary>
        /// <param name="filter">The filter to match.</param>
        /// <returns>The command source(s) that matched the filter. If no command sources match the filter or the command sources for the filter are hidden an empty collection is returned.</returns>
        public IEnumerable<ICommandSourceEx> FindCommandSources(System.Predicate<ICommandEx> filter)
        {
            return _visualRecycler.FindCommandSources(filter);
        }

        /// <summary>
        /// Scroll to the given distribution group.
        /// </summary>
        /// <param name="groupViewModel">The distribution group to scroll to.</param>
        public void ScrollToGroup(DistributionGroupViewModel groupViewModel)
        {
            PlatformVisual groupView = groupViewModel.View;
            // The group view's parent is assumed to be a UIElement; that parent's origin marks
            // where the group starts.
            UIElement groupListViewVisual = (UIElement)groupView.AsFrameworkElement.Parent;
            // Find distribution scroll viewer
            ScrollViewer distributionScrollViewer = groupView.FindAncestorOfType<ScrollViewer>();
            // Because the position is taken relative to the scroll viewer, its Y is the distance
            // still to scroll.
            Point groupPosition = groupListViewVisual.TransformToAncestor(distributionScrollViewer).Transform(new SMPoint(0, 0));

            AnimatedScrollBehavior.AnimateScrollToPosition(distributionScrollViewer, groupPosition);
        }

        private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            if (e.ActiveEditor is DistributionDocumentEditControl)
            {
                // Unregistering first keeps the locator from being registered twice when the same
                // editor is activated again.
                e.ActiveEditor.EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
                e.ActiveEditor.EditSite.CommandContentManager.RegisterCommandSourceLocator(this);

                // Links can be built only after the template has supplied the commands panel.
                if (e.RefreshCommandContent && AnchorLinkPanel?.CommandsPanel != null)
                {
                    PopulateCommandContent(AnchorLinkPanel.CommandsPanel, e.ActiveEditor.EditSite);
                }
            }
            else
            {
                // Leaving a distribution editor drops the registration, so commands are not looked
                // up in a hidden panel.
                e.ActiveEditor?.EditSite?.CommandContentManager.UnregisterCommandSourceLocator(this);
            }
        }

        private void PopulateCommandContent(Panel commandsPanel, DocumentEditSite editSite)
        {
            var rootContent = editSite.CommandContentManager.ActiveEditControlContext.CommandContents
                .OfType<RootCommandContent>()
                .FirstOrDefault(i => i.Command.UniqueId == typeof(DistributionAnchorLinkPanelRootCommandContentBuilder).FullName);

            // No links are built when the active context has no anchor link root content.
            if (rootContent == null)
            {
                return;
            }

            var visualCollectionProvider = new CollectionOrderVisualCollectionProvider(commandsPanel.Children);
            var factoryContext = new CommandVisualFactoryContext(editSite.ActiveDocument, Enumerable.Empty<IViewModel>(), editSite.Host, editSite,
                rootContent.Content, false);
            _visualRecycler.PopulateVisuals(visualCollectionProvider, rootContent.Content, factoryContext);
        }
    }
}
