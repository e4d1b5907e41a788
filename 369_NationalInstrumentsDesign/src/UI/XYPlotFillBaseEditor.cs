using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Common;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A PreviewDropDownEditor based editor that allows the selection of all the applicable
	/// XYPlotFillBase enumeration values. 
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Per StyleCop attribute spec")]
	internal class XYPlotFillBaseEditor : PreviewDropDownEditor
	{
		#region PreviewDropDownEditor Overrides

		/// <summary>
		/// Controls the amount of space required for each entry in the dropdown.
		/// </summary>
		protected override int ItemHeight
		{
			get	{ return 40; }
		}

		/// <summary>
		/// Specified the size of the area used to display the sample preview.
		/// </summary>
		protected override int PreviewWidth
		{
			get { return 48; }
		}

		/// <summary>
		/// Specifies the size of the drop-down portion of the editor.
		/// </summary>
		protected override int EditorWidth
		{
			get { return 115; }
		}


        /// <summary>
        /// Gets the TypeConverter from the TypeDescriptor.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(XYPlotFillBase));
            }
        }
		/// <summary>
		/// Draws the area that will eventually contain the drop-down items.
		/// This method really exists for the derived classes to change the background.
		/// </summary>
		/// <param name="graphics">The object to draw into.</param>
		/// <param name="bounds">The rectangle in which to draw the background.</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics,
                bounds,
                GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
		}
		
		/// <summary>
		/// Draws a value in the drop down list.
		/// </summary>
		/// <param name="graphics">The Graphics object to draw into.</param>
		/// <param name="bounds">The rectangle in which to draw the value.</param>
		/// <param name="item">The item to draw in the rectangle.  This is really the
		/// situation where we want to draw a string in it's normal form, but in
		/// reality it's an enum.</param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			// A direct cast is used, so a non-enum item throws; values that match no case draw
			// nothing but the background.
			XYPlotFillBase fillBase = (XYPlotFillBase) item;

            switch (fillBase)
            {
                case XYPlotFillBase.Plot:
                {
                    DrawToPlot(graphics, bounds);
                    break;
                }
                case XYPlotFillBase.XValue:
                {
                    DrawToXValue(graphics, bounds);
                    break;
                }
                case XYPlotFillBase.YValue:
                {
                    DrawToYValue(graphics, bounds);
                    break;
                }
            }
        }

        #endregion

        private void DrawToPlot(Graphics graphics, Rectangle bounds)
        {
            double period = 0.75;
            double phase = 180;

            // Both curves share amplitude, period and sample rate and differ only in phase (180
            // against 45), so one curve crosses the other and the fill between them can be seen.
            double[] sineData = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, period, SamplingRate, phase);
            phase = 45;
            double[] cosineData = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, period, SamplingRate, phase);

            // If the edited object is not inside an XYPlot, nothing is drawn, since the preview
            // colors are copied from that plot.
            XYPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(XYPlot)) as XYPlot;

            if (plot != null)
            {
                using (XAxis xAxis = new XAxis())
                {
                    using (YAxis yAxis = new YAxis())
                    {
                        using (WaveformPlot sineWavePlot = new WaveformPlot(xAxis, yAxis))
                        {
                            using (WaveformPlot cosineWavePlot = new WaveformPlot(xAxis, yAxis))
                            {
                                SetEditorPlotProperties(plot, sineWavePlot, PlotFillMode.Fill, XYPlotFillBase.XValue);
                                // The cosine plot fills down to the sine plot, which is how the
                                // Plot fill base is shown.
                                cosineWavePlot.BasePlot = sineWavePlot;
                                SetEditorPlotProperties(plot, cosineWavePlot, PlotFillMode.Fill, XYPlotFillBase.Plot);
                                // A fixed range of -15 to 15 holds the amplitude 10 curves with
                                // margin, and both plots keep the same scale.
                                yAxis.Mode = AxisMode.Fixed;
                                yAxis.Range = new Range(ScaleStart, ScaleEnd);

                                sineWavePlot.PlotY(sineData);
                                cosineWavePlot.PlotY(cosineData);

                                // The filled cosine plot is drawn first so the sine line is
                                // painted over its fill rather than hidden by it.
                                cosineWavePlot.Draw(new ComponentDrawArgs(graphics, bounds));
                                sineWavePlot.Draw(new ComponentDrawArgs(graphics, bounds));
                            }
                        }
                    }
                }
            }
        }

        private void DrawToXValue(Graphics graphics, Rectangle bounds)
        {
            double period = 0.5;
            double phase = 0;

            double[] sineData = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, period, SamplingRate, phase);

            XYPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(XYPlot)) as XYPlot;

            if (plot != null)
            {
                using (XAxis xAxis = new XAxis())
                {
                    using (YAxis yAxis = new YAxis())
                    {
                        using (WaveformPlot sineWavePlot = new WaveformPlot(xAxis, yAxis))
                        {
                            SetEditorPlotProperties(plot, sineWavePlot, PlotFillMode.Fill, XYPlotFillBase.XValue);

                            // The data goes to X here, so the curve runs vertically and fills
                            // toward the X base, unlike the YValue preview.
                            sineWavePlot.PlotX(sineData);

                            sineWavePlot.Draw(new ComponentDrawArgs(graphics, bounds));
                        }
                    }
                }
            }
        }

        private void DrawToYValue(Graphics graphics, Rectangle bounds)
        {
            double period = 0.5;
            double phase = 0;

            double[] sineData = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, period, SamplingRate, phase);

            XYPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(XYPlot)) as XYPlot;

            if (plot != null)
            {
                using (XAxis xAxis = new XAxis())
                {
                    using (YAxis yAxis = new YAxis())
                    {
                        using (WaveformPlot sineWavePlot = new WaveformPlot(xAxis, yAxis))
                        {
                            SetEditorPlotProperties(plot, sineWavePlot, PlotFillMode.Fill, XYPlotFillBase.YValue);

                            sineWavePlot.PlotY(sineData);

                            sineWavePlot.Draw(new ComponentDrawArgs(graphics, bounds));
                        }
                    }
                }
            }
        }

        private void SetEditorPlotProperties(XYPlot originalPlot, XYPlot editorPlot, 
            PlotFillMode fillMode,
            XYPlotFillBase fillBase)
        {
            // Only fill and line colors and styles come from the real plot; the fill base, mode
            // and the empty point style are set for the preview so each entry looks different.
            editorPlot.FillBase = fillBase;
            editorPlot.FillToBaseColor = originalPlot.FillToBaseColor;
            editorPlot.FillToBaseStyle = originalPlot.FillToBaseStyle;
            editorPlot.LineToBaseColor = originalPlot.LineToBaseColor;
            editorPlot.PointStyle = DefaultPointStyle;
            editorPlot.LineColor = originalPlot.LineColor;
            editorPlot.FillMode = fillMode;
        }

        private const double ScaleStart = -15;
        private const double ScaleEnd = 15;
        private const int NumberOfSamples = 11;
        private const double Amplitude = 10;
        /// <summary>
        /// With 11 samples at 100 points per second, each curve covers 0.1 seconds.
        /// </summary>
        private const double SamplingRate = 100; //Points per second.
        private static readonly PointStyle DefaultPointStyle = PointStyle.None;
    }
}
