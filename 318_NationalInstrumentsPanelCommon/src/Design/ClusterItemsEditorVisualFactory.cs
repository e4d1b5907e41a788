using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (no part holds it): the cluster items editor that ClusterViewModel puts in the configuration pane with
    // ClusterCommands.EditClusterItemsCommand: the selected cluster's items in their data order (the cluster's
    // LocalizedStrings.ClusterItems_* columns), moved up and down through ClusterModel.MoveDataTypeElementUp/Down.

    /// <summary>Holds the visual factory of the cluster items editor.</summary>
    public class ClusterItemsEditorVisualFactory : VisualFactory
    {
        private static readonly Lazy<ClusterItemsEditorVisualFactory> _forConfigurationPaneInstance =
            new Lazy<ClusterItemsEditorVisualFactory>(() => new ClusterItemsEditorVisualFactory());

        /// <summary>Gets the visual factory for the configuration pane.</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>Initializes a new instance of the <see cref="ClusterItemsEditorVisualFactory"/> class, with its label
        /// above the editor.</summary>
        public ClusterItemsEditorVisualFactory()
        {
            CreateLabel = true;
            LabelOrientation = Orientation.Vertical;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ClusterItemsEditControl();
        }
    }

    /// <summary>The list of the selected cluster's items, with buttons that move the chosen item in the data order.</summary>
    public class ClusterItemsEditControl : DockPanel, ISelectionChangedObserver
    {
        private readonly ListView _items = new ListView();
        private readonly TextBlock _empty = new TextBlock { Text = LocalizedStrings.ClusterItems_Empty };
        private ClusterModel _cluster;

        /// <summary>Initializes a new instance of the <see cref="ClusterItemsEditControl"/> class.</summary>
        public ClusterItemsEditControl()
        {
            var columns = new GridView();
            columns.Columns.Add(new GridViewColumn { Header = LocalizedStrings.ClusterItems_Order, DisplayMemberBinding = new Binding(nameof(ClusterItem.Order)) });
            columns.Columns.Add(new GridViewColumn { Header = LocalizedStrings.ClusterItems_Label, DisplayMemberBinding = new Binding(nameof(ClusterItem.Label)) });
            columns.Columns.Add(new GridViewColumn { Header = LocalizedStrings.ClusterItems_DataType, DisplayMemberBinding = new Binding(nameof(ClusterItem.DataType)) });
            _items.View = columns;
            var moveUp = new Button { Content = "\u25B2" };
            moveUp.Click += (sender, args) => MoveSelectedItem(true);
            var moveDown = new Button { Content = "\u25BC" };
            moveDown.Click += (sender, args) => MoveSelectedItem(false);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, Children = { moveUp, moveDown } };
            SetDock(buttons, Dock.Bottom);
            SetDock(_empty, Dock.Top);
            Children.Add(buttons);
            Children.Add(_empty);
            Children.Add(_items);
        }

        /// <summary>Shows the items of the first selected cluster.</summary>
        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            _cluster = selectedItems.Select(viewModel => viewModel.Model).OfType<ClusterModel>().FirstOrDefault();
            ShowItems(null);
        }

        /// <inheritdoc />
        public void Detach()
        {
            _cluster = null;
            ShowItems(null);
        }

        private void MoveSelectedItem(bool up)
        {
            var item = _items.SelectedItem as ClusterItem;
            if (_cluster == null || item == null)
            {
                return;
            }
            new[] { _cluster }.TransactOnElements("Move cluster item", cluster =>
            {
                if (up)
                {
                    cluster.MoveDataTypeElementUp(item.Label);
                }
                else
                {
                    cluster.MoveDataTypeElementDown(item.Label);
                }
            });
            ShowItems(item.Label);
        }

        private void ShowItems(string selectedLabel)
        {
            var items = ClusterItem.ItemsOf(_cluster);
            _items.ItemsSource = items;
            _items.SelectedItem = items.FirstOrDefault(item => item.Label == selectedLabel);
            _empty.Visibility = items.Any() ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    /// <summary>One item of a cluster: its place in the data order, its label and its data type.</summary>
    public class ClusterItem
    {
        private ClusterItem(int order, string label, string dataType)
        {
            Order = order;
            Label = label;
            DataType = dataType;
        }

        /// <summary>Gets the item's place in the cluster's data order.</summary>
        public int Order { get; }

        /// <summary>Gets the item's label (its field name).</summary>
        public string Label { get; }

        /// <summary>Gets the item's data type.</summary>
        public string DataType { get; }

        /// <summary>Gets the items of a cluster in its data order; none for no cluster.</summary>
        /// <param name="cluster">The cluster, or null.</param>
        /// <returns>The items.</returns>
        public static IList<ClusterItem> ItemsOf(ClusterModel cluster)
        {
            return cluster == null
                ? new List<ClusterItem>()
                : cluster.ClusterType.GetMembers().Select((member, index) => new ClusterItem(index, member.GetName(), member.GetDataType().ToString())).ToList();
        }
    }
}
