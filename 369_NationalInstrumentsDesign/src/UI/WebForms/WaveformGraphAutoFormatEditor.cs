using System;
using System.ComponentModel;

using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Provides the editor for WaveformGraphAutoFormat.
	/// </summary>
	internal class WaveformGraphAutoFormatEditor : AutoFormatEditor
	{
		/// <summary>
		/// Constructs a new editor for the specified format type on the specified site.
		/// </summary>
		/// <param name="formatType"></param>
		/// <param name="site"></param>
		public WaveformGraphAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, XYGraphAutoFormat.Default)
		{
		}

		/// <summary>
		/// Creates a Graph ()to use to generate appearance previews.
		/// </summary>
		protected override IControlBase CreateFormatPreviewControl()
		{
		    // The axes must be added to the graph along with the plot that uses them, otherwise
		    // the preview plot has no axes in the graph to draw against.
		    WaveformGraph graph = new WaveformGraph();
		    XAxis xAxis = new XAxis();
		    YAxis yAxis = new YAxis();
            WaveformPlot plot = new WaveformPlot(xAxis, yAxis);

            graph.XAxes.Add(xAxis);
            graph.YAxes.Add(yAxis);
            graph.Plots.Add(plot);

			return graph;
		}
	}
}
