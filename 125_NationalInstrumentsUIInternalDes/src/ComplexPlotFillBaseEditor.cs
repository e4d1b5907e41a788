using System.Drawing;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Editor for the <see cref="ComplexPlotFillBase"/> enumeration.
	/// </summary>
	internal class ComplexPlotFillBaseEditor : PreviewDropDownEditor
	{
		/// <summary>
		/// The preview Y axis in fill-to-plot mode spans -15 to 15. Sine data at amplitude 10 stays
		/// inside it.
		/// </summary>
		private const double ScaleStart = -15.0;
		private const double ScaleEnd = 15.0;
		/// <summary>
		/// Every preview plot has 11 points, so X runs over the integers 0 to 10.
		/// </summary>
		private const int NumberOfSamples = 11;
		private const double Amplitude = 10.0;
		private const double SamplingRate = 100.0;

        private static readonly PointStyle DefaultPointStyle = PointStyle.None;

		/// <summary>
		/// The height of each item.
		/// </summary>
		protected override int ItemHeight
		{
			get	{ return 40; }
		}

		/// <summary>
		/// The width of the preview window.
		/// </summary>
		protected override int PreviewWidth
		{
			get { return 48; }
		}

		/// <summary>
		/// The width of the control when displayed in the properties window.
		/// </summary>
		protected override int EditorWidth
		{
			get { return 115; }
		}

	
		/// <summary>
		/// The type converter for this type.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(ComplexPlotFillBase)); }
		}

        /// <summary>
        /// Draws the background of the preview.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> object to draw with.</param>
        /// <param name="bounds">The bounds of the preview region.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

		/// <summary>
		/// Draws the selected item in the preview window.
		/// </summary>
		/// <param name="graphics">The <see cref="Graphics"/> object to draw into.</param>
		/// <param name="bounds">The bounds of the preview window.</param>
		/// <param name="item">The selected item to draw.</param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			ComplexPlotFillBase fillBase = (ComplexPlotFillBase) item;
			switch(fillBase)
			{
				case ComplexPlotFillBase.Plot:
					DrawToPlot(graphics, bounds);
					break;
				case ComplexPlotFillBase.XValue:
					DrawToXValue(graphics, bounds);
					break;
				case ComplexPlotFillBase.YValue:
					DrawToYValue(graphics, bounds);
					break;
			}
		}

		private void DrawToPlot(Graphics graphics, Rectangle bounds)
		{
			// GenerateSampleData takes (frequency, phase) in that order, so this "range" value is
			// passed as the frequency and "frequency" as the phase.
			const double range = .75;
			double frequency = 180.0;
			// Generate data for the upper plot
			// Fill to plot should use two plots
			double[] yDataBase, yDataSecond;
			GenerateSampleData(range, frequency, out yDataBase, out yDataSecond);

			frequency = 45.0;
			// Generate data for the lower plot with a different frequency
			double[] data1, data2;
			// The lower plot uses the same arguments except for the second one, 45 instead of 180,
			// so the two curves differ and the fill between them shows.
			GenerateSampleData(range, frequency, out data1, out data2);

			ComplexPlot displayPlot = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;
			if (displayPlot != null)
			{
				using (ComplexXAxis xAxis = new ComplexXAxis())
				using (ComplexYAxis yAxis = new ComplexYAxis())
				using (ComplexPlot lowerPlot = new ComplexPlot(xAxis, yAxis))
				using (ComplexPlot upperPlot = new ComplexPlot(xAxis, yAxis))
				{
					// The lower plot fills to the X value while the upper plot fills to the lower
					// plot. BasePlot is linked before the upper plot's style is set.
					SetEditorPlotProperties(displayPlot, lowerPlot, PlotFillMode.Fill, ComplexPlotFillBase.XValue);
					upperPlot.BasePlot = lowerPlot;
					SetEditorPlotProperties(displayPlot, upperPlot, PlotFillMode.Fill, ComplexPlotFillBase.Plot);
				
					// With X set to 0 to 10, all 11 sample indices fit across the preview.
					xAxis.Range = new Range(0.0, Amplitude);
					yAxis.Mode = AxisMode.Fixed;
					yAxis.Range = new Range(ScaleStart, ScaleEnd);
					
					lowerPlot.PlotComplex(ComplexDouble.ComposeArray(data1, data2));
					upperPlot.PlotComplex(ComplexDouble.ComposeArray(yDataBase, yDataSecond));

					// The upper plot is drawn first, so the lower plot's fill is painted over it.
					upperPlot.Draw(new ComponentDrawArgs(graphics, bounds));
					lowerPlot.Draw(new ComponentDrawArgs(graphics, bounds));
				}
			}
		}

		private void DrawToXValue(Graphics graphics, Rectangle bounds)
		{
			const double range = .5;
			// A zero second argument means the preview has no phase offset; only the first
			// argument changes the curve.
			const double frequency = 0.0;
			double[] data1, data2;
			GenerateSampleData(range, frequency, out data1, out data2);

			ComplexPlot displayPlot = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;
			if (displayPlot != null)
			{
				using (ComplexXAxis xAxis = new ComplexXAxis())
				using (ComplexYAxis yAxis = new ComplexYAxis())
				using (ComplexPlot plot = new ComplexPlot(xAxis, yAxis))
				{
					SetEditorPlotProperties(displayPlot, plot, PlotFillMode.Fill, ComplexPlotFillBase.XValue);

					yAxis.Range = new Range(0.0, Amplitude);
					xAxis.Range = new Range(0.0, Amplitude);
					// The arrays are passed in swapped order compared with DrawToYValue, so the
					// sine runs along the other axis and the fill-to-X-value preview shows it.
					plot.PlotComplex(ComplexDouble.ComposeArray(data2, data1));

					plot.Draw(new ComponentDrawArgs(graphics, bounds));
				}
			}
		}

		private void DrawToYValue(Graphics graphics, Rectangle bounds)
		{
			const double range = .5;
			const double frequency = 0.0;
			double[] data1, data2;
			GenerateSampleData(range, frequency, out data1, out data2);

			ComplexPlot displayPlot = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) as ComplexPlot;
			if (displayPlot != null)
			{
				using (ComplexXAxis xAxis = new ComplexXAxis())
				using (ComplexYAxis yAxis = new ComplexYAxis())
				using (ComplexPlot plot = new ComplexPlot(xAxis, yAxis))
				{
					SetEditorPlotProperties(displayPlot, plot, PlotFillMode.Fill, ComplexPlotFillBase.YValue);

					yAxis.Range = new Range(0.0, Amplitude);
					xAxis.Range = new Range(0.0, Amplitude);
					plot.PlotComplex(ComplexDouble.ComposeArray(data1, data2));

					plot.Draw(new ComponentDrawArgs(graphics, bounds));
				}
			}
		}

		// Sets the specified base plot properties on the editor plot
		private static void SetEditorPlotProperties(ComplexPlot originalPlot, ComplexPlot editorPlot,
            PlotFillMode fillMode, ComplexPlotFillBase fillBase)
		{
            // Only the fill-to-base and line appearance is copied from the plot being edited.
            // Points are hidden so that the fill stands out.
            editorPlot.FillBase = fillBase;
			editorPlot.FillToBaseColor = originalPlot.FillToBaseColor;
			editorPlot.FillToBaseStyle = originalPlot.FillToBaseStyle;
			editorPlot.LineToBaseColor = originalPlot.LineToBaseColor;
			editorPlot.PointStyle = DefaultPointStyle;
            editorPlot.FillMode = fillMode;
			PlotElement originalElement = originalPlot.Element as PlotElement;
			PlotElement editorElement = editorPlot.Element as PlotElement;

			if (originalElement != null && editorElement != null)
			{
				editorElement._lineColor = originalElement._lineColor;
				editorElement._lineColorAutoGenerated = originalElement._lineColorAutoGenerated;
				editorElement._lineColorPrecedence = originalElement._lineColorPrecedence;
			}
		}

        /// <summary>
        /// The X data is just the sample index 0 to NumberOfSamples-1. The Y data is a sine with
        /// amplitude 10 sampled at 100.
        /// </summary>
        private static void GenerateSampleData(double frequency, double phase, out double[] xData, out double[] yData)
        {
            yData = SampleDataGenerator.GenerateSineWaveSampleData(NumberOfSamples, Amplitude, frequency, SamplingRate, phase);
            xData = new double[NumberOfSamples];
            for (int i = 0; i < NumberOfSamples; i++)
            {
                xData[i] = i;
            }
        }
    }
}
