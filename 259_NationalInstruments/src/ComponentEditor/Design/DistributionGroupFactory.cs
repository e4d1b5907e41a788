namespace NationalInstruments.ComponentEditor.Design
{
  #region Using Directives

  using NationalInstruments.Design;
  using NationalInstruments.Shell;

  #endregion

  /// <summary>
  /// Abstract base class for all distribution group factories.  Inheritors of this class should export themselves using the
  /// ExportDistributionGroupFactory and be marked as PartCreationPolicy (CreationPolicy.Shared)
  /// </summary>
  public abstract class DistributionGroupFactory : IDistributionGroupFactory
  {
    /// <summary>
    /// <see cref="IDistributionGroupFactory.GroupId"/>
    /// </summary>
    public abstract string GroupId { get; }

    /// <summary>
    /// <see cref="IDistributionGroupFactory.Weight"/>
    /// </summary>
    public abstract double Weight { get; }

    /// <summary>
    /// <see cref="IDistributionGroupFactory.CreateViewModel"/>
    /// </summary>
    public abstract DistributionGroupViewModel CreateViewModel();

    /// <summary>
    /// <see cref="IDistributionGroupFactory.CreateItemsVisual"/>
    /// </summary>
    public virtual NationalInstruments.Core.PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
    {
      // The Items path is relative and resolves against whatever DataContext the panel inherits.
      var panel = new DistributionGroupListView();
      panel.SetBinding(
        DistributionGroupListView.ItemsSourceProperty,
        new System.Windows.Data.Binding("Items"));
      return panel;
    }

    /// <summary>
    /// Creates the distribution group header visual
    /// </summary>
    /// <param name="groupViewModel">The distribution group view model</param>
    /// <returns>The created visual</returns>
    internal System.Windows.Controls.Control CreateHeader(
      DistributionGroupViewModel groupViewModel)
    {
      // The header uses this factory's GroupId. Title is copied once, not bound, so a later
      // DisplayName change does not update it.
      var header = new DistributionGroupHeader(GroupId, groupViewModel.HeaderRootCommand)
      {
        Title = groupViewModel.DisplayName
      };

      return header;
    }
  }
}
