using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Plot FillBase editor displaying visual preview for fill base.
    /// </summary>
    internal class XYPlotFillBaseEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Preview data: 11 sine samples, amplitude 10, drawn on a fixed Y range of -15 to 15 that
        /// leaves 5 units of margin above and below the peaks.
        /// </summary>
        private const double ScaleStart = -15.0;
        private const double ScaleEnd = 15.0;
        private const int NumberOfSamples = 11;
        private const double Amplitude = 10.0;
        private const double SamplingRate = 100.0;

        // The fill base editor makes use of two plots to illustrate its entire function. In proportion with
        // other editors, it is taller. The settings here ultimately contribute to an overall consistent size of
        // all the PlotEditors.
        protected override int ItemHeight
        {
            get { return 40; } // 40x48 is consistent with other plot editors.
        }
        protected override int PreviewWidth
        {
            get { return 48; } // 40x48 is consistent with other plot editors.
        }
        protected override int EditorWidth
        {
            get { return 115; } // 115 makes it aesthetically pleasing.
        }
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(XYPlotFillBase));
            }
        }

        /// <summary>
        ///  The background color of the editor is the same as the background color from the plot editors.
        /// </summary>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Uses the owning graph's plot area color so the previews look like the real graph.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        /// <summary>
        /// Based on the item in the property grid, decide whether to show "To Plot", "To X-Value" or "To Y-Value".
        /// </summary>
        /// <param name="graphics">Graphics object used for drawing.</param>
        /// <param name="bounds">Item bounds.</param>
        /// <param name="item">The item used to decide which preview to draw.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            switch ((XYPlotFillBase)item)
            {
                case XYPlotFillBase.Plot:
                    DrawToPlot(graphics, bounds);
                    break;
                case XYPlotFillBase.XValue:
                    DrawToXValue(graphics, bounds);
                    break;
                case XYPlotFillBase.YValue:
                    DrawToYValue(graphics, bounds);
                    break;
                // Values without a preview leave the item showing only its background.
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws two sine waves with the same frequency and a 135 degree phase difference, filled
        /// to each other, so the gap between them shows the Plot fill base.
        /// </summary>
        private void DrawToPlot(Graphics graphics, Rectangle bounds)
        {
            double frequency = 0.75;
            double phase = 180;
            double[] dataBase = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, frequency, SamplingRate, phase);
            phase = 45;
            double[] dataPlot = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, frequency, SamplingRate, phase);

            // A null instance, or one that is not an XYPlot, draws no preview, since its fill
            // colors and styles cannot be copied.
            XYPlot editorPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(XYPlot)) as XYPlot;
            if (editorPlot != null)
            {
                // The temporary axes and plots are disposed after each draw, so nothing is left
                // attached to the designed graph.
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot basePlot = new WaveformPlot(xAxis, yAxis))
                using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
                {
                    // Set the editor plot' properties.
                    SetEditorPlotProperties(editorPlot, basePlot, PlotFillMode.Fill, XYPlotFillBase.XValue); // The fill base has no effect since the fill mode doesn't use the fill base.
                    // The base plot must be set before plotting, so the fill is drawn to it.
                    plot.BasePlot = basePlot;
                    SetEditorPlotProperties(editorPlot, plot, PlotFillMode.Fill, XYPlotFillBase.Plot);

                    // Draw
                    yAxis.Mode = AxisMode.Fixed;
                    // Both plots share this Y axis, so a fixed range keeps them on one scale;
                    // autoscaling would fit each drawing to its own data.
                    yAxis.Range = new Range(ScaleStart, ScaleEnd);
                    basePlot.PlotY(dataBase);
                    plot.PlotY(dataPlot);
                    // The filled plot is drawn first and the base plot over it, so the base line
                    // is not hidden by the fill.
                    plot.Draw(new ComponentDrawArgs(graphics, bounds));
                    basePlot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        private void DrawToXValue(Graphics graphics, Rectangle bounds)
        {
            double frequency = 0.5;
            double phase = 0;
            double[] data = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, frequency, SamplingRate, phase);

            XYPlot editorPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(XYPlot)) as XYPlot;
            if (editorPlot != null)
            {
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
                {
                    // Set the editor plot' properties.
                    SetEditorPlotProperties(editorPlot, plot, PlotFillMode.Fill, XYPlotFillBase.XValue); // PlotFillMode must be ToBase, ToBaseZero cannot be used with an X based value.
                    // PlotX puts the samples on the X axis, so a fill toward an X value is visible
                    // in the preview.
                    plot.PlotX(data);
                    plot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        private void DrawToYValue(Graphics graphics, Rectangle bounds)
        {
            double frequency = 0.5;
            double phase = 0;
            double[] data = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, frequency, SamplingRate, phase);

            XYPlot editorPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(XYPlot)) as XYPlot;
            if (editorPlot != null)
            {
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
                {
                    // Set the editor plot' properties.
                    SetEditorPlotProperties(editorPlot, plot, PlotFillMode.Fill, XYPlotFillBase.YValue);
                    plot.PlotY(data);
                    plot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        /// <summary>
        /// Copies the fill and line appearance of the edited plot onto a preview plot, and sets the
        /// fill mode and fill base for the option being drawn.
        /// </summary>
        private static void SetEditorPlotProperties(XYPlot originalPlot, XYPlot editorPlot, PlotFillMode fillMode, XYPlotFillBase fillBase)
        {
            editorPlot.FillBase = fillBase;
            editorPlot.FillToBaseColor = originalPlot.FillToBaseColor;
            editorPlot.FillToBaseStyle = originalPlot.FillToBaseStyle;
            editorPlot.LineToBaseColor = originalPlot.LineToBaseColor;
            // The point style must be none to prevent holes in the preview.
            editorPlot.PointStyle = DefaultPointStyle;
            editorPlot.FillMode = fillMode;
            PlotElement originalPlotElement = originalPlot.Element as PlotElement;
            PlotElement editorPlotElement = editorPlot.Element as PlotElement;
            if (originalPlotElement != null && editorPlotElement != null)
            {
                // save line color state
                editorPlotElement._lineColor = originalPlotElement._lineColor;
                editorPlotElement._lineColorAutoGenerated = originalPlotElement._lineColorAutoGenerated;
                editorPlotElement._lineColorPrecedence = originalPlotElement._lineColorPrecedence;
            }
        }

        private static readonly PointStyle DefaultPointStyle = PointStyle.None;
    }
}
