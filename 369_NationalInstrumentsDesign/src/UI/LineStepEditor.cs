using System.Drawing;
using System.Windows.Forms.Design;
using System.ComponentModel;
using NationalInstruments.UI;
using System.Drawing.Design;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// This class is responsible for providing the drop down editor for the LineStep property, which gives a visual preview of the line step choices.
    /// </summary>
    internal class LineStepEditor : PreviewDropDownEditor
    {
        #region Constants

        /// <summary>
        /// Start and Increment place the sample points along x; with four points the x values are
        /// 1.5, 4, 6.5 and 9.
        /// </summary>
        private const double Start = 1.5;
        private const double Increment = 2.5;

        #endregion

        #region Overrides

        protected override int ItemHeight
        {
            get { return 40; }
        }

        protected override int PreviewWidth
        {
            get { return 48; }
        }

        // The editor width is kept a little more than the preview width,
        // to allow for proper cell size in the grid.
        protected override int EditorWidth
        {
            // Wider than the 48-pixel preview so the grid cell leaves room for the item text.
            get { return 145; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(LineStep));
            }
        }
        #endregion

        #region Private Member Variables

        // Default LineStep data.
        private static readonly PointStyle PointStyle = PointStyle.EmptySquare;
        private static readonly Size PointSize = new Size(4, 4);
        /// <summary>
        /// Fixed sample data whose ups and downs make each step shape distinguishable in the small
        /// preview.
        /// </summary>
        static private double[] LineStepData = new double[] { 1, 5, 9, 3 };

        #endregion

        #region Overrides

        /// <summary>
        /// Ensures that the background color of dropdown editor matches the plot area color
        /// </summary>
        /// <param name="graphics"><see cref="Graphics"/> object to use for background drawing</param>
        /// <param name="bounds"><see cref="Rectangle"/> specifying the drawing bounds</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        /// <summary>
        /// Draws the preview for the LineStep enum.
        /// </summary>
        /// <param name="graphics"><see cref="Graphics"/> object to use to render the preview</param>
        /// <param name="bounds"><see cref="Rectangle"/> specifying the area in which to draw the preview</param>
        /// <param name="item">boxed value of the preview to draw, type should be LineStep for LineStepEditor</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Without an XYPlot instance nothing is drawn, leaving only the background.
            XYPlot actualPlot = DesignUtility.GetInstanceOfType(Instance, typeof(XYPlot)) as XYPlot;
            if (actualPlot != null)
            {
                // The temporary axes and plot are built only for the preview and disposed after
                // drawing, so the real graph is not touched.
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot plotEditor = new WaveformPlot(xAxis, yAxis))
                {
                    // Colors come from the real plot so the preview matches it; point style and
                    // size are fixed for legibility.
                    SetEditorPlotProperties(actualPlot, plotEditor);

                    //Create the data required to plot the LineStep.
                    plotEditor.PlotY(LineStepData, Start, Increment);

                    // The cast assumes the item is a LineStep; another type would throw here.
                    LineStep lineStep = (LineStep)item;
                    switch (lineStep)
                    {
                        case LineStep.None:
                            // None draws a plain solid line and leaves the plot's LineStep at its
                            // default.
                            plotEditor.LineStyle = LineStyle.Solid;
                            break;
                        case LineStep.Left:
                            {
                                plotEditor.LineStep = LineStep.Left;
                                break;
                            }
                        case LineStep.Right:
                            {
                                plotEditor.LineStep = LineStep.Right;
                                break;
                            }
                        case LineStep.Center:
                            {
                                plotEditor.LineStep = LineStep.Center;
                                break;
                            }
                        case LineStep.XY:
                            {
                                // XY also plots the data on x, so x and y both take the 1, 5, 9, 3
                                // values instead of the evenly spaced ones.
                                plotEditor.PlotX(LineStepData, Start, Increment);
                                plotEditor.LineStep = LineStep.XY;
                                break;
                            }
                    }
                    plotEditor.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the properties of the ActualPlot for the plot in the Editor.
        /// </summary>
        /// <param name="originalPlot">The actual plot whose properties have to be used when rendering the plot preview</param>
        /// <param name="editorPlot">The Plot in the editor</param>
        private void SetEditorPlotProperties(XYPlot originalPlot, XYPlot editorPlot)
        {
            editorPlot.PointStyle = PointStyle;
            editorPlot.PointColor = originalPlot.PointColor;
            editorPlot.LineColor = originalPlot.LineColor;
            editorPlot.PointSize = PointSize;
        }
        #endregion
    }
}
