/*
 * Supplies WPF data templates for the cells of the cluster probe table. Cells in the tree column
 * get the template stored under ClusterProbeCellDataTemplateKey, and cells in every other column
 * get the value template, both looked up by key through this object's indexer. Header templates
 * are passed on to a default provider. A Grid Loaded handler attaches an info tip that appears
 * only when the grid's text is trimmed.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.DataManagement.Design
{
	internal partial class ClusterProbeCellTemplateProvider : ISctCellTemplateProvider
	{
    public static readonly string ClusterProbeCellDataTemplateKey = "ClusterProbeCellDataTemplate";
    public static readonly string ClusterProbeValueCellDataTemplateKey = "ClusterProbeValueCellDataTemplate";
    private readonly DefaultCellTemplateProvider _defaultProvider;

    public ClusterProbeCellTemplateProvider()
    {
      // This must run before GetCellTemplate is called, because the keyed templates come from the
      // markup it loads.
      InitializeComponent();
      _defaultProvider = new DefaultCellTemplateProvider();
    }

    public DataTemplate GetCellTemplate(IDataColumn column)
    {
      // For example, the item TreeColumn gets the cluster cell template, while the path and value
      // columns both get the value template.
      return column is TreeColumn
        ? (DataTemplate) this[ClusterProbeCellDataTemplateKey]
        : (DataTemplate) this[ClusterProbeValueCellDataTemplateKey];
    }

    public DataTemplate GetHeaderTemplate(IDataColumn column)
    {
      return _defaultProvider.GetHeaderTemplate(column);
    }

    private void SetupInfoTipOnGridLoaded(object sender, RoutedEventArgs e)
    {
      // The cast throws if this handler is attached to anything other than a Grid.
      var grid = (Grid) sender;
      // The tip uses a TextBlock found inside the grid, with empty fallback text. ShowWhenTrimmed
      // keeps the tip hidden unless that text is cut off.
      var defaultInfoTipProvider = new TrimmedTextInfoTipProvider(
        grid.FindVisualChild<TextBlock>(),
        string.Empty,
        null,
        () => string.Empty,
        InfoTipBehavior.ShowWhenTrimmed);
      InfoTipFramework.SetupInfoTip(grid, defaultInfoTipProvider);
    }
	}
}
