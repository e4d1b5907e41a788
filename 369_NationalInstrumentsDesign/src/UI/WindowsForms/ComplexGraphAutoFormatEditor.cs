/*
 * Supplies the autoformat editor for complex graphs, starting from ComplexGraphAutoFormat.Default.
 * Its preview is a new ComplexGraph with one x axis, one y axis and one plot tied to both, so
 * formats can be shown on a plot with axes.
 */
using System.ComponentModel;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;


namespace NationalInstruments.Design.UI.WindowsForms
{
	internal class ComplexGraphAutoFormatEditor : AutoFormatEditor
	{
		public ComplexGraphAutoFormatEditor(System.Type formatType, ISite site) : base (formatType, site, ComplexGraphAutoFormat.Default)
		{
		}

		#region AutoFormatEditor

		protected override IControlBase CreateFormatPreviewControl()
		{
			ComplexGraph formatPreview = new ComplexGraph();
			
			ComplexXAxis xAxis = new ComplexXAxis();
			ComplexYAxis yAxis = new ComplexYAxis();
			ComplexPlot plot   = new ComplexPlot(xAxis, yAxis);
			
			formatPreview.XAxes.Add(xAxis);
			formatPreview.YAxes.Add(yAxis);
			formatPreview.Plots.Add(plot);
			
			return formatPreview;
		}
		#endregion
		
	}
}
