/*
 * Defines design-time auto formats for XY graphs. Each format is a sealed nested subclass with a
 * display name, a description and a set of property changes, and each is exposed as one shared
 * static instance. When a format is applied, the sealed ApplyChanges override uses
 * GetGraphComponents to find the graph, its first plot, its first X axis and its first Y axis. It
 * calls the format's four-argument ApplyChanges only when all of these were found. After a reset
 * of values, and after the strip chart format is applied, the ranges of the first axes are reset
 * through their property descriptors when the component has no site.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
	abstract class XYGraphAutoFormat : ControlAutoFormat
	{
		#region Instances

		/// <summary>
		/// Each field holds one shared instance of a nested format, created when the type is first
		/// used. The nested classes keep no per-graph state, so one instance can serve every graph.
		/// </summary>
		public static readonly ComponentAutoFormat BlackAndWhite = new BlackAndWhiteAutoFormat();
		public static readonly ComponentAutoFormat LabVIEW = new LabVIEWAutoFormat();
		public static readonly ComponentAutoFormat PointsOnly = new PointsOnlyAutoFormat();
		public static readonly ComponentAutoFormat LogarithmicXAxis = new LogarithmicXAxisAutoFormat();
		public static readonly ComponentAutoFormat LogarithmicXAndYAxes = new LogarithmicXAndYAxesAutoFormat();
		public static readonly ComponentAutoFormat HiddenAxes = new HiddenAxesAutoFormat();
		public static readonly ComponentAutoFormat FillTo0 = new FillTo0AutoFormat();
		public static readonly ComponentAutoFormat XYStep = new XYStepAutoFormat();
		public static readonly ComponentAutoFormat StripChart = new StripChartAutoFormat();
		public static readonly ComponentAutoFormat AntiAliasedPlot = new AntiAliasedPlotAutoFormat();
		public static readonly ComponentAutoFormat DoubleYAxis = new DoubleYAxisAutoFormat();
        public static readonly ComponentAutoFormat Default = new DefaultAutoFormat();
        public static readonly ComponentAutoFormat DateTimeOnXAxis = new DateTimeOnXAxisAutoFormat();
        public static readonly ComponentAutoFormat DateTimeOnYAxis = new DateTimeOnYAxisAutoFormat();
        public static readonly ComponentAutoFormat ElapsedTimeOnXAxis = new ElapsedTimeOnXAxisAutoFormat();
        public static readonly ComponentAutoFormat ElapsedTimeOnYAxis = new ElapsedTimeOnYAxisAutoFormat();

		// this class cannot be instantiated
		protected XYGraphAutoFormat()
		{
		}

		#endregion

		#region ControlAutoFormat members

		/// <summary>
		/// Entry point for applying a format. A component that is not an IXYGraph is left
		/// unchanged, and so is a graph whose first plot is not an XYPlot or that lacks an X or Y
		/// axis, because the concrete ApplyChanges is never reached. For example, a graph with two
		/// plots but no Y axis gets no changes.
		/// </summary>
		protected sealed override void ApplyChanges(IComponent component)
		{
			IXYGraph graph;
			XYPlot plot;
			XAxis xAxis;
			YAxis yAxis;
			this.GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);

			// The graph is not tested here because GetGraphComponents only sets plot when graph is
			// non-null, so a non-null plot implies a non-null graph.
			if (plot != null && xAxis != null && yAxis != null)
			{
				this.ApplyChanges(graph, plot, xAxis, yAxis);
			}
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// Implemented by each nested format. An implementation may assume all four arguments are
		/// non-null, since the caller checks plot and both axes, and those can only be found on a
		/// non-null graph.
		/// </summary>
		protected abstract void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis);

		#endregion

		#region List of auto formats

		sealed class BlackAndWhiteAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Black and white"; }
			}

			public override string Description
			{
				get { return "Configures the graph with black and white settings that are ideal for printing."; }
			}

			/// <summary>
			/// Changes only colors and borders: the plot line becomes black on a white plot area,
			/// and the caption is drawn white on black.
			/// </summary>
			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				graph.BackColor = Color.White;
				graph.Border = Border.SolidBlack;

				graph.CaptionBackColor = Color.Black;
				graph.CaptionForeColor = Color.White;

				graph.PlotAreaBorder = Border.SolidBlack;
				graph.PlotAreaColor = Color.White;

				plot.LineColor = Color.Black;
			}
		}

		sealed class LabVIEWAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "LabVIEW default"; }
			}

			public override string Description
			{
				get { return "Configures the graph with settings similar to the default settings of the LabVIEW graph."; }
			}

			/// <summary>
			/// Turns on major and minor grids on both axes with a minor division frequency of 5,
			/// sets generic captions for time and amplitude, and makes the plot line white.
			/// </summary>
			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				xAxis.AutoMinorDivisionFrequency = 5;
				xAxis.MajorDivisions.GridVisible = true;
				xAxis.MinorDivisions.GridVisible = true;
				xAxis.Caption = "Time";

				yAxis.AutoMinorDivisionFrequency = 5;
				yAxis.MajorDivisions.GridVisible = true;
				yAxis.MinorDivisions.GridVisible = true;
				yAxis.Caption = "Amplitude";

				plot.LineColor = Color.White;
			}
		}

		sealed class PointsOnlyAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Points only"; }
			}

			public override string Description
			{
				get { return "Configures the graph with settings that are ideal for plotting scatter data."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// With LineStyle.None only the points are drawn, each as a red plus sign.
				plot.LineStyle = LineStyle.None;
				plot.PointColor = Color.Red;
				plot.PointStyle = PointStyle.Plus;
			}
		}

		sealed class LogarithmicXAxisAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Logarithmic X axis"; }
			}

			public override string Description
			{
				get { return "Configures the graph with a logarithmic X axis."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Sets a fixed range from 0 to 100, then switches the X scale to logarithmic; the
				// Y axis is left untouched.
				xAxis.Range = new Range(0.0, 100.0);
				xAxis.ScaleType = ScaleType.Logarithmic;
			}
		}

		sealed class LogarithmicXAndYAxesAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Logarithmic X and Y axes"; }
			}

			public override string Description
			{
				get { return "Configures the graph with a logarithmic X axis and a logarithmic Y axis."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Each chained assignment writes the same value to the named axis. After these
				// four lines both axes have a range from 0 to 100 and a logarithmic scale.
				xAxis.Range = yAxis.Range = new Range(0.0, 100.0);
				xAxis.ScaleType = xAxis.ScaleType = ScaleType.Logarithmic;
				yAxis.Range = yAxis.Range = new Range(0.0, 100.0);
				yAxis.ScaleType = xAxis.ScaleType = ScaleType.Logarithmic;
			}
		}

		sealed class HiddenAxesAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Hidden axes"; }
			}

			public override string Description
			{
				get { return "Configures the graph with hidden X and Y axes."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Only visibility changes; the axes keep their ranges, scale types and other
				// settings.
				xAxis.Visible = false;
				yAxis.Visible = false;
			}
		}

		sealed class FillTo0AutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Fill to 0"; }
			}

			public override string Description
			{
				get { return "Configures the graph to fill the plot area from the plot line to a 0 base value."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
                // The fill is drawn between the plot line and a base of Y = 0: FillBase selects
                // the Y value as the base, and BaseYValue sets that value to 0. The fill uses a
                // vertical gradient.
                plot.BaseYValue = 0.0;
                plot.LineColor = Color.BurlyWood;
                plot.FillBase = XYPlotFillBase.YValue;
                plot.FillMode = PlotFillMode.Fill;
                plot.FillToBaseStyle = NationalInstruments.UI.FillStyle.VerticalGradient;

			}
		}

        sealed class XYStepAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "X-Y step"; }
			}

			public override string Description
			{
				get { return "Configures the graph to display the plot line with x-y step line segments between data points."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Only the line step changes; colors, points and axes are kept.
				plot.LineStep = LineStep.XYStep;
			}
		}

		sealed class StripChartAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Strip chart"; }
			}

			public override string Description
			{
				get { return "Configures the graph with settings for strip charting."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Mode is set through its property descriptor rather than directly, so the change
				// goes through the component model and a hosting designer gets change
				// notifications. This relies on the axis type exposing a property named Mode.
				PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(xAxis);
				PropertyDescriptor pd = pdc["Mode"];

				pd.SetValue(xAxis, AxisMode.StripChart);
			}

            /// <summary>
            /// Runs after the strip chart changes have been applied. For a component with no site,
            /// the ranges of the first X and Y axes are reset to their defaults so that strip chart
            /// mode starts from default ranges.
            /// </summary>
            protected override void OnAfterApplyChanges(IComponent component)
            {
                base.OnAfterApplyChanges(component);

                IXYGraph graph;
                XYPlot plot;
                XAxis xAxis;
                YAxis yAxis;
                this.GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);

                if (component.Site == null)
                {
                    this.ResetAxisRange(xAxis);
                    this.ResetAxisRange(yAxis);
                }
            }
		}

		sealed class AntiAliasedPlotAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Anti-aliased plot"; }
			}

			public override string Description
			{
				get { return "Configures the graph to anti-alias the plot lines for a smoother display."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// Only smoothing of the plot lines changes.
				plot.AntiAliased = true;
			}
		}

		sealed class DoubleYAxisAutoFormat : XYGraphAutoFormat
		{
			public override string Name
			{
				get { return "Double Y axis"; }
			}

			public override string Description
			{
				get { return "Configures the graph to display the Y axis on both sides of the plot area."; }
			}

			protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
			{
				// The first Y axis is drawn on both sides of the plot area; the X axis is
				// unchanged.
				yAxis.Position = YAxisPosition.LeftRight;
			}
		}

        sealed class DefaultAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Default"; }
            }

            public override string Description
            {
                get { return "Resets the graph to its default settings."; }
            }

            /// <summary>
            /// Makes no property changes of its own. Any return to default settings comes from the
            /// steps around ApplyChanges, such as OnAfterResetValues, not from this method.
            /// </summary>
            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
            }
        }

        sealed class DateTimeOnXAxisAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Date Time on X Axis"; }
            }

            public override string Description
            {
                get { return "Configures the X Axis to display labels in date time format."; }
            }

            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Only the major division labels of the first X axis get the date-time format;
                // minor divisions and the Y axis keep their formats.
                xAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "hh:mm:ss");
            }
        }

        sealed class DateTimeOnYAxisAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Date Time on Y Axis"; }
            }

            public override string Description
            {
                get { return "Configures the Y Axis to display labels in date time format."; }
            }

            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Only the major division labels of the first Y axis get the date-time format; the
                // X axis is untouched.
                yAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "hh:mm:ss");
            }
        }

        sealed class ElapsedTimeOnXAxisAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Elapsed Time on X Axis"; }
            }

            public override string Description
            {
                get { return "Configures the X Axis to display labels in elapsed time format."; }
            }

            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Only the major division labels of the first X axis switch to elapsed-time
                // formatting with this pattern.
                xAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.ElapsedTime,
                                                                    @"E:d\.hh\:mm\:ss");
            }
        }

        sealed class ElapsedTimeOnYAxisAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Elapsed Time on Y Axis"; }
            }

            public override string Description
            {
                get { return "Configures the Y Axis to display labels in elapsed time format."; }
            }

            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Only the major division labels of the first Y axis switch to elapsed-time
                // formatting with this pattern.
                yAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.ElapsedTime,
                                                                    @"E:d\.hh\:mm\:ss");
            }
        }

        #endregion

        #region Utilities

        const string PropertyNameAnnotations = "Annotations";

		/// <summary>
		/// Resets the Range property through its descriptor, so the axis returns to its default
		/// range. If the axis type has no property named Range, nothing happens.
		/// </summary>
		protected void ResetAxisRange(Axis axis)
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties(axis)["Range"];
			if (pd != null)
				pd.ResetValue(axis);
		}

		/// <summary>
		/// Fills the four outputs from the component. The graph is the component cast to IXYGraph;
		/// plot, xAxis and yAxis are the first entries of their collections. Each output stays null
		/// when the cast fails, its collection is empty, or the first plot is not an XYPlot. For
		/// example, a graph with one plot, two X axes and no Y axes yields that plot and the first
		/// X axis, with yAxis null.
		/// </summary>
		protected void GetGraphComponents(IComponent component, out IXYGraph graph, out XYPlot plot, out XAxis xAxis, out YAxis yAxis)
		{
			graph = null;
			plot = null;
			xAxis = null;
			yAxis = null;

			graph = component as IXYGraph;
			if (graph != null)
			{
                System.Collections.IList plots = graph.GetPlotCollection();
                // The plot collection is checked for null, while XAxes and YAxes are used without
                // a null check.
                if ((plots != null) && (plots.Count > 0))
                    plot = plots[0] as XYPlot;
				if (graph.XAxes.Count > 0)
					xAxis = graph.XAxes[0];
				if (graph.YAxes.Count > 0)
					yAxis = graph.YAxes[0];
			}
        }

        /// <summary>
        /// After values are reset, an unsited component also has the ranges of its first X and Y
        /// axes reset; sited components skip this step.
        /// </summary>
        protected override void OnAfterResetValues(IComponent component)
        {
            base.OnAfterResetValues(component);

            IXYGraph graph;
            XYPlot plot;
            XAxis xAxis;
            YAxis yAxis;
            this.GetGraphComponents(component, out graph, out plot, out xAxis, out yAxis);

            if (component.Site == null)
            {
                this.ResetAxisRange(xAxis);
                this.ResetAxisRange(yAxis);
            }
        }

        #endregion
    }
}
