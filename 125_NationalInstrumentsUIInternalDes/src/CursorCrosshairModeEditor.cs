/*
 * Base drop-down editor that previews each cursor crosshair mode. Items are 40 pixels tall, with a
 * 48-pixel preview in a 120-pixel-wide editor, drawn over the graph's plot area color. For each
 * item, Draw builds a temporary X axis, Y axis, waveform plot and XY cursor. The derived class
 * copies the edited cursor's settings and the item's mode onto that cursor through SetProperties.
 * The cursor is drawn into the item bounds, and all four objects are then disposed. Nothing is
 * drawn when no Cursor is found from the edited instance.
 */
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The base editor for cursor crosshair modes.
    /// </summary>
    internal abstract class CursorCrosshairModeEditor : PreviewDropDownEditor
    {
        protected const float LineWidth = 1.0f;

        protected static readonly NationalInstruments.UI.LineStyle DefaultLineStyle = NationalInstruments.UI.LineStyle.Solid;
        private static readonly System.Drawing.Size PointSize = new Size(7, 7);

        /// <summary>
        /// Implementations copy whatever the preview needs from cursor onto newCursor and apply
        /// crosshairMode; newCursor sits on a plot with default axes.
        /// </summary>
        protected abstract void SetProperties(Cursor newCursor, Cursor cursor, CursorCrosshairMode crosshairMode);

        protected override int ItemHeight
        {
            get
            {
                return 40;
            }
        }

        protected override int PreviewWidth
        {
            get
            {
                return 48;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 120;
            }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // The list of modes and their display texts comes from the CursorCrosshairMode
                // type converter.
                return TypeDescriptor.GetConverter(typeof(CursorCrosshairMode));
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Cursor cursor = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(Cursor)) as Cursor;
            if (cursor != null)
            {
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
                using (XYCursor newCursor = new XYCursor(plot))
                {
                    // Each list item is expected to be a CursorCrosshairMode value; any other item
                    // type would make this cast throw.
                    CursorCrosshairMode crosshairMode = (CursorCrosshairMode)item;

                    SetProperties(newCursor, cursor, crosshairMode);
                    newCursor.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }
    }
}
