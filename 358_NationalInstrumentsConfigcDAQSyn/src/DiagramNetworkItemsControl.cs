/*
 * Redraws the connection lines in every DiagramGrid under this items control. For each grid, it
 * removes Path elements and then has the grid draw the full connection list, and each grid keeps
 * only the connections between its own modules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;

namespace NationalInstruments.Config.cDAQSync
{
    public class DiagramNetworkItemsControl : ItemsControl
    {
        public void DrawConnections(List<Connection> connections)
        {
            var diagramGrids = this.Descendants().OfType<DiagramGrid>();

            foreach (DiagramGrid diagramGrid in diagramGrids)
            {
                // The Path search runs over this control's whole subtree on each pass, and each
                // Path found is removed from the current grid's children.
                var diagramPaths = this.Descendants().OfType<Path>();

                foreach (Path diagramPath in diagramPaths)
                {
                    diagramGrid.Children.Remove(diagramPath);
                }
                
                diagramGrid.DrawConnections(connections);
            }
        }
    }
}
