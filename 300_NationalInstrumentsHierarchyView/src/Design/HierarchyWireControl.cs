/*
 * Repaints a hierarchy wire whenever its view model's WireState changes. When the control loads
 * while its wire touches a selected node, it hard-selects the wire, so a wire loaded after its
 * node was selected still shows that selection.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>Control for wires attached to a HierarchyNode.The wire color is determined by the state of the related nodes</summary>
    public class HierarchyWireControl : NationalInstruments.Design.WireControl
    {
        /// <inheritdoc/>
        protected override void HandleWirePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(HierarchyWireViewModel.WireState))
            {
                // WireState sets how the wire is drawn, so the control must repaint. The base
                // handler still runs for every property.
                InvalidateVisual();
            }

            base.HandleWirePropertyChanged(sender, e);
        }

        /// <inheritdoc/>
        protected override void HandleLoaded(object sender, RoutedEventArgs e)
        {
            base.HandleLoaded(sender, e);

            if (ViewModel is HierarchyWireViewModel hwvm && hwvm.IsConnectedWithAnySelectedNode)
            {
                // The wire is selected with only the node in the selection, the same form
                // HierarchyNodeViewModel.OnSelected uses for connected wires. The first
                // HierarchyNode in the selection tool is used.
                HierarchyNode node = SelectionToolViewModel.GetSelectionTool(hwvm).SelectedElements.OfType<HierarchyNode>().First();
                ElementSelection selection = new ElementSelection();
                selection.SelectedElements.Add(node);
                hwvm.Select(DesignerSelectionMode.HardSelect, null, selection, UIPosition.InvalidPosition);
            }
        }
    }
}
