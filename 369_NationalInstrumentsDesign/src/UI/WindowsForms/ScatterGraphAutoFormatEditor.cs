#region Using Directives

using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

#endregion

namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Provides autoformatting for ScatterGraph controls.
	/// </summary>
	internal class ScatterGraphAutoFormatEditor : AutoFormatEditor
	{
		/// <summary>
		/// Constructs an instance using the given Type to determine the type of AutoFormat
		/// and the given ISite as the context in which the collection resides.
		/// </summary>
		/// <param name="formatType">The Type of the AutoFormat being edited.</param>
		/// <param name="site">The Site in which the collection resides.</param>
		public ScatterGraphAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, XYGraphAutoFormat.Default)
		{
		}

		/// <inheritdoc/>
        protected override IControlBase CreateFormatPreviewControl()
		{
			// A minimal scatter graph, one axis pair and one plot, used only as the format
			// preview.
			ScatterGraph graph = new ScatterGraph();

			XAxis	 xAxis = new XAxis();
			YAxis	 yAxis = new YAxis();
			// The plot must use the same axes that are added to the graph.
			ScatterPlot plot = new ScatterPlot(xAxis, yAxis);
			
			graph.XAxes.Add(xAxis);
			graph.YAxes.Add(yAxis);
			graph.Plots.Add(plot);

			return graph;
		}
	}
}
