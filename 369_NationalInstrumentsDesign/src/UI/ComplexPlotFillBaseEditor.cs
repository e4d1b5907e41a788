using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for ComplexPlotFillBaseEditor.
	/// </summary>
	internal class ComplexPlotFillBaseEditor : PreviewDropDownEditor
	{
        /// <summary>
        /// The preview y-axis spans -15 to 15 so a sine of amplitude 10 stays inside it with margin
        /// on both sides.
        /// </summary>
        private const double ScaleStart = -15.0;
        private const double ScaleEnd = 15.0;
        /// <summary>
        /// Eleven samples at 100 samples per second cover indices 0 through 10, which is why the x
        /// axis range 0 to Amplitude fits the data exactly.
        /// </summary>
        private const int NumberOfSamples = 11;
        private const double Amplitude = 10.0;
        private const double SamplingRate = 100.0;
        private static readonly PointStyle DefaultPointStyle = PointStyle.None;

		#region Private methods

		/// <summary>
		/// Specifies the item height to use when rendering items.  This only applies when the property editor is DropDown.
		/// </summary>
		protected override int ItemHeight
		{
			get { return 40; }
		}

		/// <summary>
		/// Determines the width used for rendering the item.
		/// </summary>
		protected override int PreviewWidth
		{
			get { return 48; }
		}

		/// <summary>
		/// Determines the width of the drop down editor.  This only applies when the property editor is DropDown.
		/// </summary>
		protected override int EditorWidth
		{
			get { return 115; }
		}

		/// <summary>
		/// Provides access to the type converter associated with the property via constructor chaining.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(ComplexPlotFillBase)); }
		}

		/// <summary>
		/// Draws the graph viewer background.
		/// </summary>
		/// <param name="graphics">Graphics used for drawing</param>
		/// <param name="bounds">Editor bounds</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
		}

		/// <summary>
		/// Draws the item in the bounds.  This same method is called to render the item in the drop down and in the color box (DropDownList style).
		/// </summary>
		/// <param name="graphics">Graphics used for drawing</param>
		/// <param name="bounds">Editor bounds</param>
		/// <param name="item">Color value to draw</param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
            // The cast assumes the drop-down only offers ComplexPlotFillBase values; any other
            // item type throws here.
            ComplexPlotFillBase fillBase = (ComplexPlotFillBase) item;

            // Values outside the three handled cases draw nothing and leave only the background.
            switch (fillBase)
            {
                case ComplexPlotFillBase.Plot:
                    DrawToPlot(graphics, bounds);
                    break;
                case ComplexPlotFillBase.XValue:
                    DrawToXValue( graphics, bounds);
                    break;
                case ComplexPlotFillBase.YValue:
                    DrawToYValue(graphics, bounds);
                    break;
            }
		}

        private void DrawToPlot(Graphics graphics, Rectangle bounds)
        {
            double frequency1 = 0.75;
            double phase = 180.0;
            double[] xData1;
            double[] yData1;
            // Both curves share a frequency and differ only in phase, 180 against 45 degrees, so
            // the fill between them is visible across the whole preview.
            GenerateSampleData(frequency1, phase, out xData1, out yData1);

            double frequency2 = 0.75;
            phase = 45.0;
            double[] xData2;
            double[] yData2;
            GenerateSampleData(frequency2, phase, out xData2, out yData2);

            //Draw editor previews
            ComplexPlot originalCartesianPlot =
                DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;

            // Without a ComplexPlot behind the edited instance there are no colors to copy, so the
            // preview stays empty.
            if (originalCartesianPlot != null)
            {
                // Both preview plots share one pair of axes so the base curve and the filled curve
                // are scaled identically.
                using (ComplexXAxis editorXAxis = new ComplexXAxis())
                using (ComplexYAxis editorYAxis = new ComplexYAxis())
                using (ComplexPlot baseEditorPlot = new ComplexPlot(editorXAxis, editorYAxis))
                using (ComplexPlot filledEditorPlot = new ComplexPlot(editorXAxis, editorYAxis))
                {
                    SetEditorPlotProperties(originalCartesianPlot, baseEditorPlot, PlotFillMode.None,
                    ComplexPlotFillBase.XValue);

                    // BasePlot must be assigned before the fill mode is applied so that
                    // OwnPlot fill has a plot to fill to.
                    filledEditorPlot.BasePlot = baseEditorPlot;
                    SetEditorPlotProperties(originalCartesianPlot, filledEditorPlot, PlotFillMode.Fill,
                    ComplexPlotFillBase.Plot);

                    //Set properties
                    editorXAxis.Range = new Range(0, Amplitude);
                    // Fixed mode keeps the y range at -15 to 15 instead of letting autoscale
                    // reshape the curves between drops.
                    editorYAxis.Mode = AxisMode.Fixed;
                    editorYAxis.Range = new Range(ScaleStart, ScaleEnd);

                    baseEditorPlot.PlotComplex(ComplexDouble.ComposeArray(xData2, yData2));
                    filledEditorPlot.PlotComplex(ComplexDouble.ComposeArray(xData1, yData1));
                    // The filled plot is drawn first so the base plot's line is painted on top of
                    // the fill.
                    filledEditorPlot.Draw(new ComponentDrawArgs(graphics, bounds));
                    baseEditorPlot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        private void DrawToXValue(Graphics graphics, Rectangle bounds)
        {
            double frequency = 0.5;
            double phase = 0.0;
            double[] xData;
            double[] yData;
            GenerateSampleData(frequency, phase, out xData, out yData);

            //Draw editor previews
            ComplexPlot originalCartesianPlot =
                DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;

            if (originalCartesianPlot != null)
            {
                using (ComplexXAxis editorXAxis = new ComplexXAxis())
                using (ComplexYAxis editorYAxis = new ComplexYAxis())
                using (ComplexPlot filledEditorPlot = new ComplexPlot(editorXAxis, editorYAxis))
                {
                    SetEditorPlotProperties(originalCartesianPlot, filledEditorPlot, PlotFillMode.Fill,
                    ComplexPlotFillBase.XValue);

                    //Set properties
                    editorYAxis.Range = new Range(0, Amplitude);
                    editorXAxis.Range = new Range(0, Amplitude);

                    // Real and imaginary parts are swapped here, so the sine runs along the y
                    // direction and the fill to x shows as a band against the vertical axis.
                    filledEditorPlot.PlotComplex(ComplexDouble.ComposeArray(yData, xData));
                    filledEditorPlot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        private void DrawToYValue(Graphics graphics, Rectangle bounds)
        {
            double frequency = 0.5;
            double phase = 0.0;
            double[] xData;
            double[] yData;
            GenerateSampleData(frequency, phase, out xData, out yData);

            //Draw editor previews
            ComplexPlot originalCartesianPlot =
                DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;
            if (originalCartesianPlot != null)
            {
                using (ComplexXAxis editorXAxis = new ComplexXAxis())
                using (ComplexYAxis editorYAxis = new ComplexYAxis())
                using (ComplexPlot filledEditorPlot = new ComplexPlot(editorXAxis, editorYAxis))
                {
                    SetEditorPlotProperties(originalCartesianPlot, filledEditorPlot, PlotFillMode.Fill,
                    ComplexPlotFillBase.YValue);

                    //Set properties
                    editorYAxis.Range = new Range(0, Amplitude);
                    editorXAxis.Range = new Range(0, Amplitude);

                    filledEditorPlot.PlotComplex(ComplexDouble.ComposeArray(xData, yData));
                    filledEditorPlot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        /// <summary>
        /// Update the fieds in the editor plots to copy the values from the original.
        /// </summary>
        private void SetEditorPlotProperties(ComplexPlot originalPlot, ComplexPlot editorPlot, PlotFillMode fillMode,
            ComplexPlotFillBase fillBase)
        {
            // Only fill and line appearance come from the edited plot; point markers are forced
            // off so the small preview stays readable.
            editorPlot.FillBase = fillBase;
            editorPlot.FillToBaseColor = originalPlot.FillToBaseColor;
            editorPlot.FillToBaseStyle = originalPlot.FillToBaseStyle;
            editorPlot.LineToBaseColor = originalPlot.LineToBaseColor;
            
            editorPlot.PointStyle = DefaultPointStyle;
            editorPlot.LineColor = originalPlot.LineColor;

            editorPlot.FillMode = fillMode;
        }


		
        private void GenerateSampleData(
            double frequency,
            double phase,
			out double [] xData,
            out double [] yData)
        {
            // yData holds NumberOfSamples sine values; xData below is the plain index 0..10 used
            // as the horizontal coordinate.
            yData = SampleDataGenerator.GenerateSineWaveSampleData(
                NumberOfSamples,
                Amplitude,
                frequency,
                SamplingRate,
                phase);

            //Generate sample data.
			xData = new double[NumberOfSamples];
			for (int index = 0; index < NumberOfSamples; index++)
            {
                xData[index] = ((double)index);
            }
        }

		#endregion
	}

}
