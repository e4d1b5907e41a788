/*
 * Previews each LineStep choice by drawing a small sample plot styled like the edited plot. Draw
 * builds a temporary WaveformPlot on fresh X and Y axes. SetEditorPlotProperties copies the point
 * style, size and color and the line color state from the edited XYPlot. Draw then plots fixed
 * sample data, applies the step mode being previewed and renders the result into the item bounds.
 * The background is filled separately with the graph's plot area color.
 */
using NationalInstruments.Internal.Design;
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI;
using PreviewDropDownEditor = NationalInstruments.Internal.Design.PreviewDropDownEditor;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LineStepEditor : PreviewDropDownEditor
    {
        #region Contants

        /// <summary>
        /// With Start 1.5 and Increment 2.5, the four samples land at x = 1.5, 4.0, 6.5 and 9.0
        /// with y values 1, 5, 9 and 3.
        /// </summary>
        private const double Start = 1.5;
        private const double Increment = 2.5;
        private static readonly PointStyle PointStyle = PointStyle.EmptySquare;
        private static readonly Size PointSize = new Size(4, 4);
        private static double[] LineStepData = new double[] { 1, 5, 9, 3 };

        #endregion

        #region Base Class Override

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
            get { return 145; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(LineStep)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            XYPlot originalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(XYPlot)) as XYPlot;
            // When the edited object isn't an XYPlot, nothing is drawn over the background.
            if (originalPlot != null)
            {
                // The axes and plot exist only for this one preview. The using blocks dispose them
                // in reverse order of creation.
                using (XAxis xAxis = new XAxis())
                {
                    using (YAxis yAxis = new YAxis())
                    {
                        using (WaveformPlot editorPlot = new WaveformPlot(xAxis, yAxis))
                        {
                            SetEditorPlotProperties(originalPlot, editorPlot);

                            editorPlot.PlotY(LineStepData, Start, Increment);

                            // The unboxing cast requires item to be a LineStep. A value outside
                            // the listed cases leaves the plot's step setting as created.
                            switch ((LineStep)item)
                            {
                                case LineStep.None:
                                    // The None preview sets the line style instead of a step,
                                    // leaving LineStep at whatever the new plot starts with.
                                    editorPlot.LineStyle = LineStyle.Solid;
                                    break;
                                case LineStep.XYStep:
                                    editorPlot.LineStep = LineStep.XYStep;
                                    break;
                                case LineStep.YXStep:
                                    editorPlot.LineStep = LineStep.YXStep;
                                    break;
                                case LineStep.CenteredXYStep:
                                    editorPlot.LineStep = LineStep.CenteredXYStep;
                                    break;
                                case LineStep.CenteredYXStep:
                                    // Only this case also calls PlotX with the same data, start
                                    // and increment before setting the step.
                                    editorPlot.PlotX(LineStepData, Start, Increment);
                                    editorPlot.LineStep = LineStep.CenteredYXStep;
                                    break;
                            }

                            editorPlot.Draw(new ComponentDrawArgs(graphics, bounds));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The three line-color fields are copied together, and only when both plots expose a
        /// PlotElement. Otherwise the preview keeps the new plot's own line color.
        /// </summary>
        private static void SetEditorPlotProperties(XYPlot originalPlot, XYPlot editorPlot)
        {
            editorPlot.PointStyle = PointStyle;
            editorPlot.PointColor = originalPlot.PointColor;
            editorPlot.PointSize = PointSize;
            PlotElement originalPlotElement = originalPlot.Element as PlotElement;
            PlotElement editorPlotElement = editorPlot.Element as PlotElement;

            if (originalPlotElement != null && editorPlotElement != null)
            {
                editorPlotElement._lineColor = originalPlotElement._lineColor;
                editorPlotElement._lineColorAutoGenerated = originalPlotElement._lineColorAutoGenerated;
                editorPlotElement._lineColorPrecedence = originalPlotElement._lineColorPrecedence;
            }
        }
        #endregion
    }
}
