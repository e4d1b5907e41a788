using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Factory for creating the hardware distribution group.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionGroupFactory("HardwareDistributionGroup")]
    internal class HardwareDistributionGroupFactory : DistributionGroupFactory
    {
        /// <summary>
        /// Gets the group id
        /// </summary>
        public override string GroupId => "HardwareDistributionGroup";

        /// <inheritdoc />
        public override double Weight => HardwareDistributionGroupViewModel.WeightConstant;

        /// <inheritdoc />
        public override DistributionGroupViewModel CreateViewModel()
        {
            return new HardwareDistributionGroupViewModel();
        }

        /// <inheritdoc />
        public override PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
        {
            var platformVisual = base.CreateItemsVisual(editSite);

            var listView = platformVisual.AsType<ListView>();
            if (listView != null)
            {
                // Both columns come from resource templates. A missing resource leaves that column
                // with no cell template.
                var gridView = new HardwareDistributionGroupGridView();
                AddColumnToGridView(gridView, HardwareDistributionGroupGridView.ItemColumnTemplateKey);
                AddColumnToGridView(gridView, HardwareDistributionGroupGridView.ItemSecondColumnTemplateKey);

                listView.View = gridView;
                // The handler is never removed, so the factory instance stays referenced for as
                // long as the list view lives.
                listView.SizeChanged += ListView_SizeChanged;
            }

            return platformVisual;
        }

        /// <summary>
        /// Add one column to a GridView based on the given resourceKey.
        /// </summary>
        /// <param name="gridView">The grid view to add a column to.</param>
        /// <param name="resourceKey">The resource key of the data template that the column will use.</param>
        private void AddColumnToGridView(HardwareDistributionGroupGridView gridView, ResourceKey resourceKey)
        {
            var template = (DataTemplate)Application.Current.TryFindResource(resourceKey);

            var column = new GridViewColumn { CellTemplate = template };
            gridView.Columns.Add(column);
        }

        /// <summary>
        /// Listen to the size changed event and stretch grid view columns to fit the extra space.
        /// </summary>
        private void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if ((sender as ListView)?.View is GridView gridView)
            {
                foreach (var gridViewColumn in gridView.Columns)
                {
                    // Setting the actual width and then NaN makes the column fit its content
                    // again. Setting NaN alone has no effect once the width is already NaN.
                    gridViewColumn.Width = gridViewColumn.ActualWidth;
                    gridViewColumn.Width = double.NaN;
                }
            }
        }
    }
}
