/*
 * Supplies preset formats for complex graphs, each held as a shared static instance. The sealed
 * component-level ApplyChanges pulls the graph, its first plot and its first X and Y axes out of
 * the component. It calls the per-preset ApplyChanges only when the plot and both axes were found,
 * and each preset then sets colors, styles, captions or visibility on them. After values are
 * reset, the Range of both first axes is also reset through its property descriptor.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    internal abstract class ComplexGraphAutoFormat : ControlAutoFormat
    {
        /// <summary>
        /// Every nested preset derives from this class, so these instances are created once when
        /// the outer type initializes and are shared by all graphs. Presets therefore keep no
        /// per-graph state.
        /// </summary>
        public static readonly ComponentAutoFormat BlackAndWhite = new BlackAndWhiteAutoFormat();
        public static readonly ComponentAutoFormat LabVIEW = new LabVIEWAutoFormat();
        public static readonly ComponentAutoFormat PointsOnly = new PointsOnlyAutoFormat();
        public static readonly ComponentAutoFormat HiddenAxes = new HiddenAxesAutoFormat();
        public static readonly ComponentAutoFormat AntiAliasedPlot = new AntiAliasedPlotAutoFormat();
        public static readonly ComponentAutoFormat Default = new DefaultAutoFormat();

        protected abstract void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis);

        protected sealed override void ApplyChanges(System.ComponentModel.IComponent component)
        {
            IComplexGraph graph = null;
            ComplexPlot plot = null;
            ComplexXAxis xAxis = null;
            ComplexYAxis yAxis = null;
            this.GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);
            // The graph itself is not tested here. When the component is not an IComplexGraph, the
            // plot and axes stay null, so this guard skips it as well. A graph with no plots, or
            // with an empty X or Y axis collection, is left unchanged.
            if (((plot != null) && (xAxis != null)) && (yAxis != null))
            {
                this.ApplyChanges(graph, plot, xAxis, yAxis);
            }
        }

        protected override void OnAfterResetValues(System.ComponentModel.IComponent component)
        {
            // The base reset runs first. Then the Range of the first X axis and the first Y axis
            // is returned to its default.
            base.OnAfterResetValues(component);
            IComplexGraph graph = null;
            ComplexPlot plot = null;
            ComplexXAxis xAxis = null;
            ComplexYAxis yAxis = null;
            this.GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);
            this.ResetAxisRange(xAxis);
            this.ResetAxisRange(yAxis);
        }

        private void ResetAxisRange(ComplexAxis axis)
        {
            // The property is looked up by name, and ResetValue restores its component-model
            // default. If the axis has no Range property, nothing is reset.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(axis)["Range"];
            if (descriptor != null)
            {
                descriptor.ResetValue(axis);
            }
        }

        /// <summary>
        /// Only index 0 of each collection is used, so a graph with several plots or axes formats
        /// only the first one. Because of the "as" cast, a first plot that is not a ComplexPlot
        /// yields null, and ApplyChanges is then skipped. A null plot collection is tolerated, but
        /// XAxes and YAxes are read without a null check.
        /// </summary>
        private void GetGraphComponents(System.ComponentModel.IComponent component, out IComplexGraph graph, out ComplexPlot plot, out ComplexXAxis xAxis, out ComplexYAxis yAxis)
        {
            graph = null;
            plot = null;
            xAxis = null;
            yAxis = null;
            graph = component as IComplexGraph;
            if (graph != null)
            {
                System.Collections.IList plotCollection = graph.GetPlotCollection();
                if ((plotCollection != null) && (plotCollection.Count > 0))
                {
                    plot = plotCollection[0] as ComplexPlot;
                }
                if (graph.XAxes.Count > 0)
                {
                    xAxis = graph.XAxes[0];
                }
                if (graph.YAxes.Count > 0)
                {
                    yAxis = graph.YAxes[0];
                }
            }
        }

        private class AntiAliasedPlotAutoFormat : ComplexGraphAutoFormat
        {
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // Changes only the first plot's anti-aliasing and leaves all colors and axes
                // untouched.
                plot.AntiAliased = true;
            }

            public override string Description
            {
                get
                {
                    return "Configures the graph to anti-alias the plot lines for a smoother display.";
                }
            }

            public override string Name
            {
                get
                {
                    return "Anti-aliased plot";
                }
            }
        }

        private class BlackAndWhiteAutoFormat : ComplexGraphAutoFormat
        {
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // White backgrounds with black borders, plot lines, points and origin lines. The
                // caption is inverted, with white text on a black background.
                graph.BackColor = Color.White;
                graph.Border = Border.SolidBlack;
                graph.CaptionBackColor = Color.Black;
                graph.CaptionForeColor = Color.White;
                graph.PlotAreaBorder = Border.SolidBlack;
                graph.PlotAreaColor = Color.White;
                plot.LineColor = Color.Black;
                plot.PointColor = Color.Black;
                xAxis.OriginLineColor = Color.Black;
                yAxis.OriginLineColor = Color.Black;
            }

            public override string Description
            {
                get
                {
                    return "Configures the graph with black and white settings that are ideal for printing.";
                }
            }

            public override string Name
            {
                get
                {
                    return "Black and white";
                }
            }
        }

        private class DefaultAutoFormat : ComplexGraphAutoFormat
        {
            /// <summary>
            /// Empty: this preset sets no properties of its own.
            /// </summary>
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
            }

            public override string Description
            {
                get
                {
                    return "Resets the graph to its default settings.";
                }
            }

            public override string Name
            {
                get
                {
                    return "Default";
                }
            }
        }

        private class HiddenAxesAutoFormat : ComplexGraphAutoFormat
        {
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // Hides only the first X and Y axes; any additional axes keep their visibility.
                xAxis.Visible = false;
                yAxis.Visible = false;
            }

            public override string Description
            {
                get
                {
                    return "Configures the graph with hidden X and Y axes.";
                }
            }

            public override string Name
            {
                get
                {
                    return "Hidden axes";
                }
            }
        }

        private class LabVIEWAutoFormat : ComplexGraphAutoFormat
        {
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // On both axes, automatic minor divisions are set to a frequency of 5 and the
                // major and minor grids are turned on. The axes are captioned for the real and
                // imaginary parts, and the plot is drawn in white.
                xAxis.AutoMinorDivisionFrequency = 5;
                xAxis.MajorDivisions.GridVisible = true;
                xAxis.MinorDivisions.GridVisible = true;
                xAxis.Caption = "Real";
                yAxis.AutoMinorDivisionFrequency = 5;
                yAxis.MajorDivisions.GridVisible = true;
                yAxis.MinorDivisions.GridVisible = true;
                yAxis.Caption = "Imaginary";
                plot.LineColor = Color.White;
                plot.PointColor = Color.White;
            }

            public override string Description
            {
                get
                {
                    return "Configures the graph with settings similar to the default settings of the LabVIEW graph.";
                }
            }

            public override string Name
            {
                get
                {
                    return "LabVIEW default";
                }
            }
        }

        private class PointsOnlyAutoFormat : ComplexGraphAutoFormat
        {
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // With LineStyle.None only the point markers remain, drawn as red plus signs.
                plot.LineStyle = LineStyle.None;
                plot.PointColor = Color.Red;
                plot.PointStyle = PointStyle.Plus;
            }

            public override string Description
            {
                get
                {
                    return "Configures the graph with settings that are ideal for plotting scatter data.";
                }
            }

            public override string Name
            {
                get
                {
                    return "Points only";
                }
            }
        }
    }
}
