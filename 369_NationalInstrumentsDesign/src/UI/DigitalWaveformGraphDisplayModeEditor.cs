using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;


namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for DigitalWaveformGraphDisplayModeEditor.
	/// </summary>
	internal class DigitalWaveformGraphDisplayModeEditor : PreviewDropDownEditor
	{
		#region Private constants
		private const int Padding = 2;
		#endregion

		#region Protected properties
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
			get { return 100; }
		}

		/// <summary>
		/// Determines the width of the drop down editor.  This only applies when the property editor is DropDown.
		/// </summary>
		protected override int EditorWidth
		{
			get { return 216; }
		}

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(DigitalWaveformGraphDisplayMode)); }
        }
		#endregion

		#region Protected methods
		/// <summary>
		/// Draws the graph viewer background.
		/// </summary>
		/// <param name="graphics">Graphics used for drawing</param>
		/// <param name="bounds">Editor bounds</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// Color.Empty is passed when no digital graph is found, leaving the choice of fallback
			// to the drawing utility.
			Color backColor = Color.Empty;
			IDigitalWaveformGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;

			if(graph != null)
			{
				backColor = graph.BackColor;
			}
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
		}

		/// <summary>
		/// Draws the item in the bounds.  This same method is called to render the item in the drop down and in the color box (DropDownList style).
		/// </summary>
		/// <param name="graphics">Graphics used for drawing</param>
		/// <param name="bounds">Editor bounds</param>
		/// <param name="item">Color value to draw</param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			DigitalWaveformGraphDisplayMode displayMode = (DigitalWaveformGraphDisplayMode)item;

			Color plotAreaColor = Color.Empty;
			IDigitalWaveformGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;

			if(graph != null)
			{
                plotAreaColor = graph.PlotAreaColor;
			}

			Rectangle drawingBounds = Rectangle.Inflate(bounds, -Padding, -Padding);

			GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, drawingBounds, plotAreaColor);

			// Create a waveform and plot it on the graph
            DigitalWaveform waveform = new DigitalWaveform(3, 1);
            waveform.Signals[0].States[0] = DigitalState.ForceUp;
            waveform.Signals[0].States[1] = DigitalState.ForceDown;
            waveform.Signals[0].States[2] = DigitalState.ForceUp;

			using (DigitalWaveformGraph previewGraph = new DigitalWaveformGraph())
			{
				// Set the axis mode
				previewGraph.XAxis.Mode = DigitalAxisMode.SignalIndex;

				DigitalSignalPlot plot;
				DigitalWaveformPlot waveformPlot;

				if(graph != null)
				{
					// Cloning the templates shows the graph's own plot appearance without altering
					// the templates.
					plot = graph.SignalPlotTemplate.Clone() as DigitalSignalPlot; 
					waveformPlot = graph.WaveformPlotTemplate.Clone() as DigitalWaveformPlot;
				}
				else
				{
					plot = new DigitalSignalPlot();
					waveformPlot = new DigitalWaveformPlot();
				}

				// The waveform plot is reduced to exactly one signal plot to match the
				// single-signal waveform.
				waveformPlot.SignalPlots.Clear();
				waveformPlot.SignalPlots.Add(plot);

				previewGraph.Plots.Add(waveformPlot);

				previewGraph.PlotWaveform(waveform);

				Rectangle previewBounds = Rectangle.Inflate(drawingBounds, 0, -2);

				switch(displayMode)
				{
					case DigitalWaveformGraphDisplayMode.Unified :
					
						// Inflating small bounds can make negative sizes; these are clamped to 1
						// before drawing.
						previewBounds.Width = (previewBounds.Width < 0) ? 1 : previewBounds.Width;
						previewBounds.Height = (previewBounds.Height < 0) ? 1 : previewBounds.Height;

						plot.Draw(new ComponentDrawArgs(graphics, previewBounds));

						break;
				
					case DigitalWaveformGraphDisplayMode.Separate :

						// Separate mode splits the height in two with a four-pixel gap; a 32-pixel
						// area gives a 14-pixel top and a 16-pixel bottom starting at y + 18.
						Rectangle waveformPlotBounds = new Rectangle(previewBounds.X,
							previewBounds.Y, previewBounds.Width, previewBounds.Height / 2 - 2);
						Rectangle signalPlotBounds = new Rectangle(previewBounds.X, waveformPlotBounds.Bottom + 2 + 2,
							previewBounds.Width, previewBounds.Height / 2);

						waveformPlotBounds.Width = (waveformPlotBounds.Width < 0) ? 1 : waveformPlotBounds.Width;
						waveformPlotBounds.Height = (waveformPlotBounds.Height < 0) ? 1 : waveformPlotBounds.Height;

						waveformPlot.Draw(new ComponentDrawArgs(graphics, waveformPlotBounds));

						signalPlotBounds.Width = (signalPlotBounds.Width < 0) ? 1 : signalPlotBounds.Width;
						signalPlotBounds.Height = (signalPlotBounds.Height < 0) ? 1 : signalPlotBounds.Height;

						plot.Draw(new ComponentDrawArgs(graphics, signalPlotBounds));

						break;
				}
			}
		}
		#endregion
	}
}
