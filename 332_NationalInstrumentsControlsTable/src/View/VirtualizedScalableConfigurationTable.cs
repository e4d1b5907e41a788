/*
 * Adds two-stage virtualization of group visuals to the scalable configuration table.
 * SetupGroupsPanel creates one manager for group data viewers and one for group headers, but only
 * when DataViewerDataTemplate is set, and subscribes to their realized and virtualized events. The
 * panel's Loaded event initializes both managers and LayoutUpdated recomputes the visible groups;
 * Unloaded clears them and cleans them up, and ScrollChanged stamps the scroll time on both. A
 * realized group's presenter gets DataViewerDataTemplate. A virtualized group's presenter gets
 * PreviewDataTemplate, or is cleared and hidden when that template is null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.Tables.View;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// Defines a virtualized <see cref="ScalableConfigurationTable"/>.
  /// </summary>
  public class VirtualizedScalableConfigurationTable : ScalableConfigurationTable
  {
    #region Fields
    public static readonly DependencyProperty DataViewerDataTemplateProperty =
      DependencyProperty.Register("DataViewerDataTemplate", typeof(DataTemplate), typeof(VirtualizedScalableConfigurationTable),
      new PropertyMetadata(null));

    public static readonly DependencyProperty PreviewDataTemplateProperty =
      DependencyProperty.Register("PreviewDataTemplate", typeof(DataTemplate), typeof(VirtualizedScalableConfigurationTable),
      new PropertyMetadata(null));

    /// <summary>
    /// Backs the VirtualizationDelay property and is measured in seconds: the default 0.3 becomes
    /// TimeSpan.FromSeconds(0.3), or 300 ms, when the managers are built. It has no change
    /// callback, so in this class it is read only once, in SetupGroupsPanel.
    /// </summary>
    public static readonly DependencyProperty VirtualizationPeriodProperty =
      DependencyProperty.Register("VirtualizationDelay", typeof(double), typeof(VirtualizedScalableConfigurationTable),
      new PropertyMetadata(0.3));

    public static readonly DependencyProperty VirtualizationAdjacentGroupsCountProperty =
      DependencyProperty.Register("VirtualizationAdjacentGroupsCount", typeof(int), typeof(VirtualizedScalableConfigurationTable),
      new PropertyMetadata(3));

    /// <summary>
    /// Unlike the other tuning values, changes to this one are pushed to existing managers through
    /// MinimumVirtualizationGroupCountChanged.
    /// </summary>
    public static readonly DependencyProperty MinimumVirtualizationGroupCountProperty =
      DependencyProperty.Register("MinimumVirtualizationGroupCount", typeof(int), typeof(VirtualizedScalableConfigurationTable),
      new PropertyMetadata(12,
        MinimumVirtualizationGroupCountChanged));

    /// <summary>
    /// Name of the ContentPresenter inside each group visual whose ContentTemplate is swapped
    /// between the full and preview templates.
    /// </summary>
    private const string DataViewerPresenterName = "PART_DataViewerPresenter";
    #endregion

    #region Properties
    internal GroupDataViewersVirtualizationManager GroupDataViewersVirtualizationManager { get; private set; }

    internal GroupHeadersVirtualizationManager GroupHeadersVirtualizationManager { get; private set; }

    /// <summary>
    /// True only once SetupGroupsPanel has built both managers, which requires
    /// DataViewerDataTemplate to be non-null at setup time.
    /// </summary>
    internal override bool IsVirtualized
    {
      get { return GroupDataViewersVirtualizationManager != null &&
        GroupHeadersVirtualizationManager!=null; }
    }

    /// <summary>
    /// True while either manager is updating; false when the table is not virtualized, because each
    /// missing manager counts as false.
    /// </summary>
    public bool VirtualizationIsUpdating
    {
      get
      {
        return (GroupDataViewersVirtualizationManager?.IsUpdating ?? false) ||
                (GroupHeadersVirtualizationManager?.IsUpdating ?? false);
      }
    }

    /// <summary>
    /// Set to the local time on every LayoutUpdated pass of the groups panel.
    /// </summary>
    public DateTime LastVirtualizationUpdate { get; private set; }

    public DataTemplate DataViewerDataTemplate
    {
      get { return (DataTemplate)GetValue(DataViewerDataTemplateProperty); }
      set { SetValue(DataViewerDataTemplateProperty, value); }
    }
    public DataTemplate PreviewDataTemplate
    {
      get { return (DataTemplate)GetValue(PreviewDataTemplateProperty); }
      set { SetValue(PreviewDataTemplateProperty, value); }
    }
    public double VirtualizationDelay
    {
      get { return (double)GetValue(VirtualizationPeriodProperty); }
      set { SetValue(VirtualizationPeriodProperty, value); }
    }
    public int VirtualizationAdjacentGroupsCount
    {
      get { return (int)GetValue(VirtualizationAdjacentGroupsCountProperty); }
      set { SetValue(VirtualizationAdjacentGroupsCountProperty, value); }
    }
    private static void MinimumVirtualizationGroupCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var table = (VirtualizedScalableConfigurationTable)d;
      // Only the data viewer manager is null-checked because SetupGroupsPanel always creates both
      // managers together. Before setup, nothing is pushed here; the constructor initializers read
      // the current value instead.
      if (table.GroupDataViewersVirtualizationManager != null)
      {
        var minCount = (int)e.NewValue;
        table.GroupDataViewersVirtualizationManager.MinimumVirtualizationGroupCount = minCount;
        table.GroupHeadersVirtualizationManager.MinimumVirtualizationGroupCount = minCount;
      }
    }
    public int MinimumVirtualizationGroupCount
    {
      get { return (int)GetValue(MinimumVirtualizationGroupCountProperty); }
      set { SetValue(MinimumVirtualizationGroupCountProperty, value); }
    }
    #endregion

    #region Events Handling

    protected override void SetupGroupsPanel()
    {
      base.SetupGroupsPanel();
      // Without a data viewer template the table stays non-virtualized and none of the panel or
      // scroll handlers below are attached.
      if (DataViewerDataTemplate!=null)
      {
        // Both managers get the same delay, adjacent group count and minimum count, read from the
        // dependency properties at this moment.
        GroupDataViewersVirtualizationManager = new GroupDataViewersVirtualizationManager(GroupsPanel)
        {
          VirtualizationDelay = TimeSpan.FromSeconds(VirtualizationDelay),
          AdjacentGroupCount = VirtualizationAdjacentGroupsCount,
          MinimumVirtualizationGroupCount = MinimumVirtualizationGroupCount
        };
        GroupDataViewersVirtualizationManager.GroupRealized +=
                          (sender, e) => OnGroupDataViewerRealized(e.Group);
        GroupDataViewersVirtualizationManager.GroupVirtualized +=
                          (sender, e) => OnGroupDataViewerVirtualized(e.Group);

        GroupHeadersVirtualizationManager = new GroupHeadersVirtualizationManager(GroupsPanel)
        {
          VirtualizationDelay = TimeSpan.FromSeconds(VirtualizationDelay),
          AdjacentGroupCount = VirtualizationAdjacentGroupsCount,
          MinimumVirtualizationGroupCount = MinimumVirtualizationGroupCount
        };
        GroupHeadersVirtualizationManager.GroupRealized +=
                          (sender, e) => OnGroupHeaderRealized(e.Group);
        GroupHeadersVirtualizationManager.GroupVirtualized +=
                          (sender, e) => OnGroupHeaderVirtualized(e.Group);

        GroupsPanel.LayoutUpdated += GroupsPanel_LayoutUpdated;
        GroupsPanel.Loaded += GroupsPanel_Loaded;
        GroupsPanel.Unloaded += GroupsPanel_Unloaded;
        GroupsPanel.ScrollOwner.ScrollChanged += ScrollOwner_ScrollChanged;
      }
    }

    /// <summary>
    /// Managers are initialized only after the panel is loaded. The following InvalidateMeasure
    /// forces a new measure pass, which raises LayoutUpdated so the first visible groups are
    /// computed.
    /// </summary>
    private void GroupsPanel_Loaded(object sender, RoutedEventArgs e)
    {
      if (IsVirtualized)
      {
        GroupDataViewersVirtualizationManager.Initialize();
        GroupHeadersVirtualizationManager.Initialize();
        GroupsPanel.InvalidateMeasure();
      }
    }

    private void GroupsPanel_Unloaded(object sender, RoutedEventArgs e)
    {
      // Clear runs before CleanUp on each manager.
      GroupDataViewersVirtualizationManager?.Clear();
      GroupHeadersVirtualizationManager?.Clear();
      GroupDataViewersVirtualizationManager?.CleanUp();
      GroupHeadersVirtualizationManager?.CleanUp();
    }

    /// <summary>
    /// Runs after every layout pass of the panel, so the work here repeats often: both managers
    /// refresh their visible groups, then the data viewer cache is cleared.
    /// </summary>
    private void GroupsPanel_LayoutUpdated(object sender, EventArgs e)
    {
      GroupDataViewersVirtualizationManager?.UpdateVisibleGroups();
      GroupHeadersVirtualizationManager?.UpdateVisibleGroups();
      ClearDataViewerCache();
      LastVirtualizationUpdate = DateTime.Now;
    }

    private void ScrollOwner_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      // Scrolling only records the time on the managers; visible groups are recomputed on the next
      // LayoutUpdated.
      GroupDataViewersVirtualizationManager?.UpdateScrollTime();
      GroupHeadersVirtualizationManager?.UpdateScrollTime();
    }

    protected virtual void OnGroupDataViewerRealized(GroupLayoutInfo group)
    {
      SetDataViewerRealizedTemplate(group);
      GroupsPanel.UpdateDataViewer(group.Visual);
    }

    private void SetDataViewerRealizedTemplate(GroupLayoutInfo group)
    {
      // The status guard makes a repeated realization a no-op, so the template is not reassigned.
      // The caller still calls UpdateDataViewer afterwards.
      if (group.DataViewerVirtualizeStatus == VirtualizationStatus.Realized)
        return;

      group.DataViewerVirtualizeStatus = VirtualizationStatus.Realized;
      FindPresenterAndSetTemplate(group.Visual, DataViewerPresenterName, DataViewerDataTemplate);
    }

    protected virtual void OnGroupDataViewerVirtualized(GroupLayoutInfo group)
    {
      SetDataViewerVirtualizedTemplate(group);
      GroupsPanel.UpdateDataViewer(group.Visual);
    }

    private void SetDataViewerVirtualizedTemplate(GroupLayoutInfo group)
    {
      // Same guard as for realization. The status is set before the presenter lookup, so it
      // changes even when no presenter is found.
      if (group.DataViewerVirtualizeStatus == VirtualizationStatus.Virtualized)
        return;

      group.DataViewerVirtualizeStatus = VirtualizationStatus.Virtualized;
      var virtualTemplate = PreviewDataTemplate;
      if (virtualTemplate != null)
        FindPresenterAndSetTemplate(group.Visual, DataViewerPresenterName, virtualTemplate );
      else
        FindPresenterAndClearTemplate(group.Visual, DataViewerPresenterName);
    }

    protected virtual void OnGroupHeaderRealized(GroupLayoutInfo group)
    {
      group.HeaderVirtualizeStatus = VirtualizationStatus.Realized;
    }

    protected virtual void OnGroupHeaderVirtualized(GroupLayoutInfo group)
    {
      group.HeaderVirtualizeStatus = VirtualizationStatus.Virtualized;
    }

    protected void FindPresenterAndSetTemplate(FrameworkElement groupVisual, string presenterName, DataTemplate template)
    {
      // When no presenter with the given name exists in the visual tree, the group is left
      // unchanged.
      var presenter = groupVisual.FindVisualChild<ContentPresenter>(presenter => presenter.Name == presenterName);

      if (presenter != null)
      {
        presenter.ContentTemplate = template;
        presenter.Visibility = Visibility.Visible;
      }
    }

    protected void FindPresenterAndClearTemplate(FrameworkElement groupVisual, string presenterName)
    {
      var presenter = groupVisual.FindVisualChild<ContentPresenter>(presenter => presenter.Name == presenterName);

      if (presenter != null)
      {
        presenter.ContentTemplate = null;
        // Hidden rather than Collapsed, so the group keeps its layout space while showing nothing.
        presenter.Visibility = Visibility.Hidden;
      }
    }


    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
      // SetCurrentValue resets the style to SctStyle without replacing a binding or local value
      // source on StyleProperty.
      if (e.Property.Name.Equals("DockSituation"))
      {
        SetCurrentValue(StyleProperty, SctStyle);
      }
    }
    #endregion
  }
}
