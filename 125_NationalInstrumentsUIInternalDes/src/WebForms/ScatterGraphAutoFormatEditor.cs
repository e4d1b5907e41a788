/*
 * Supplies the auto-format editor for scatter graphs, starting from XYGraphAutoFormat.Default and
 * building a preview graph with one X axis, one Y axis and one scatter plot bound to both.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

using NationalInstruments.UI.WebForms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class ScatterGraphAutoFormatEditor : AutoFormatEditor
    {
        public ScatterGraphAutoFormatEditor(Type formatType, ISite site)
            : base(formatType, site, XYGraphAutoFormat.Default)
        {
        }

        protected override IControlBase CreateFormatPreviewControl()
        {
            ScatterGraph control = new ScatterGraph();

            XAxis xAxis = new XAxis();
            YAxis yAxis = new YAxis();
            // The plot is built with these axes, and the same axes are then added to the graph, so
            // the preview plot points at axes the graph holds.
            ScatterPlot plot = new ScatterPlot(xAxis, yAxis);

            ((XYGraph)control).XAxes.Add(xAxis);
            ((XYGraph)control).YAxes.Add(yAxis);
            control.Plots.Add(plot);

            return control;
        }
    }
}
