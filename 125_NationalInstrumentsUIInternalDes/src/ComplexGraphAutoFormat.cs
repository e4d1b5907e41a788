/*
 * Supplies the preset formats offered for complex-plane graphs and applies them to the graph's
 * first plot and its first X and Y axes. The sealed IComponent overload finds those parts through
 * GetGraphComponents and calls a preset's four-argument ApplyChanges only when a plot and both
 * axes exist. Each preset is one shared instance held in a static field. After a reset,
 * OnAfterResetValues runs the base reset first, then resets the Range of the first axes, but only
 * for components that have no Site.
 */
namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class ComplexGraphAutoFormat : ControlAutoFormat
    {
        private class BlackAndWhiteAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "Black and white"; } }
            public override string Description { get { return "Configures the graph with black and white settings that are ideal for printing."; } }

            /// <summary>
            /// Sets only colors and borders, giving a black-on-white scheme, so line style, point
            /// style and axis settings keep whatever values they already had.
            /// </summary>
            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                graph.BackColor = System.Drawing.Color.White;
                graph.Border = Border.SolidBlack;
                graph.CaptionBackColor = System.Drawing.Color.Black;
                graph.CaptionForeColor = System.Drawing.Color.White;
                graph.PlotAreaBorder = Border.SolidBlack;
                graph.PlotAreaColor = System.Drawing.Color.White;
                plot.LineColor = System.Drawing.Color.Black;
                plot.PointColor = System.Drawing.Color.Black;
                xAxis.OriginLineColor = System.Drawing.Color.Black;
                yAxis.OriginLineColor = System.Drawing.Color.Black;
            }
        }

        private class LabVIEWAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "LabVIEW default"; } }
            public override string Description { get { return "Configures the graph with settings similar to the default settings of the LabVIEW graph."; } }

            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // Shows grid lines at both major and minor divisions on each axis and captions the
                // axes Real and Imaginary, the two parts of a complex value.
                xAxis.AutoMinorDivisionFrequency = 5;
                xAxis.MajorDivisions.GridVisible = true;
                xAxis.MinorDivisions.GridVisible = true;
                xAxis.Caption = "Real";
                yAxis.AutoMinorDivisionFrequency = 5;
                yAxis.MajorDivisions.GridVisible = true;
                yAxis.MinorDivisions.GridVisible = true;
                yAxis.Caption = "Imaginary";
                plot.LineColor = System.Drawing.Color.White;
                plot.PointColor = System.Drawing.Color.White;
            }
        }

        private class PointsOnlyAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "Points only"; } }
            public override string Description { get { return "Configures the graph with settings that are ideal for plotting scatter data."; } }

            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // With LineStyle.None no connecting lines are drawn, so each value appears only as
                // a red plus marker.
                plot.LineStyle = LineStyle.None;
                plot.PointColor = System.Drawing.Color.Red;
                plot.PointStyle = PointStyle.Plus;
            }
        }

        private class HiddenAxesAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "Hidden axes"; } }
            public override string Description { get { return "Configures the graph with hidden X and Y axes."; } }

            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // Only visibility changes, so ranges and captions stay as they were.
                xAxis.Visible = false;
                yAxis.Visible = false;
            }
        }

        private class AntiAliasedPlotAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "Anti-aliased plot"; } }
            public override string Description { get { return "Configures the graph to anti-alias the plot lines for a smoother display."; } }

            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                plot.AntiAliased = true;
            }
        }

        private class DefaultAutoFormat : ComplexGraphAutoFormat
        {
            public override string Name { get { return "Default"; } }
            public override string Description { get { return "Resets the graph to its default settings."; } }

            protected override void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis)
            {
                // Intentionally no implementation because resetting in OnAfterResetValues applies the plot and axes defaults
            }
        }

        /// <summary>
        /// One instance per preset is shared by every graph it is applied to, so a preset must
        /// write only to the arguments it receives and keep no state of its own.
        /// </summary>
        public static readonly ComponentAutoFormat BlackAndWhite = new BlackAndWhiteAutoFormat();
        public static readonly ComponentAutoFormat LabVIEW = new LabVIEWAutoFormat();
        public static readonly ComponentAutoFormat PointsOnly = new PointsOnlyAutoFormat();
        public static readonly ComponentAutoFormat HiddenAxes = new HiddenAxesAutoFormat();
        public static readonly ComponentAutoFormat AntiAliasedPlot = new AntiAliasedPlotAutoFormat();
        public static readonly ComponentAutoFormat Default = new DefaultAutoFormat();

        /// <summary>
        /// Sealed so every preset goes through the same lookup and null check before touching the
        /// graph.
        /// </summary>
        protected sealed override void ApplyChanges(System.ComponentModel.IComponent component)
        {
            IComplexGraph graph = null;
            ComplexPlot plot = null;
            ComplexXAxis xAxis = null;
            ComplexYAxis yAxis = null;

            GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);

            // The graph is not tested because plot can only be non-null when the component was an
            // IComplexGraph. A graph with axes but an empty plot collection gets no changes at
            // all, even from presets such as HiddenAxes that never use the plot.
            if (plot != null && xAxis != null && yAxis != null)
            {
                ApplyChanges(graph, plot, xAxis, yAxis);
            }
        }

        protected abstract void ApplyChanges(IComplexGraph graph, ComplexPlot plot, ComplexXAxis xAxis, ComplexYAxis yAxis);

        protected override void OnAfterResetValues(System.ComponentModel.IComponent component)
        {
            // The base reset runs first, so the axis Range reset below comes after it.
            base.OnAfterResetValues(component);

            IComplexGraph graph = null;
            ComplexPlot plot = null;
            ComplexXAxis xAxis = null;
            ComplexYAxis yAxis = null;

            GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);

            // Do not reset the Range on the axes if it was a new Target from the Designer/Surface
            // else the Range specified by the user will be lost once the Site of a Component is set
            if(component.Site == null)
            {
                ResetAxisRange(xAxis);
                ResetAxisRange(yAxis);
            }
        }

        private static void ResetAxisRange(ComplexAxis axis)
        {
            // Going through the property descriptor lets the axis type decide what the reset value
            // is, such as a declared default. The null check skips axis types that have no Range
            // property.
            System.ComponentModel.PropertyDescriptor rangePropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(axis)["Range"];
            if (rangePropertyDescriptor != null)
            {
                rangePropertyDescriptor.ResetValue(axis);
            }
        }

        static void GetGraphComponents(System.ComponentModel.IComponent component, out IComplexGraph graph, out ComplexPlot plot, out ComplexXAxis xAxis, out ComplexYAxis yAxis)
        {
            // Out parameters must be assigned on every path, so all four start as null. A
            // component that is not an IComplexGraph returns with all four still null.
            graph = null;
            plot = null;
            xAxis = null;
            yAxis = null;

            graph = component as IComplexGraph;
            if (graph != null)
            {
                System.Collections.IList plots = graph.GetPlotCollection();
                if (plots != null && plots.Count > 0)
                {
                    // Only the first entry is used, and the as cast leaves plot null when that
                    // entry is not a ComplexPlot.
                    plot = plots[0] as ComplexPlot;
                }

                // An empty axis collection leaves that axis null, which makes ApplyChanges skip
                // the preset.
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
    }
}
