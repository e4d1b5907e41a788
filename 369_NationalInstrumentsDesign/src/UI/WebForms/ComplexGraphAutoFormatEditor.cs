#region Using Directives

using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

#endregion

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Provides autoformatting for ComplexGraph controls.
	/// </summary>
	internal class ComplexGraphAutoFormatEditor : AutoFormatEditor
	{
		/// <summary>
		/// Constructs an instance using the given Type to determine the type of AutoFormat
		/// and the given ISite as the context in which the collection resides.
		/// </summary>
		/// <param name="formatType">The Type of the AutoFormat being edited.</param>
		/// <param name="site">The Site in which the collection resides.</param>
		public ComplexGraphAutoFormatEditor(Type formatType, ISite site)
			: base(formatType, site, ComplexGraphAutoFormat.Default)
		{
		}
		
		/// <inheritdoc/>
        protected override IControlBase CreateFormatPreviewControl()
		{
			// A minimal complex graph, one complex axis pair and one plot, used only for the
			// format preview.
			ComplexGraph graph = new ComplexGraph();

			ComplexXAxis	xAxis = new ComplexXAxis();
			ComplexYAxis	yAxis = new ComplexYAxis();
			// The plot is bound to these axes, so the axes added to the graph must be the same
			// instances.
			ComplexPlot plot = new ComplexPlot(xAxis, yAxis);
			
			graph.XAxes.Add(xAxis);
			graph.YAxes.Add(yAxis);
			graph.Plots.Add(plot);

			return graph;
		}
	}
}
