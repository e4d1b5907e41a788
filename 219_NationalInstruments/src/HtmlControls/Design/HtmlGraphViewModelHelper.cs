/*
 * Adds and removes the HTML views of graph parts: axes, cursors, plots and color scales.
 * AddComponentToHtml picks the part by its view model type. When the graph has no selected axis,
 * cursor or plot yet, the new part becomes the selected one. The part's view is then created if
 * needed before it is added to the HTML. RemoveComponentHtml only calls the matching view model's
 * pre-removal hook, and both methods ignore any other view model type.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Helper class for HtmlGraph.
    /// </summary>
    public static class HtmlGraphViewModelHelper
    {
        internal static void AddComponentToHtml(Element graphElement, IUIViewModel componentViewModel)
        {
            // Either cast may yield null. The selection default is then skipped, but the component
            // is still added.
            var cartesianGraph = graphElement as CartesianGraphModel;
            var graph = graphElement as GraphBaseModel;
            var axisModel = componentViewModel as HtmlCartesianAxisViewModel;
            var cursorModel = componentViewModel as HtmlCursorViewModel;
            var plotModel = componentViewModel as HtmlCartesianPlotViewModel;
            var scaleModel = componentViewModel as HtmlColorScaleViewModel;

            // Only the first matching type is handled, checked in the order axis, cursor, plot,
            // color scale.
            if (axisModel != null)
            {
                // Axis selection is read from the general graph base, while cursor and plot
                // selection need a Cartesian graph.
                if (graph != null && graph.SelectedAxis == null)
                {
                    // Sets a default only when nothing is selected yet. For example, after two
                    // axes are added the first one stays selected.
                    graph.SelectedAxis = (HtmlCartesianAxisModel)axisModel.Model;
                }
                AddAxis(axisModel);
            }
            else if (cursorModel != null)
            {
                if (cartesianGraph != null && cartesianGraph.SelectedCursor == null)
                {
                    cartesianGraph.SelectedCursor = (HtmlCursorModel)cursorModel.Model;
                }
                AddCursor(cursorModel);
            }
            else if (plotModel != null)
            {
                if (cartesianGraph != null && cartesianGraph.SelectedPlot == null)
                {
                    cartesianGraph.SelectedPlot = (HtmlCartesianPlotModel)plotModel.Model;
                }
                AddPlot(plotModel);
            }
            else if (scaleModel != null)
            {
                // Color scales have no selected-item slot, so they are only added.
                AddColorScale(scaleModel);
            }
        }
        /// <summary>
        /// Removes nothing itself; it lets the matching part run its pre-removal hook before
        /// leaving the visual tree.
        /// </summary>
        internal static void RemoveComponentHtml(IUIViewModel componentViewModel)
        {
            var axisModel = componentViewModel as HtmlCartesianAxisViewModel;
            var cursorModel = componentViewModel as HtmlCursorViewModel;
            var plotModel = componentViewModel as HtmlCartesianPlotViewModel;
            var scaleModel = componentViewModel as HtmlColorScaleViewModel;

            if (axisModel != null)
            {
                axisModel.PreRemovedFromVisualTree();
            }
            else if (cursorModel != null)
            {
                cursorModel.PreRemovedFromVisualTree();
            }
            else if (plotModel != null)
            {
                plotModel.PreRemovedFromVisualTree();
            }
            else if (scaleModel != null)
            {
                scaleModel.PreRemovedFromVisualTree();
            }
        }

        private static void AddAxis(HtmlCartesianAxisViewModel axis)
        {
            // The view must exist before AddToHtml runs, and each Add helper keeps this order.
            axis.EnsureViewCreated();
            axis.AddToHtml();
        }

        private static void AddCursor(HtmlCursorViewModel cursor)
        {
            cursor.EnsureViewCreated();
            cursor.AddToHtml();
        }

        private static void AddPlot(HtmlCartesianPlotViewModel plot)
        {
            plot.EnsureViewCreated();
            plot.AddToHtml();
        }

        private static void AddColorScale(HtmlColorScaleViewModel scale)
        {
            scale.EnsureViewCreated();
            scale.AddToHtml();
        }
    }
}
