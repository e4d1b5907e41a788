namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using NationalInstruments.Core;
  using NationalInstruments.Design;
  using NationalInstruments.Shell;

  using VisualRecycler = NationalInstruments.Shell.VisualRecycler;
  #endregion

  /// <summary>
  /// Anchor view model that visualizes group navigation header.
  /// </summary>
  internal class DistributionAnchorLinkPanelViewModel : ViewModelBase, ICommandSourceLocator
  {
    #region private finale

    /// <summary>
    /// A single recycler creates and tracks every visual in the anchor panel, so command source
    /// lookups only see visuals it created.
    /// </summary>
    private readonly VisualRecycler _visualRecycler = new VisualRecycler($"{nameof(DistributionAnchorLinkPanel)}") { InitialCreateLabel = true };

    #endregion private finale

    #region Constructors

    public DistributionAnchorLinkPanelViewModel()
    {
    }
    #endregion Constructors

    #region Properties

    /// <summary>
    /// Null until Initialize has bound a DistributionAnchorLinkPanel.
    /// </summary>
    public DistributionAnchorLinkPanel AnchorLinkPanel
    {
      get { return View.AsFrameworkElement as DistributionAnchorLinkPanel; }
    }

    #endregion Properties

    #region Public Methods

    /// <summary>
    /// Binds the view before setting the DataContext. Registering as a command source locator
    /// happens only when the active editor changes, not here.
    /// </summary>
    public void Initialize(DocumentEditSite editSite, DistributionAnchorLinkPanel anchorLinkPanel)
    {
      BindToView(anchorLinkPanel);
      anchorLinkPanel.DataContext = this;
      editSite.ActiveEditorChanged += OnActiveEditorChanged;
    }

    /// <summary>
    /// Reverses Initialize, and also drops this locator from the edit site's manager.
    /// </summary>
    public void OnCleanup(DocumentEditSite editSite)
    {
      editSite.CommandContentManager.UnregisterCommandSourceLocator(this);
      editSite.ActiveEditorChanged -= OnActiveEditorChanged;
    }

    /// <summary>
    /// Find the command source of a specified command.
    /// All visuals that are associated with the specified command are updated to the update to date enabled state.
    /// If there are matching visuals that are not on display, they are created and assigned enabled states matching that
    /// of their siblings.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Note that this method only supports finding command sources for visuals supported by this command source locator's
    /// creating <see cref="ICommandVisualFactory"/>.  Currently, that excludes command sources like shell tool buttons
    /// that are sited within the command shell chrome.
    /// </para>
    /// <para>
    /// Additionally, if the specified command does not enable and disable controls accordingly (not all do),
    /// the visual will be made not visible, and its result will always be null
    /// </para>
    /// </remarks>
    /// <param name="command">Command whose visual we are to locate</param>
    /// <param name="editSite">The DocumentEditSite</param>
    /// <param name="show">flag indicating whether or not the matched visual should be shown</param>
    /// <returns>command source matching the specified command, if any</returns>
    public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
    {
      return _visualRecycler?.FindCommandSource(command, show);
    }

    public IEnumerable<ICommandSourceEx> FindCommandSources(Predicate<ICommandEx> filter)
    {
      return _visualRecycler.FindCommandSources(filter);
    }

    /// <summary>
    /// Scroll to selected group name.
    /// </summary>
    public void ScrollToGroup(DistributionGroupViewModel groupViewModel)
    {
      // Measures the group's parent panel rather than the group view itself. The group must sit
      // inside a ScrollViewer in the visual tree.
      var groupView = groupViewModel.View;
      var groupViewParentPanel = groupView.AsFrameworkElement.Parent as UIElement;
      var scrollViewer = groupView.FindAncestorOfType<ScrollViewer>();
      // The panel's top-left corner relative to the viewer is how far to scroll. It is 0 when the
      // panel is already at the top.
      var transform = groupViewParentPanel.TransformToAncestor(scrollViewer).
                      Transform(new Point(0, 0));

      AnimatedScrollBehavior.AnimateScrollToPosition(scrollViewer, transform);
    }
    #endregion Methods

    private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
    {
      // Unregistering first keeps repeated activations of the same editor from registering this
      // locator twice.
      if (e.ActiveEditor is DistributionDocumentEditControl)
      {
        e.ActiveEditor.EditSite.CommandContentManager.UnregisterCommandSourceLocator(this);
        e.ActiveEditor.EditSite.CommandContentManager.RegisterCommandSourceLocator(this);

        // Rebuilds the anchors only when asked, and only once the template has supplied the
        // commands panel.
        if (e.RefreshCommandContent)
        {
          if (AnchorLinkPanel?.CommandsPanel != null)
          {
            PopulateCommandContent(AnchorLinkPanel.CommandsPanel, e.ActiveEditor.EditSite);
          }
        }
      }
      else
      {
        // For other editors, this locator is removed from their manager. A null active editor or
        // edit site is skipped.
        e.ActiveEditor?.EditSite?.CommandContentManager.UnregisterCommandSourceLocator(this);
      }
    }

    private void PopulateCommandContent(Panel commandsPanel, DocumentEditSite editSite)
    {
      // The root content is matched by a UniqueId equal to the builder type's full name. If it is
      // missing, the panel keeps its current children.
      var rootContent = editSite.CommandContentManager.ActiveEditControlContext.CommandContents.OfType<RootCommandContent>()
                        .FirstOrDefault(i => i.Command.UniqueId == typeof(DistributionAnchorLinkPanelRootCommandContentBuilder).FullName);
      if (rootContent == null)
      {
        return;
      }

      // Visuals are placed in the panel's Children in the order of the command content.
      var visualCollectionProvider = new CollectionOrderVisualCollectionProvider(commandsPanel.Children);

      // Uses an empty selection, since the anchors do not depend on selected items.
      var context = new CommandVisualFactoryContext(
        editSite.ActiveDocument,
        Enumerable.Empty<IViewModel>(),
        editSite.Host,
        editSite,
        rootContent.Content,
        false);

      _visualRecycler.PopulateVisuals(
        visualCollectionProvider,
        rootContent.Content,
        context);
    }
  }
}
