/*
 * Auto-format editor for waveform graphs that starts from XYGraphAutoFormat.Default. The preview
 * control is a WaveformGraph holding one X axis, one Y axis and one WaveformPlot drawn against
 * them.
 */
using System;
using System.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    // This is the WaveformGraph AutoFormatEditor class.
	internal class WaveformGraphAutoFormatEditor : AutoFormatEditor
    {
        public WaveformGraphAutoFormatEditor(Type formatType, ISite site)
            : base(formatType, site, XYGraphAutoFormat.Default)
        {
        }

        protected override IControlBase CreateFormatPreviewControl()
        {
			WaveformGraph formatPreviewControl = new WaveformGraph();
            
            XAxis xAxis = new XAxis();
            YAxis yAxis = new YAxis();
			WaveformPlot plot = new WaveformPlot(xAxis, yAxis);
            
            // The axes go into the graph before the plot that references them.
            formatPreviewControl.XAxes.Add(xAxis);
            formatPreviewControl.YAxes.Add(yAxis);
            formatPreviewControl.Plots.Add(plot);
            
            return formatPreviewControl;
        }
    }
}
