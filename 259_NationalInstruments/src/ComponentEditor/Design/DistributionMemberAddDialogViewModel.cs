namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using NationalInstruments.Controls.Shell;
  using NationalInstruments.Design;
  using NationalInstruments.SourceModel;
  using NationalInstruments.Shell;
  using NationalInstruments.ComponentEditor.SourceModel;
  #endregion

  /// <summary>
  /// The Distributions ViewModel representing a dialog to add distributions members.
  /// This view model adds distributions that are not  backed by the model and exist
  /// only in the context of this document.
  /// </summary>
  internal abstract class DistributionMemberAddDialogViewModel : DistributionAddDialogViewModel<DistributionAddableItem>
  {
    #region object

    /// <summary>
    /// Initializes a new instance of the DistributionMemberAddDialogViewModel class.
    /// </summary>
    /// <param name="site">The view site</param>
    /// <param name="distribution">The distribution being displayed</param>
    protected DistributionMemberAddDialogViewModel(DocumentEditSite site, DistributionDefinition distribution)
      : base(site, distribution)
    {
    }

    #endregion

    /// <summary>
    /// Creates a DataItem that will appear as an item in the TreeView.
    /// </summary>
    /// <param name="displayName">Name displayed for the FilteredTreeViewDataItem</param>
    /// <param name="groupNameForSearch">The name of the group in the tree view.</param>
    /// <param name="content">Distribution Component item</param>
    protected static FilteredTreeViewDataItem<DistributionAddableItem> CreateLeafDataItem(
      string displayName,
      string groupNameForSearch,
      DistributionAddableItem content)
    {
      // Leaf items carry the addable content and are created with true.
      return new FilteredTreeViewDataItem<DistributionAddableItem>(displayName, groupNameForSearch, content, true);
    }

    /// <summary>
    /// Create a tree item that represents a group in the tree view.
    /// </summary>
    /// <param name="displayName">Name being displayed for DistributionAddableItem</param>
    protected static FilteredTreeViewDataItem<DistributionAddableItem> CreateTreeViewDataItem(string displayName)
    {
      // A group node has no search group and no content and is created with false. The casts pick
      // the overload for the null arguments.
      return new FilteredTreeViewDataItem<DistributionAddableItem>(displayName, (string)null, (DistributionAddableItem)null, false);
    }

    /// <summary>
    /// Each selected leaf is added by its name and member content type id, in selection order. With
    /// no selection nothing changes.
    /// </summary>
    protected override void UpdateItemsInDistribution()
    {
      foreach (DistributionAddableItem addableItem in SelectedLeafItems)
      {
        Distribution.AddItemToDistribution(addableItem.Name, addableItem.MemberContentTypeId);
      }
    }
  }
}
