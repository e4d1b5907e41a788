/*
 * Auto-format editor for the complex graph that starts from ComplexGraphAutoFormat.Default and
 * shows each format on a newly built preview graph.
 */
using System;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	// The AutoFormatEditor class that's used by the complex graph.
	internal class ComplexGraphAutoFormatEditor : AutoFormatEditor
	{
		public ComplexGraphAutoFormatEditor(Type formatType, System.ComponentModel.ISite site) : base(formatType, site, ComplexGraphAutoFormat.Default)
		{
		}

		protected override IControlBase CreateFormatPreviewControl()
		{
            ComplexGraph graph = new ComplexGraph();
            ComplexXAxis xAxis = new ComplexXAxis();
            ComplexYAxis yAxis = new ComplexYAxis();
			// The plot is bound to the new axes, so the preview graph ends up with one axis pair
			// and one plot.
			ComplexPlot plot = new ComplexPlot(xAxis, yAxis);
            graph.XAxes.Add(xAxis);
            graph.YAxes.Add(yAxis);
			graph.Plots.Add(plot);
			return graph;
        }
	}	
}
