/*
 * Draws the drop-down preview entries for PlotFillMode values. Each item builds a temporary
 * waveform plot with its own axes, plots four fixed values, applies the candidate fill mode and
 * draws fill, lines to base, line and points in that order. Colors, point style and point size
 * come from virtual properties, so a subclass can change the preview look. The background uses the
 * plot area color of the graph that owns the edited object.
 */
using System.Drawing;
using System.ComponentModel;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class PlotFillModeEditor : PreviewDropDownEditor
    {
        #region Private Data

        private static readonly PointStyle DefaultPointStyle = PointStyle.EmptySquare;
        private static readonly Color DefaultFillToBaseColor = Color.Firebrick;
        private static readonly Color DefaultLineColor = Color.LimeGreen;
        private static readonly Size DefaultPointSize = new Size(4, 4);
        private static readonly Color DefaultLineToBaseColor = Color.BurlyWood;
        private static readonly Color DefaultPointColor = Color.Yellow;
        /// <summary>
        /// Four Y values rising by 2 each. With Start and Increment they sit at X = 0, 3.3, 6.6 and
        /// 9.9.
        /// </summary>
        private static readonly double[] StraightLineData = new double[] {4, 6, 8, 10};
        private const double Start = 0D;
        private const double Increment = 3.3D;

        #endregion

        protected override int ItemHeight
        {
            get { return 40; }
        }

        protected override int PreviewWidth
        {
            get { return 48; }
        }

        protected override int EditorWidth
        {
            get { return 133; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(PlotFillMode)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
        
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // WaveformPlot is constructed with axes, so a fresh pair is made for each item, and
            // all three are disposed when drawing finishes.
            using (XAxis xAxis = new XAxis ())
            using (YAxis yAxis = new YAxis ())
            using (WaveformPlot editorPlot = new WaveformPlot (xAxis, yAxis))
            {
                // Applies the virtual colors and point settings before plotting, so any overrides
                // are in place when the layers are drawn.
                this.SetEditorPlotProperties(editorPlot);
                PlotFillMode thisItem = (PlotFillMode) item;

                editorPlot.PlotY (StraightLineData, Start, Increment);

                editorPlot.FillMode = thisItem;

                ComponentDrawArgs args = new ComponentDrawArgs(graphics, bounds);
                // Layers are drawn back to front: the fill first, then lines to base, the line and
                // the points. The points therefore end up on top of the fill.
                editorPlot.DrawFillToBase(args);
                editorPlot.DrawLinesToBase(args);
                editorPlot.DrawLines(args);
                editorPlot.DrawPoints(args);
            }
        }

        /// <summary>
        /// Takes XYPlot, so it works for any XY plot. Every value comes from an overridable
        /// property.
        /// </summary>
        private void SetEditorPlotProperties(XYPlot editorPlot)
        {
            editorPlot.PointStyle = this.PointStyle;
            editorPlot.PointSize = this.PointSize;

            editorPlot.LineToBaseColor = this.LineToBaseColor;
            editorPlot.FillToBaseColor = this.FillToBaseColor;

            editorPlot.LineColor = this.LineColor;
            editorPlot.PointColor = this.PointColor;
        }

        /// <summary>
        /// Each default below can be overridden to restyle the preview without changing Draw.
        /// </summary>
        protected virtual Color LineToBaseColor
        {
            get { return DefaultLineToBaseColor; }
        }

        protected virtual Color LineColor
        {
            get { return DefaultLineColor; }
        }

        protected virtual PointStyle PointStyle
        {
            get { return DefaultPointStyle; }
        }

        protected virtual Size PointSize
        {
            get { return DefaultPointSize; }
        }

        protected virtual Color FillToBaseColor
        {
            get { return DefaultFillToBaseColor; }
        }

        protected virtual Color PointColor
        {
            get { return DefaultPointColor; }
        }
    }
}
