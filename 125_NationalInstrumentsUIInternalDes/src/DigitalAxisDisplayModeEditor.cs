/*
 * Drop-down editor that previews each DigitalAxisDisplayMode by drawing a real axis. For every
 * list item, Draw builds a temporary DigitalWaveformGraph and sets its X axis to that mode. It
 * copies the label colors of the axis being edited and sizes a one-pixel baseline so the end
 * labels fit. The axis then lays itself out around that line. DrawBackground fills behind the item
 * with the back color of the graph that owns the edited axis, when there is one. Painting a value
 * in the property grid is turned off, so the preview appears only in the drop-down.
 */
#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This class defines the user interface item for DigitalAxisDisplayMode
    /// </summary>
    internal class DigitalAxisDisplayModeEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
    {
        /// <summary>
        /// Inset applied on all four sides, so a 32-pixel-tall item leaves 28 pixels of drawing
        /// height.
        /// </summary>
        private const int Padding = 2;
        private static readonly System.Drawing.Font DefaultLabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.0f);
        private static readonly System.Drawing.Color DefaultLabelForeColor = System.Drawing.Color.LimeGreen;

        /// <summary>
        /// Gets the height of the editor item.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 32;
            }
        }

        /// <summary>
        /// Gets the width of the preview.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 134;
            }
        }

        /// <summary>
        /// Gets the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 200;
            }
        }

        /// <summary>
        /// Gets the type converter.
        /// </summary>
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // The converter for the display-mode type supplies the values the drop-down lists.
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(DigitalAxisDisplayMode));
            }
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            System.Drawing.Color backColor = System.Drawing.Color.Empty;
            NationalInstruments.UI.DigitalXAxis axis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalXAxis)) as NationalInstruments.UI.DigitalXAxis;
            // If there is no such axis or owning graph, Color.Empty is passed, and the background
            // helper picks the color.
            if (axis != null && axis.Owner != null && axis.Owner is IGraph)
            {
                IControlBase owner = axis.Owner;
                backColor = owner.BackColor;
            }

            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
        }

        /// <summary>
        /// Draws the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {
            // A direct cast, so each item must be a DigitalAxisDisplayMode.
            NationalInstruments.UI.DigitalAxisDisplayMode displayMode = (NationalInstruments.UI.DigitalAxisDisplayMode)item;

            // leave a 2 pixel margin on each side
            bounds.Inflate(-Padding, -Padding);

            // draw the display mode
            using (NationalInstruments.UI.WindowsForms.DigitalWaveformGraph graph = new NationalInstruments.UI.WindowsForms.DigitalWaveformGraph())
            {
                NationalInstruments.UI.DigitalXAxis axis = graph.XAxis;

                // there isn't a plot on this graph, so the mode must be set to auto to avoid having a large measurement padding
                axis.Mode = NationalInstruments.UI.DigitalAxisMode.Auto;

                // match up the label colors
                NationalInstruments.UI.DigitalXAxis parent = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalXAxis)) as NationalInstruments.UI.DigitalXAxis;
                // Without an edited axis, the temporary graph keeps its own label colors.
                if (parent != null)
                {
                    axis.MajorDivisions.LabelBackColor = parent.MajorDivisions.LabelBackColor;
                    axis.MajorDivisions.LabelForeColor = parent.MajorDivisions.LabelForeColor;
                }

                axis.DisplayMode = displayMode;

                switch (displayMode)
                {
                    // Hides the normal major labels and ticks and replaces them with two custom
                    // divisions at the range ends, both using the "h:mm tt" format. With a
                    // one-hour range starting at midnight on 1 Jan 1980, an en-US culture labels
                    // them "12:00 AM" and "1:00 AM".
                    case NationalInstruments.UI.DigitalAxisDisplayMode.CustomDivision:
                        axis.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, "h:mm tt");
                        axis.MajorDivisions.LabelVisible = false;
                        axis.MajorDivisions.TickVisible = false;
                        // The range must be set before the divisions below, because their values
                        // are read from axis.Range.
                        axis.Range = new NationalInstruments.UI.Range(new System.DateTime(1980, 1, 1, 0, 0, 0), System.TimeSpan.FromHours(1));

                        NationalInstruments.UI.AxisCustomDivision min = new NationalInstruments.UI.AxisCustomDivision();
                        min.Value = axis.Range.Minimum;
                        min.DisplayStyle = NationalInstruments.UI.CustomDivisionDisplayStyle.MarkAndLabel;
                        min.LabelFormat = axis.MajorDivisions.LabelFormat;
                        min.TickColor = axis.MajorDivisions.TickColor;
                        axis.CustomDivisions.Add(min);

                        NationalInstruments.UI.AxisCustomDivision max = new NationalInstruments.UI.AxisCustomDivision();
                        max.Value = axis.Range.Maximum;
                        max.DisplayStyle = NationalInstruments.UI.CustomDivisionDisplayStyle.MarkAndLabel;
                        max.LabelFormat = axis.MajorDivisions.LabelFormat;
                        max.TickColor = axis.MajorDivisions.TickColor;
                        axis.CustomDivisions.Add(max);
                        break;
                    default:
                        break;
                }

                // Measured after the mode-specific range and format are in place, so the widths
                // match the labels that will actually be drawn.
                int largestLabelWidth = CalculateLargestLabelWidth(graphics, bounds, graph);

                // shrink the draw area by the width of the largest label so the
                // end labels fit within the bounds.
                System.Drawing.Rectangle gridRectange = new System.Drawing.Rectangle(bounds.X + (largestLabelWidth / 2), bounds.Y, bounds.Width - largestLabelWidth, 1);
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(axis.MajorDivisions.LabelForeColor))
                {
                    // The one-pixel line is filled in the label fore color and serves as the
                    // visible baseline.
                    graphics.FillRectangle(brush, gridRectange);
                }

                // GetBounds expands the one-pixel rectangle to the area the axis needs at the
                // MiddleThin position, and Draw renders the axis into that area.
                System.Drawing.Rectangle squishedBounds = axis.GetBounds(graphics, gridRectange, NationalInstruments.UI.XAxisPosition.MiddleThin);
                axis.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics, squishedBounds), NationalInstruments.UI.XAxisPosition.MiddleThin);
            }
        }

        private static int CalculateLargestLabelWidth(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, NationalInstruments.UI.WindowsForms.DigitalWaveformGraph graph)
        {
            NationalInstruments.UI.DigitalXAxis axis = graph.XAxis;

            // Range ends are doubles, so FormatDouble turns them back into label text using the
            // axis label format.
            string maximumString = axis.MajorDivisions.LabelFormat.FormatDouble(axis.Range.Maximum);
            string minimumString = axis.MajorDivisions.LabelFormat.FormatDouble(axis.Range.Minimum);

            // Passing bounds.Width as the layout width lets MeasureString wrap text, which limits
            // each measured width to the item width.
            System.Drawing.SizeF maximumSize = graphics.MeasureString(maximumString, axis.MajorDivisions.LabelFont, bounds.Width);
            System.Drawing.SizeF minimumSize = graphics.MeasureString(minimumString, axis.MajorDivisions.LabelFont, bounds.Width);

            float largest = System.Math.Max(maximumSize.Width, minimumSize.Width);
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value,
            // rather than truncating.
            return System.Convert.ToInt32(largest);
        }

        /// <inheritdoc/>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
