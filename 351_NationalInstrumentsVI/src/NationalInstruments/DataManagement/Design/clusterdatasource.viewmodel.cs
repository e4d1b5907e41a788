/*
 * View model for the cluster probe table, built over a ClusterDataSource. It creates a row view
 * model for each row content and gives each one an icon chosen from the type the source stores for
 * that row. On every TableReset, it recomputes HasData and raises a value-column change for the
 * visible groups so that reused rows show their refreshed text. SaveAndClearSelection and
 * RestoreSelection keep the selected row view models across an operation.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
  internal class ClusterDataProbeTableViewModel : SctViewModel<IRowContent>
  {
    private bool _hasData;
    public bool HasData
    {
      get => _hasData;
      private set
      {
        // Setting an equal value returns early, so no change notification is raised.
        if (_hasData == value)
          return;
        _hasData = value;
        OnPropertyChanged(nameof (HasData));
      }
    }

    /// <summary>
    /// This cast holds because the constructor passes the ClusterDataSource to the base class.
    /// </summary>
    internal ClusterDataSource ClusterDataSource => (ClusterDataSource) DataSource;

    public ClusterDataProbeTableViewModel(ClusterDataSource contentDataSource)
      : base((IDataSource<IRowContent>) contentDataSource, GenerateSourceTableRowViewModel, true)
    {
      ClusterDataSource.TableReset += (_, __) =>
      {
        // A reset that leaves zero rows sets HasData to false.
        HasData = TotalRowCount > 0;
        // Reused rows keep their view models, so the value column is flagged as changed for the
        // rows of each visible group.
        VisibleGroups.ForEach(g => g.Rows.NotifyRowColumnValueChanged(null, ClusterDataSource.ValueColumnDescriptor.Column));
      };
    }

    private static SctRowViewModel<IRowContent> GenerateSourceTableRowViewModel(
      SctViewModel<IRowContent> sctViewModel,
      IRowContent rowContent)
    {
      return (SctRowViewModel<IRowContent>) new ClusterDataProbeTableRowViewModel(rowContent, sctViewModel)
      {
        // The icon is chosen once, when the row view model is generated, from the type mapped at
        // that time.
        Icon = GetIcon(sctViewModel, rowContent)
      };
    }

    private static ImageSource GetIcon(SctViewModel<IRowContent> sctViewModel, IRowContent rowContent) => ((ClusterDataProbeTableViewModel) sctViewModel).GetIcon(rowContent);

    private ImageSource GetIcon(IRowContent rowContent)
    {
      // A row that is not in the source's map yields Unset, and that type still goes through icon
      // lookup.
      var itemType = ClusterDataSource.GetTypeForRow(rowContent);
      return GetItemIcon(itemType);
    }

    private ImageSource GetItemIcon(ValriTor itemType)
    {
      var nineGridData = GetTypeAssetProvider(itemType).GetDialogGlyph(itemType);
      return RenderData.NineGridToImage(nineGridData, nineGridData.ImageSize);
    }

    private ITypeAssetProvider GetTypeAssetProvider(ValriTor itemType) {
      // With no envoy, or with a null Host or null assets from the chain below, the stock default
      // assets are used.
      if(ClusterDataSource.Envoy == null) {
        return StockTypeAssets.DefaultAssets;
      }
      var defaultAssets = ClusterDataSource.Envoy.Host?.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(ClusterDataSource.Envoy, itemType) ??
          StockTypeAssets.DefaultAssets;

      return defaultAssets;
    }

    internal void SaveAndClearSelection()
    {
      // Row view models, rather than indices, are stored so that the selection can follow the
      // rows. ToList takes the snapshot before the selection is cleared.
      _selectedRows = SelectedRowRanges.Indices().Select(index => (ClusterDataProbeTableRowViewModel) GetRowViewModel(index)).ToList();
      ClearSelection();
    }

    internal void RestoreSelection()
    {
      // This restores the list from the last save. Before any save, the list is empty and nothing
      // is selected.
      foreach (var selected in _selectedRows)
        this.SelectRow(selected);
    }

    private IEnumerable<ClusterDataProbeTableRowViewModel> _selectedRows = Enumerable.Empty<ClusterDataProbeTableRowViewModel>();
  }
}
