using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// This is the class that defines the drop down editor for digital waveform sample formats.  
	/// It is used for the LabelFormat property.
	/// </summary>
	class DigitalLabelFormatEditor : PreviewDropDownEditor
	{
		/// <summary>
		/// The label background is a text system colour and the text is yellow, so the sample shows
		/// as light text on a dark box over the plot-area background.
		/// </summary>
		private static readonly Font DefaultLabelFont = System.Windows.Forms.Control.DefaultFont;
		private static readonly Color DefaultLabelBackColor = SystemColors.ControlText;
		private static readonly Color DefaultLabelForeColor = Color.Yellow;

		/// <summary>
		/// Gets the height of an item in the drop down editor. 
		/// </summary>
		protected override int ItemHeight
		{
			get
			{
				return 20;

			}
		}

		/// <summary>
		/// Gets the width of the preview on the property. 
		/// </summary>
		protected override int PreviewWidth
		{
			get
			{
				return 50;
			}
		}

		/// <summary>
		/// Gets the width of the drop down.  
		/// </summary>
		protected override int EditorWidth
		{
			get
			{
				return 130;
			}
		}

		/// <summary>
		/// Gets the type converter after the design time type descriptor is applied.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(DigitalWaveformSampleFormat)); }
		}

		/// <summary>
		/// Draws the background previw
		/// </summary>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds,
				GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
		}

		/// <summary>
		/// Draws the label format sample
		/// </summary>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			// Items of any other type draw nothing.
			DigitalWaveformSampleFormat format = item as DigitalWaveformSampleFormat;
			if (format != null)
			{
				//create a sample waveform to work into the format
				DigitalWaveform waveform = new DigitalWaveform(1, 6);
				// The sample alternates up and down across six lines so every format renders a
				// non-trivial label of the same fixed pattern.
				DigitalWaveformSample sample = waveform.Samples[0];
				sample.States[0] = DigitalState.ForceUp;
				sample.States[1] = DigitalState.ForceDown;
				sample.States[2] = DigitalState.ForceUp;
				sample.States[3] = DigitalState.ForceDown;
				sample.States[4] = DigitalState.ForceUp;
				sample.States[5] = DigitalState.ForceDown;

				// Format the string
				string formattedLabel = format.FormatSample(Instance, sample);

				// Get the size of the text
				SizeF measureStringSize = graphics.MeasureString(formattedLabel, DefaultLabelFont);

				// Find the center
				float xCenter = (bounds.Width - measureStringSize.Width) / 2;
				// Half the spare space on each side centres the label; a label wider than the
				// bounds gives a negative offset and overflows both edges evenly.
				float yCenter = (bounds.Height - measureStringSize.Height) / 2;

				// Define the points
				PointF lblPoint = new PointF(bounds.X + xCenter, bounds.Y + yCenter);
				RectangleF lblRect = new RectangleF(lblPoint, measureStringSize);

				// Draw the label
				using (Brush background = new SolidBrush(StateLabelBackColor))
				{
					using (Brush textBrush = new SolidBrush(StateLabelForeColor))
					{
						// The filled box is rounded to whole pixels while the text is drawn at the
						// unrounded point.
						graphics.FillRectangle(background, Rectangle.Round(lblRect));
						graphics.DrawString(formattedLabel, DefaultLabelFont, textBrush, lblPoint);
					}
				}
			}
		}

		#region Virtual Methods

		/// <summary>
		/// Returns the back color of the state label.
		/// </summary>
		protected virtual Color StateLabelBackColor
		{
			get { return DefaultLabelBackColor; }
		}

		/// <summary>
		/// Returns the fore color of the state label.
		/// </summary>
		protected virtual Color StateLabelForeColor
		{
			get { return DefaultLabelForeColor; }
		}

		#endregion
	}
}
