#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{

    /// <summary>
    /// Provides the editing user interface for the DigitalLabelFormat property of a IDigitalPlot object
    /// </summary>
    internal class DigitalLabelFormatEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
    {
        private static readonly System.Drawing.Font DefaultLabelFont = System.Windows.Forms.Control.DefaultFont;
        private static readonly System.Drawing.Color DefaultLabelBackColor = System.Drawing.SystemColors.ControlText;
        private static readonly System.Drawing.Color DefaultLabelForeColor = System.Drawing.Color.Yellow;

        /// <summary>
        /// Used to get the height of the editor item.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 20;
            }
        }

        /// <summary>
        /// Used to get the width of the preview.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// Used to get the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 130;
            }
        }

        /// <summary>
        /// Gets the type converter.
        /// </summary>
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(NationalInstruments.UI.DigitalWaveformSampleFormat));
            }
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            // Back color comes from the graph owning the edited sub-object, so the preview matches
            // the real plot area.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        /// <summary>
        /// Draws the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {
            // Items that are not a sample format draw nothing.
            NationalInstruments.UI.DigitalWaveformSampleFormat format = item as NationalInstruments.UI.DigitalWaveformSampleFormat;
            if (format != null)
            {
                // One sample of six signals alternating high and low, so each format shows its
                // pattern on a known mixed value.
                NationalInstruments.DigitalWaveform waveform = new NationalInstruments.DigitalWaveform(1, 6);
                NationalInstruments.DigitalWaveformSample sample = waveform.Samples[0];
                sample.States[0] = NationalInstruments.DigitalState.ForceUp;
                sample.States[1] = NationalInstruments.DigitalState.ForceDown;
                sample.States[2] = NationalInstruments.DigitalState.ForceUp;
                sample.States[3] = NationalInstruments.DigitalState.ForceDown;
                sample.States[4] = NationalInstruments.DigitalState.ForceUp;
                sample.States[5] = NationalInstruments.DigitalState.ForceDown;
                // The edited Instance is passed so the format is applied in the same context as on
                // the real plot.
                string label = format.FormatSample(Instance, sample);

                System.Drawing.SizeF size = graphics.MeasureString(label, DefaultLabelFont);
                // Margins center the measured text; they go negative when the label is wider than
                // the item, and the text then spills past both sides evenly.
                float lm = (bounds.Width - size.Width) / 2;
                float tm = (bounds.Height - size.Height) / 2;
                System.Drawing.PointF pt = new System.Drawing.PointF(bounds.X + lm, bounds.Y + tm);
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(pt, size);

                using (System.Drawing.Brush backBrush = new System.Drawing.SolidBrush(StateLabelBackColor))
                {
                    using (System.Drawing.Brush foreBrush = new System.Drawing.SolidBrush(StateLabelForeColor))
                    {
                        // Rounding the rectangle can shift the filled box by up to half a pixel
                        // from the text drawn at the unrounded point.
                        graphics.FillRectangle(backBrush, System.Drawing.Rectangle.Round(rect));
                        graphics.DrawString(label, DefaultLabelFont, foreBrush, pt);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the state label back color.
        /// </summary>
        /// <value>The state label back color.</value>
        protected virtual System.Drawing.Color StateLabelBackColor
        {
            get
            {
                return DefaultLabelBackColor;
            }
        }

        /// <summary>
        /// Gets the state label fore color.
        /// </summary>
        /// <value>The state label fore color.</value>
        protected virtual System.Drawing.Color StateLabelForeColor
        {
            get
            {
                return DefaultLabelForeColor;
            }
        }
    }
}
