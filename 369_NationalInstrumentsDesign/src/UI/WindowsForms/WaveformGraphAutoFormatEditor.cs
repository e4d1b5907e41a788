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
	/// Provides autoformatting for WaveformGraph controls.
	/// </summary>
	internal class WaveformGraphAutoFormatEditor : AutoFormatEditor
	{
		/// <summary>
		/// Constructs an instance using the given Type to determine the type of AutoFormat
		/// and the given ISite as the context in which the collection resides.
		/// </summary>
		/// <param name="formatType">The Type of the AutoFormat being edited.</param>
		/// <param name="site">The Site in which the collection resides.</param>
		public WaveformGraphAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, XYGraphAutoFormat.Default)
		{
		}

		/// <inheritdoc/>
        protected override IControlBase CreateFormatPreviewControl()
		{
			// A preview graph needs one axis pair and one plot so the format has something to
			// style.
			WaveformGraph graph = new WaveformGraph();

			XAxis xAxis = new XAxis();
			YAxis yAxis = new YAxis();
			// The plot is bound to this axis pair; all three are added to the same graph.
			WaveformPlot plot = new WaveformPlot(xAxis, yAxis);
			
			graph.XAxes.Add(xAxis);
			graph.YAxes.Add(yAxis);
			graph.Plots.Add(plot);

			return graph;
		}
	}
}
