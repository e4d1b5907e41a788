using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.Converters;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI {
	/// <summary>
	/// Represents the intensity plot that can be added to an intensity graph.
	/// </summary>
	[DebuggerDisplay("\\{XAxis={XAxis} YAxis={YAxis}}")]
	[DesignerAttribute("NationalInstruments.UI.Internal.Design.IntensityPlotDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(IDesigner))]
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public class IntensityPlot : ControlEntity, ICloneable, ILegendItemSource {
		/// <overload>
		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityPlot"/> class.
		/// </summary>
		/// </overload>
		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityPlot"/> class.
		/// </summary>
		public IntensityPlot() {
			// The element's events are routed to this wrapper's public events. Every other
			// constructor chains to this one, so the routing is in place before any axis or colour
			// scale is assigned.
			IntensityPlotElement.BeforeDraw += new ControlElementDrawEventHandler(IntensityPlotElement_BeforeDraw);
			IntensityPlotElement.AfterDraw += new ControlElementDrawEventHandler(IntensityPlotElement_AfterDraw);
			// DataChanged and LegendItemChanged are forwarded with empty args, so the element's
			// own args never reach public subscribers.
			IntensityPlotElement.DataChanged += new ControlElementEventHandler(IntensityPlotElement_DataChanged);
			IntensityPlotElement.LegendItemChanged += new EventHandler(IntensityPlotElement_LegendItemChanged);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityPlot"/> class with the specified x-axis, 
		/// y-axis and color-scale.
		/// </summary>
		/// <param name="xAxis">The x-axis to assign to the plot.</param>
		/// <param name="yAxis">The y-axis to assign to the plot.</param>
		/// <param name="colorScale">The color-scale to assign to the plot.</param>
		public IntensityPlot(IntensityXAxis xAxis, IntensityYAxis yAxis, ColorScale colorScale) : this() {
			// All three arguments are checked before any of them is assigned, so a null argument
			// leaves the plot with its default axes and colour scale rather than a partial set.
			if (xAxis == null) {
				throw ExceptionBuilderBase.ArgumentNull("xAxis");
			}

			if (yAxis == null) {
				throw ExceptionBuilderBase.ArgumentNull("yAxis");
			}

			if (colorScale == null) {
				throw ExceptionBuilderBase.ArgumentNull("colorScale");
			}

			// Assignment goes through the public setters, which store the argument's element
			// rather than the wrapper object.
			XAxis = xAxis;
			YAxis = yAxis;
			ColorScale = colorScale;
		}

		#region Public Properties (19)
		
		/// <summary>
		/// Gets or sets the x-axis for the plot.
		/// </summary>
		/// <value>
		/// An <see cref="IntensityXAxis"/> that specifies the x-axis for the plot.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.XAxes"/>
		[Category("Axes")]
		[Description("The x-axis for the plot.")]
		[TypeConverter(typeof(IntensityPlotXAxisConverter))]
		public IntensityXAxis XAxis {
			get {
				ThrowExceptionIfDisposed();

				// The plot stores axis elements, not axis wrappers. The wrapper is recovered from
				// the element's Object, and the result is null if no axis is set or the object is
				// not an IntensityXAxis.
				if (IntensityPlotElement.XAxis != null) {
					return IntensityPlotElement.XAxis.Object as IntensityXAxis;
				}
				else {
					return null;
				}
			}
			set {
				ThrowExceptionIfDisposed();

				// Assigning an axis whose element is not an XAxisElement stores null through the
				// cast, the same as assigning null.
				if(value != null) {
					IntensityPlotElement.XAxis = value.Element as XAxisElement;
				}
				else {
					IntensityPlotElement.XAxis = null;
				}
			}
		}
		private bool ShouldSerializeXAxis() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyXAxis);
		}
		private void ResetXAxis() {
			// Reset prefers the owning graph's first x-axis. The stored value is reset only when
			// the plot has no intensity-graph owner or that graph has no x-axes.
			IIntensityGraph graph = Owner as IIntensityGraph;
			if (graph != null && graph.XAxes.Count > 0) {
				// Reset goes through the public setter, so it throws ObjectDisposedException like
				// any other assignment.
				XAxis = graph.XAxes[0];
			}
			else {
				IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyXAxis);
			}
		}

		/// <summary>
		/// Gets or sets the y-axis for the plot.
		/// </summary>
		/// <value>
		/// An <see cref="IntensityYAxis"/> that specifies the y-axis for the plot.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.YAxes"/>
		[Category("Axes")]
		[Description("The y-axis for the plot.")]
		[TypeConverter(typeof(IntensityPlotYAxisConverter))]
		public IntensityYAxis YAxis {
			get {
				ThrowExceptionIfDisposed();

				// This is the y-axis counterpart of the XAxis getter. The result is null when
				// unset or when the element's object is of another type.
				if (IntensityPlotElement.YAxis != null) {
					return IntensityPlotElement.YAxis.Object as IntensityYAxis;
				}
				else {
					return null;
				}
			}
			set {
				ThrowExceptionIfDisposed();

				// A value whose element is not a YAxisElement is stored as null through the cast.
				if(value != null) {
					IntensityPlotElement.YAxis = value.Element as YAxisElement;
				}
				else {
					IntensityPlotElement.YAxis = null;
				}
			}
		}
		private bool ShouldSerializeYAxis() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyYAxis);
		}
		private void ResetYAxis() {
			// This follows the same fallback as ResetXAxis, using the graph's first y-axis.
			IIntensityGraph graph = Owner as IIntensityGraph;
			if (graph != null && graph.YAxes.Count > 0) {
				YAxis = graph.YAxes[0];
			}
			else {
				IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyYAxis);
			}
		}

		/// <summary>
		/// Gets or sets the color-scale for the plot.
		/// </summary>
		/// <value>
		/// A <see cref="ColorScale"/> that specifies the color-scale for the plot.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="IntensityGraph.ColorScales"/>
		[Category("Axes")]
		[Description("The color-scale for the plot.")]
		[TypeConverter(typeof(IntensityPlotColorScaleConverter))]
		public ColorScale ColorScale {
			get {
				ThrowExceptionIfDisposed();
				
				// The result is null when no colour scale is set, or when the element's object is
				// not a ColorScale.
				if (IntensityPlotElement.ColorScale != null) {
					return IntensityPlotElement.ColorScale.Object as ColorScale;
				} else {
					return null;
				}
			}
			set {
				ThrowExceptionIfDisposed();

				// A value whose element is not a ColorScaleElement is stored as null through the
				// cast.
				if(value != null) {
					IntensityPlotElement.ColorScale = value.Element as ColorScaleElement;
				}
				else {
					IntensityPlotElement.ColorScale = null;
				}
			}
		}
		private bool ShouldSerializeColorScale() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyColorScale);
		}
		private void ResetColorScale() {
			// This follows the same fallback, using the graph's first colour scale.
			IIntensityGraph graph = Owner as IIntensityGraph;
			if (graph != null && graph.ColorScales.Count > 0) {
				ColorScale = graph.ColorScales[0];
			}
			else {
				IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyColorScale);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the plot data is used to calculate the range 
		/// of <see cref="XAxis"/>.
		/// </summary>
		/// <value>
		/// <b>true</b> if the plot data is used to calculate the range of <see cref="XAxis"/>; 
		/// otherwise, <b>false</b>. The default is <b>true</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("Determines whether the plot data is used to calculate the range of the x-axis.")]
		[DefaultValue(true)]
		public bool CanScaleXAxis {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.CanScaleXAxis;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.CanScaleXAxis = value;
			}
		}
		private void ResetCanScaleXAxis() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyCanScaleXAxis);
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the plot data is used to calculate the range 
		/// of <see cref="YAxis"/>.
		/// </summary>
		/// <value>
		/// <b>true</b> if the plot data is used to calculate the range of <see cref="YAxis"/>; 
		/// otherwise, <b>false</b>. The default is <b>true</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("Determines whether the plot data is used to calculate the range of the y-axis.")]
		[DefaultValue(true)]
		public bool CanScaleYAxis {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.CanScaleYAxis;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.CanScaleYAxis = value;
			}
		}
		private void ResetCanScaleYAxis() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyCanScaleYAxis);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the plot data is used to calculate the range of <see cref="ColorScale"/>.
		/// </summary>
		/// <value>
		/// <b>true</b> if the plot data is used to calculate the range of <see cref="ColorScale"/>; 
		/// otherwise, <b>false</b>. The default is <b>true</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("Determines whether the plot data is used to calculate the range of the color-scale.")]
		[DefaultValue(true)]
		public bool CanScaleColorScale {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.CanScaleColorScale;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.CanScaleColorScale = value;
			}
		}
		private void ResetCanScaleColorScale() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyCanScaleColorScale);
		}

		/// <summary>
		/// Gets the number of X data points in the current history.
		/// </summary>
		/// <value>
		/// An integer that specifies the number of X data points in the current history.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HistoryCountX {
			get {
				ThrowExceptionIfDisposed();
                
				return IntensityPlotElement.HistoryCountX;
			}
		}

		/// <summary>
		/// Gets the number of Y data points in the current history.
		/// </summary>
		/// <value>
		/// An integer that specifies the number of Y data points in the current history.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HistoryCountY {
			get {
				ThrowExceptionIfDisposed();
                
				return IntensityPlotElement.HistoryCountY;
			}
		}
		
		/// <summary>
		/// Gets or sets the maximum number of X data points stored in the history when appending data.
		/// </summary>
		/// <value>
		/// An integer that specifies the maximum number of X data points stored in the history when appending data. The default is 1024.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("The maximum number of X data points stored in the history when appending data.")]
		public int HistoryCapacityX {
			get {
				ThrowExceptionIfDisposed();
                
				return IntensityPlotElement.HistoryCapacityX;
			}
			set {
				ThrowExceptionIfDisposed();

				// Zero and negative capacities are rejected here, before the element sees them.
				// There is no upper bound check at this level.
				if (value <= 0) {
					throw ExceptionBuilder.HistoryCapacityOutOfRange("value");
				}

				IntensityPlotElement.HistoryCapacityX = value;
			}
		}
		private bool ShouldSerializeHistoryCapacityX() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyHistoryCapacityX);
		}
		private void ResetHistoryCapacityX() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyHistoryCapacityX);
		}

		/// <summary>
		/// Gets or sets the maximum number of Y data points stored in the history when appending data.
		/// </summary>
		/// <value>
		/// An integer that specifies the maximum number of Y data points stored in the history when appending data. The default is 1024.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("The maximum number of Y data points stored in the history when appending data.")]
		public int HistoryCapacityY {
			get {
				ThrowExceptionIfDisposed();
                
				return IntensityPlotElement.HistoryCapacityY;
			}
			set {
				ThrowExceptionIfDisposed();

				// Same rule as HistoryCapacityX: the capacity must be at least 1.
				if (value <= 0) {
					throw ExceptionBuilder.HistoryCapacityOutOfRange("value");
				}

				IntensityPlotElement.HistoryCapacityY = value;
			}
		}
		private bool ShouldSerializeHistoryCapacityY() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyHistoryCapacityY);
		}
		private void ResetHistoryCapacityY() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyHistoryCapacityY);
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether plot data tooltips appear when the mouse hovers over a data point.
		/// </summary>
		/// <value>
		/// <b>true</b> if plot data tooltips appear when the mouse hovers over a data point; 
		/// otherwise, <b>false</b>. The default is <b>true</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("Determines if plot data tooltips are shown when the mouse hovers over a data point.")]
		[ControlType(ControlType.WindowsForms)]
		public bool ToolTipsEnabled {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.ToolTipsEnabled;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.ToolTipsEnabled = value;
			}
		}
		private bool ShouldSerializeToolTipsEnabled() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipsEnabled);
		}
		private void ResetToolTipsEnabled() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipsEnabled);
		}
		
		/// <summary>
		/// Gets or sets the format of the x data value in a plot data tooltip.
		/// For example, if you specify "@x={0:N3}", the x data value:
		/// 12.3753745 is shown as "x=12.375" in the plot data tooltip.
		/// </summary>
		/// <value>
		/// A <see cref="FormatString"/> that specifies the format of the x data value in a plot data tooltip. 
		/// The default is Undefined.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[ControlType(ControlType.WindowsForms)]
		[Description("Specifies the format of the x data value in a plot data tooltip.")]
        // turn off serialization and reset to prevent default instances from being 
        // saved to .designer.cs files (serialization) and the default instances from 
        // being used in the derived tooltip format.
        [AmbientValue(null)]
		public FormatString ToolTipXFormat {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.ToolTipXFormat;

			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.ToolTipXFormat = value;
			}
		}
		private bool ShouldSerializeToolTipXFormat() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipXFormat);
		}

		private void ResetToolTipXFormat() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipXFormat);
		}

		/// <summary>
		/// Gets or sets the format of the y data value in a plot data tooltip.
		/// For example, if you specify "@y={0:N3}", the y data value:
		/// 12.3753745 is shown as "y=12.375" in the plot data tooltip.
		/// </summary>
		/// <value>
		/// A <see cref="FormatString"/> that specifies the format of the y data value in a plot data tooltip. 
		/// The default is Undefined.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[ControlType(ControlType.WindowsForms)]
		[Description("Specifies the format of the y data value in a plot data tooltip.")]
        // turn off serialization and reset to prevent default instances from being 
        // saved to .designer.cs files (serialization) and the default instances from 
        // being used in the derived tooltip format.
        [AmbientValue(null)]
		public FormatString ToolTipYFormat {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.ToolTipYFormat;

			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.ToolTipYFormat = value;
			}
		}
		private bool ShouldSerializeToolTipYFormat() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipYFormat);
		}

		private void ResetToolTipYFormat() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipYFormat);
		}

		/// <summary>
		/// Gets or sets the format of the z data value in a plot data tooltip.
		/// For example, if you specify "@z={0:N3}", the z data value:
		/// 12.3753745 is shown as "z=12.375" in the plot data tooltip.
		/// </summary>
		/// <value>
		/// A <see cref="FormatString"/> that specifies the format of the z data value in a plot data tooltip. 
		/// The default is Undefined.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[ControlType(ControlType.WindowsForms)]
		[Description("Specifies the format of the z data value in a plot data tooltip.")]
        // turn off serialization and reset to prevent default instances from being 
        // saved to .designer.cs files (serialization) and the default instances from 
        // being used in the derived tooltip format.
        [AmbientValue(null)]
		public FormatString ToolTipZFormat {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.ToolTipZFormat;

			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.ToolTipZFormat = value;
			}
		}
		private bool ShouldSerializeToolTipZFormat() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyToolTipZFormat);
		}

		private void ResetToolTipZFormat() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyToolTipZFormat);
		}

		/// <summary>
		/// Gets or sets the default value that is used for the starting x value.
		/// </summary>
		/// <value>
		/// A double that specifies the default value that is used for the starting x value.
		/// Specifies a valid, finite floating-point number within the range of System.Double.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value is <see cref="Double.NaN"/>, <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// </exception>
		/// <seealso cref="DefaultXIncrement"/>
		[Category("Behavior")]
		[Description("The default value that is used for the starting x value.")]
		public double DefaultXStart {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.DefaultXStart;
			}
			set {
				ThrowExceptionIfDisposed();
				
				// NaN and both infinities are rejected. Any finite value, including negative
				// values and zero, is accepted as a start.
				if (MathInternal.IsSpecialValue(value)) {
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				IntensityPlotElement.DefaultXStart = value;
			}
		}
		private bool ShouldSerializeDefaultXStart() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultXStart);
		}
		private void ResetDefaultXStart() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultXStart);
		}
		
		/// <summary>
		/// Gets or sets the default value to use to increment x values.
		/// </summary>
		/// <value>
		/// A double that specifies the default value to use to increment x values.
		/// The default value is 1.
		/// Specifies a valid, finite positive floating-point number within the range of System.Double.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// value is <see cref="Double.NaN"/>, <see cref="Double.NegativeInfinity"/>, 
		/// <see cref="Double.PositiveInfinity"/>, or less than or equal to 0.
		/// 
		/// -or-
		/// 
		/// The specified value is greater than the difference between the maximum and
		/// minimum values that can be represented by Double.</exception>
		/// <seealso cref="DefaultXStart"/>
		[Category("Behavior")]
		[Description("The default value to use to increment x values.")]
		public double DefaultXIncrement {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.DefaultXIncrement;
			}
			set {
				ThrowExceptionIfDisposed();
				
				// NaN and infinity are checked first, so a NaN increment reports the NaN error.
				// NaN would otherwise also fail the positivity test below, since every comparison
				// with NaN is false.
				if (MathInternal.IsSpecialValue(value)) {
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				// The increment must be strictly positive. Zero would put every sample at the same
				// coordinate, and a negative value would reverse the axis order.
				if (value <= 0.0) {
					throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("value");
				}

				IntensityPlotElement.DefaultXIncrement = value;
			}
		}
		private bool ShouldSerializeDefaultXIncrement() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultXIncrement);
		}
		private void ResetDefaultXIncrement() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultXIncrement);
		}

		/// <summary>
		/// Gets or sets the default value that is used for the starting y value.
		/// </summary>
		/// <value>
		/// A double that specifies the default value that is used for the starting y value.
		/// Specifies a valid, finite floating-point number within the range of System.Double.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// value is <see cref="Double.NaN"/>, <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// </exception>
		/// <seealso cref="DefaultYIncrement"/>
		[Category("Behavior")]
		[Description("The default value that is used for the starting y value.")]
		public double DefaultYStart {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.DefaultYStart;
			}
			set {
				ThrowExceptionIfDisposed();
				
				// Same rule as DefaultXStart: any finite value is accepted.
				if (MathInternal.IsSpecialValue(value)) {
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				IntensityPlotElement.DefaultYStart = value;
			}
		}
		private bool ShouldSerializeDefaultYStart() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultYStart);
		}
		private void ResetDefaultYStart() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultYStart);
		}
		
		/// <summary>
		/// Gets or sets the default value to use to increment y values.
		/// </summary>
		/// <value>
		/// A double that specifies the default value to use to increment y values.
		/// The default value is 1.
		/// Specifies a valid, finite positive floating-point number within the range of System.Double.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// value is <see cref="Double.NaN"/>, <see cref="Double.NegativeInfinity"/>, 
		/// <see cref="Double.PositiveInfinity"/>, or less than or equal to 0.
		/// 
		/// -or-
		/// 
		/// The specified value is greater than the difference between the maximum and
		/// minimum values that can be represented by Double.</exception>
		/// <seealso cref="DefaultYStart"/>
		[Category("Behavior")]
		[Description("The default value to use to increment y values.")]
		public double DefaultYIncrement {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.DefaultYIncrement;
			}
			set {
				ThrowExceptionIfDisposed();
				
				// This uses the same order as DefaultXIncrement, checking special values before
				// the sign.
				if (MathInternal.IsSpecialValue(value)) {
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				// The increment must be strictly positive, as for x.
				if (value <= 0.0) {
					throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("value");
				}

				IntensityPlotElement.DefaultYIncrement = value;
			}
		}
		private bool ShouldSerializeDefaultYIncrement() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultYIncrement);
		}
		private void ResetDefaultYIncrement() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyDefaultYIncrement);
		}
		
		/// <summary>
		/// Gets or sets a value indicating how the data is interpolated for each pixel.
		/// </summary>
		/// <value>
		/// <b>true</b> to use interpolation of the plot data for each pixel; <b>false</b> to 
		/// use nearest-neighbor for each pixel.
		/// The default is <b>true</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Behavior")]
		[Description("Determines how the data is interpolated for each pixel.")]
		public bool PixelInterpolation {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.PixelInterpolation;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.PixelInterpolation = value;
			}
		}
		private bool ShouldSerializePixelInterpolation() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyPixelInterpolation);
		}
		private void ResetPixelInterpolation() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.IntensityPlotElement.PropertyPixelInterpolation);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the plot is drawn to an off-screen bitmap and then to the screen.
		/// </summary>
		/// <value>
		/// <b>true</b> if the plot is drawn to an off-screen bitmap and then to the screen; otherwise, 
		/// <b>false</b>. The default is <b>false</b>.
		/// </value>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		[Category("Appearance")]
		[Description("Determines whether the plot is drawn to an off-screen buffer and then to the screen.")]
		public bool SmoothUpdates {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.SmoothUpdates;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.SmoothUpdates = value;
			}
		}
		private bool ShouldSerializeSmoothUpdates() {
			return IntensityPlotElement.ShouldSerializeValue(NationalInstruments.UI.Internal.PlotElement.PropertySmoothUpdates);
		}
		private void ResetSmoothUpdates() {
			IntensityPlotElement.ResetValue(NationalInstruments.UI.Internal.PlotElement.PropertySmoothUpdates);
		}

		/// <summary>
		/// Gets or sets a value indicating whether cursors can snap to data in the plot.
		/// </summary>
		/// <returns><see langword="true" /> if cursors can snap to data in the plot; otherwise, <see langword="false" />. The default is <see langword="true" />.
		/// </returns>
		/// <exception cref="ObjectDisposedException">The entity has been disposed. </exception>
		/// <seealso cref="Graph.Cursors"/>
		/// <seealso cref="Cursor.IsSnappedToPlot"/>
		/// <seealso cref="Cursor.SnapToPlot"/>
		[Category("Behavior")]
		[Description("A value indicating whether cursors can snap to this plot.")]
		public bool Snappable {
			get {
				ThrowExceptionIfDisposed();
				
				return IntensityPlotElement.Snappable;
			}
			set {
				ThrowExceptionIfDisposed();
				
				IntensityPlotElement.Snappable = value;
			}
		}
		private bool ShouldSerializeSnappable() {
			return IntensityPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertySnappable);
		}
		private void ResetSnappable() {
			IntensityPlotElement.ResetValue(CartesianPlotElement.PropertySnappable);
		}

		#endregion // Public Properties (19)

		#region Public Methods (19)
		
		/// <summary>
		/// Clears the data from the plot.
		/// </summary>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void ClearData() {
			ThrowExceptionIfDisposed();
			
			// Clearing does not check the axes, so it works on a plot with no axes or colour scale
			// set.
			IntensityPlotElement.ClearData();
		}


		/// <summary>
		/// Maps the specified point in plot data coordinates to plot drawing coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="xData">A double that specifies the x-value of the point in plot data coordinates to map.</param>
		/// <param name="yData">A double that specifies the y-value of the point in plot data coordinates to map.</param>
		/// <returns>
		/// A <see cref="PointF"/> that specifies the point in plot drawing coordinates that corresponds to the specified point in plot data coordinates.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="MapDataPoints(Rectangle,out double[],out double[],out double[,])"/>
		public PointF MapDataPoint(Rectangle bounds, double xData, double yData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();
			
			// The conversion itself is done by the element. This method adds only the disposed and
			// axis checks.
			return IntensityPlotElement.MapIntensityDataPoint(bounds, xData, yData);
		}

		/// <overloads>
		/// <summary>
		/// Maps all data points in the plot from data coordinates to pixel coordinates.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Maps all data points in the plot from data coordinates to pixel coordinates.
		/// </summary>
		/// <param name="bounds">A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.</param>
		/// <param name="mappedXData">
		/// A double[] that specifies the x-values of the points in plot drawing coordinates that correspond to the points in plot data coordinates.
		/// </param>
		/// <param name="mappedYData">
		/// A double[] that specifies the y-values of the points in plot drawing coordinates that correspond to the points in plot data coordinates.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values corresponding with 
		/// each point specified in the mappedXData and mappedYData arrays.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="ClipDataPoints(out double[],out double[],out double[,])"/>
		/// <seealso cref="MapDataPoint"/>
		public void MapDataPoints(Rectangle bounds, out double[] mappedXData, out double[] mappedYData, out double[,] clippedZData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			// The plot's stored data is mapped. This overload leaves the clipping choice to the
			// element, and the next overload lets the caller choose.
			IntensityPlotElement.MapIntensityDataPoints(bounds, out mappedXData, out mappedYData, out clippedZData);
		}

		/// <summary>
		/// Maps all data points in the plot from data coordinates to pixel coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="clipData">
		/// <b>true</b> to clip the plot; otherwise, <b>false</b>.
		/// </param>
		/// <param name="mappedXData">
		/// A double[] that specifies the x-values of the points in plot drawing coordinates that correspond to the points in plot data coordinates.
		/// </param>
		/// <param name="mappedYData">
		/// A double[] that specifies the y-values of the points in plot drawing coordinates that correspond to the points in plot data coordinates.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values corresponding with 
		/// each point specified in the mappedXData and mappedYData arrays.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="ClipDataPoints(out double[],out double[],out double[,])"/>
		/// <seealso cref="MapDataPoint"/>
		public void MapDataPoints(Rectangle bounds, out double[] mappedXData, out double[] mappedYData, out double[,] clippedZData, bool clipData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			IntensityPlotElement.MapIntensityDataPoints(bounds, out mappedXData, out mappedYData, out clippedZData, clipData);
		}

		/// <summary>
		/// Maps all data points of the specified arrays from data coordinates to pixel coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="xData">
		/// A double[] that specifies the x-data that is mapped to plot drawing coordinates.
		/// </param>
		/// <param name="yData">
		/// A double[] that specifies the y-data that is mapped to plot drawing coordinates.
		/// </param>
		/// <param name="zData">
		/// A double[,] that specifies the z-data that is clipped to the ranges of the plot's x-axis and y-axis.
		/// </param>
		/// <param name="mappedXData">
		/// A double[] that specifies the x-values of the points in plot drawing coordinates that correspond to
		/// the points in plot data coordinates passed in <paramref name="xData"/>.
		/// </param>
		/// <param name="mappedYData">
		/// A double[] that specifies the y-values of the points in plot drawing coordinates that correspond to
		/// the points in plot data coordinates passed in <paramref name="yData"/>.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values corresponding with 
		/// each point specified in the mappedXData and mappedYData arrays.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="xData"/> is <b>null</b>; or
		/// <paramref name="yData"/> is <b>null</b>; or
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="xData"/> is not the same length as "zData.GetLength(0)"; or
		/// <paramref name="yData"/> is not the same length as "zData.GetLength(1)".
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="ClipDataPoints(double[],double[],double[,],out double[],out double[],out double[,])"/>
		/// <seealso cref="MapDataPoint"/>
		public void MapDataPoints(Rectangle bounds, double[] xData, double[] yData, double[,] zData, out double[] mappedXData, out double[] mappedYData, out double[,] clippedZData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			// The null checks come after axis validation, so a plot without axes reports that
			// before any argument problem.
			if (xData == null) {
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}

			if (yData == null) {
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// Dimension 0 of zData is paired with x and dimension 1 with y. For example, xData of
			// length 3 and yData of length 5 need a zData[3,5].
			if (xData.Length != zData.GetLength(0)) {
				throw ExceptionBuilder.DataLengthMismatch("xData", "zData");
			}

			if (yData.Length != zData.GetLength(1)) {
				throw ExceptionBuilder.DataLengthMismatch("yData", "zData");
			}

			// Only the caller's arrays are mapped. The plot's stored data is not read or changed.
			IntensityPlotElement.MapIntensityDataPoints(bounds, xData, yData, zData, out mappedXData, out mappedYData, out clippedZData);
		}

		/// <summary>
		/// Maps all data points of the specified arrays from data coordinates to pixel coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="xData">
		/// A double[] that specifies the x-data that is mapped to plot drawing coordinates.
		/// </param>
		/// <param name="yData">
		/// A double[] that specifies the y-data that is mapped to plot drawing coordinates.
		/// </param>
		/// <param name="zData">
		/// A double[,] that specifies the z-data that is clipped to the ranges of the plot's x-axis and y-axis.
		/// </param>
		/// <param name="mappedXData">
		/// A double[] that specifies the x-values of the points in plot drawing coordinates that correspond to
		/// the points in plot data coordinates passed in <paramref name="xData"/>.
		/// </param>
		/// <param name="mappedYData">
		/// A double[] that specifies the y-values of the points in plot drawing coordinates that correspond to
		/// the points in plot data coordinates passed in <paramref name="yData"/>.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values corresponding with 
		/// each point specified in the mappedXData and mappedYData arrays.
		/// </param>
		/// <param name="clipData">
		/// <b>true</b> to clip the plot; otherwise, <b>false</b>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="xData"/> is <b>null</b>; or
		/// <paramref name="yData"/> is <b>null</b>; or
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="xData"/> is not the same length as "zData.GetLength(0)"; or
		/// <paramref name="yData"/> is not the same length as "zData.GetLength(1)".
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="ClipDataPoints(double[],double[],double[,],out double[],out double[],out double[,])"/>
		/// <seealso cref="MapDataPoint"/>
		public void MapDataPoints(Rectangle bounds, double[] xData, double[] yData, double[,] zData, out double[] mappedXData, out double[] mappedYData, out double[,] clippedZData, bool clipData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			if (xData == null) {
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}

			if (yData == null) {
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// This has the same shape rule as the overload without clipData: xData matches
			// dimension 0 and yData matches dimension 1.
			if (xData.Length != zData.GetLength(0)) {
				throw ExceptionBuilder.DataLengthMismatch("xData", "zData");
			}

			if (yData.Length != zData.GetLength(1)) {
				throw ExceptionBuilder.DataLengthMismatch("yData", "zData");
			}

			IntensityPlotElement.MapIntensityDataPoints(bounds, xData, yData, zData, out mappedXData, out mappedYData, out clippedZData, clipData);
		}

		/// <summary>
		/// Maps the specified range in plot data coordinates to plot drawing coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="xRange">A <see cref="Range"/> that represents the x-range to map to drawing coordinates.</param>
		/// <param name="yRange">A <see cref="Range"/> that represents the y-range to map to drawing coordinates.</param>
		/// <returns>
		/// A <see cref="RectangleF"/> that represents the mapped range in plot drawing coordinates that corresponds to the specified range in plot data coordinates.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="xRange"/> is <b>null</b>; or
		/// <paramref name="yRange"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="xRange"/> is not the same as <see cref="XAxis"/>.Range; or 
		/// <paramref name="yRange"/> is not the same as <see cref="YAxis"/>.Range.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		public RectangleF MapRange(Rectangle bounds, Range xRange, Range yRange) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			// Both ranges must be non-null. Any check that the ranges match the axes is left to
			// the element.
			if (xRange == null) {
				throw ExceptionBuilderBase.ArgumentNull("xRange");
			}

			if (yRange == null) {
				throw ExceptionBuilderBase.ArgumentNull("yRange");
			}

			return IntensityPlotElement.MapRange(bounds, xRange, yRange);
		}

		/// <summary>
		/// Inverse maps the specified point in plot drawing coordinates to plot data coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="point">A <see cref="PointF"/> that represents the point in plot drawing coordinates to inverse map to plot data coordinates.</param>
		/// <param name="xData">A double that specifies the x-value of the inverse mapped point in plot data coordinates.</param>
		/// <param name="yData">A double that specifies the y-value of the inverse mapped point in plot data coordinates.</param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="point"/> is not within the plot drawing area specified in the <paramref name="bounds"/> parameter.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="point"/> results in a point that is outside the range of the plot's x-axis and y-axis.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="InverseMapDataPoints"/>
		public void InverseMapDataPoint(Rectangle bounds, PointF point, out double xData, out double yData) {
			// Inverse mapping needs valid axes too, because the axis ranges define the data values
			// that the pixels map back to.
			ThrowExceptionIfDisposed();

			ValidateXYAxes();
			
			IntensityPlotElement.InverseMapIntensityDataPoint(bounds, point, out xData, out yData);
		}

		/// <summary>
		/// Inverse maps all data points of the specified arrays from pixel coordinates to data coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="mappedXData">
		/// A double[] that specifies the x-values of the points in plot drawing coordinates 
		/// that are inverse mapped to plot data coordinates.
		/// </param>
		/// <param name="mappedYData">
		/// A double[] that specifies the y-values of the points in plot drawing coordinates 
		/// that are inverse mapped to plot data coordinates.
		/// </param>
		/// <param name="xData">
		/// A double[] that specifies the x-values of the inverse mapped points in plot data
		/// coordinates that correspond to the points in plot drawing coordinates passed in <paramref name="mappedXData"/>.
		/// </param>
		/// <param name="yData">
		/// A double[] that specifies the y-values of the inverse mapped points in plot data
		/// coordinates that correspond to the points in plot drawing coordinates passed in <paramref name="mappedYData"/>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="mappedXData"/> is <b>null</b>; or
		/// <paramref name="mappedYData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="mappedXData"/> is not the same length as <paramref name="mappedYData"/>.
		/// 
		/// -or-
		/// 
		/// One or more of the points specified in <paramref name="mappedXData"/> and <paramref name="mappedYData"/>
		/// are not within the plot drawing area specified in the <paramref name="bounds"/> parameter.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// One or more of the points specified in <paramref name="mappedXData"/> and <paramref name="mappedYData"/>
		/// result in points that are outside the range of the plot's x-axis and y-axis.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="InverseMapDataPoint"/>
		public void InverseMapDataPoints(Rectangle bounds, double[] mappedXData, double[] mappedYData, out double[] xData, out double[] yData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			// Only null is checked here. Comparing the two array lengths and checking that points
			// lie inside bounds are left to the element.
			if (mappedXData == null) {
				throw ExceptionBuilderBase.ArgumentNull("mappedXData");
			}

			if (mappedYData == null) {
				throw ExceptionBuilderBase.ArgumentNull("mappedYData");
			}

			IntensityPlotElement.InverseMapIntensityDataPoints(bounds, mappedXData, mappedYData, out xData, out yData);
		}

		/// <summary>
		/// Inverse maps the specified range in plot drawing coordinates to plot data coordinates.
		/// </summary>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> that specifies the size of the area used to draw the plot.
		/// </param>
		/// <param name="rectangle">The rectangle in plot drawing coordinates to inverse map to plot data coordinates.</param>
		/// <param name="xRange">A <see cref="Range"/> that represents the x-range of the inverse mapped range in plot data coordinates.</param>
		/// <param name="yRange">A <see cref="Range"/> that represents the y-range of the inverse mapped range in plot data coordinates.</param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="xRange"/> is <b>null</b>; or
		/// <paramref name="yRange"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="rectangle"/> is outside the range of the plot's x-axis or y-axis.
		/// </exception>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="Axis.ConstrainRange"/>
		public void InverseMapRange(Rectangle bounds, RectangleF rectangle, out Range xRange, out Range yRange) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			// The element takes the rectangle before the bounds, which is the reverse of this
			// method's parameter order.
			IntensityPlotElement.InverseMapRange(rectangle, bounds, out xRange, out yRange);
		}

		/// <overloads>
		/// <summary>
		/// Clips all data points in the plot.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Clips all data points in the plot.
		/// </summary>
		/// <param name="clippedXData">
		/// A double[] that specifies the clipped x-values.
		/// </param>
		/// <param name="clippedYData">
		/// A double[] that specifies the clipped y-values.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="PlotAreaBounds">
		/// Plot.PlotAreaBounds
		/// </seealso>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="MapDataPoints(Rectangle,out double[],out double[],out double[,])"/>
		public void ClipDataPoints(out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();
			
			// This clips the plot's stored data against the current axis ranges. The axes must be
			// valid first because their ranges define the clip.
			IntensityPlotElement.ClipIntensityDataPoints(out clippedXData, out clippedYData, out clippedZData);
		}

		/// <summary>
		/// Clips all data points of the specified arrays.
		/// </summary>
		/// <param name="xData">
		/// A double[] that specifies the x-data to clip.
		/// </param>
		/// <param name="yData">
		/// A double[] that specifies the y-data to clip.
		/// </param>
		/// <param name="zData">
		/// A double[,] that specifies the z-data to clip.
		/// </param>
		/// <param name="clippedXData">
		/// A double[] that specifies the clipped x-values that correspond to the points in <paramref name="xData"/>.
		/// </param>
		/// <param name="clippedYData">
		/// A double[] that specifies the clipped y-values that correspond to the points in <paramref name="yData"/>.
		/// </param>
		/// <param name="clippedZData">
		/// A double[,] that specifies the clipped z-values that correspond to the points in 
		/// <paramref name="xData"/> and <paramref name="yData"/>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="xData"/> is <b>null</b>; or
		/// <paramref name="yData"/> is <b>null</b>; or
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="xData"/> is not the same length as "zData.GetLength(0)"; or
		/// <paramref name="yData"/> is not the same length as "zData.GetLength(1)".
		/// </exception>
		/// <seealso cref="PlotAreaBounds">
		/// Plot.PlotAreaBounds
		/// </seealso>
		/// <seealso cref="Graph.Focus"/>
		/// <seealso cref="MapDataPoints(Rectangle,double[],double[],double[,],out double[],out double[],out double[,])"/>
		public void ClipDataPoints(double[] xData, double[] yData, double[,] zData, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData) {
			ThrowExceptionIfDisposed();

			ValidateXYAxes();

			if (xData == null) {
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}

			if (yData == null) {
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// This has the same shape rule as MapDataPoints: xData pairs with dimension 0 and
			// yData with dimension 1.
			if (xData.Length != zData.GetLength(0)) {
				throw ExceptionBuilder.DataLengthMismatch("xData", "zData");
			}

			if (yData.Length != zData.GetLength(1)) {
				throw ExceptionBuilder.DataLengthMismatch("yData", "zData");
			}

			IntensityPlotElement.ClipIntensityDataPoints(xData, yData, zData, out clippedXData, out clippedYData, out clippedZData);
		}

		/// <summary>
		/// Gets the data point at the specified indices.
		/// </summary>
		/// <param name="xIndex">
		/// An int that represents the x-index of the data point to get.
		/// Specifies a valid, non-negative integer that is greater than or 
		/// equal to 0 and less than <see cref="IntensityPlot.HistoryCountX"/>.
		/// </param>
		/// <param name="yIndex">
		/// An int that represents the y-index of the data point to get.
		/// Specifies a valid, non-negative integer that is greater than or 
		/// equal to 0 and less than <see cref="IntensityPlot.HistoryCountY"/>.
		/// </param>
		/// <param name="xData">
		/// A double that represents the x-value of the data point.
		/// </param>
		/// <param name="yData">
		/// A double that represents the y-value of the data point.
		/// </param>
		/// <param name="zData">
		/// A double that represents the z-value of the data point.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="xIndex"/> is less than 0.
		/// 
		/// -or-
		/// 
		/// <paramref name="xIndex"/> is greater than or equal to <see cref="IntensityPlot.HistoryCountX"/>; or
		/// <paramref name="yIndex"/> is less than 0.
		/// 
		/// -or-
		/// 
		/// <paramref name="yIndex"/> is greater than or equal to <see cref="IntensityPlot.HistoryCountY"/>.
		/// </exception>
		/// <seealso cref="HistoryCountX"/>
		/// <seealso cref="HistoryCountY"/>
		public void GetDataPoint(int xIndex, int yIndex, out double xData, out double yData, out double zData) {
			ThrowExceptionIfDisposed();

			// Indices are checked against the current history counts on each call. A plot with no
			// data therefore rejects every index, including 0, 0.
			if (xIndex < 0 || xIndex >= HistoryCountX) {
				throw ExceptionBuilder.DataIndexOutOfRange("xIndex");
			}

			// The x index is checked first, so if both indices are bad the error names xIndex.
			if (yIndex < 0 || yIndex >= HistoryCountY) {
				throw ExceptionBuilder.DataIndexOutOfRange("yIndex");
			}
			
			// The element receives indices already known to be inside the current history.
			IntensityPlotElement.GetDataPoint(xIndex, yIndex, out xData, out yData, out zData);
		}

		/// <summary>
		/// Gets the x-values of the plot data.
		/// </summary>
		/// <returns>
		/// A double[] that specifies the plot's x-data array.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public double[] GetXData() {
			ThrowExceptionIfDisposed();
			
			// The disposed check is the only guard, so this works without axes set.
			return IntensityPlotElement.GetXData();
		}

		/// <summary>
		/// Gets the y-values of the plot data.
		/// </summary>
		/// <returns>
		/// A double[] that specifies the plot's y-data array.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public double[] GetYData() {
			ThrowExceptionIfDisposed();
			
			return IntensityPlotElement.GetYData();
		}

		/// <summary>
		/// Gets the z-values of the plot data.
		/// </summary>
		/// <returns>
		/// A double[,] that specifies the plot's z-data array.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public double[,] GetZData() {
			ThrowExceptionIfDisposed();
			
			return IntensityPlotElement.GetZData();
		}

		/// <summary>
		/// Returns the z-value closest to the specified x-value and y-value that 
		/// is plotted by this plot.
		/// </summary>
		/// <param name="xValue">
		/// A double that specifies the x-value to return the corresponding z-value for.
		/// </param>
		/// <param name="yValue">
		/// A double that specifies the y-value to return the corresponding z-value for.
		/// </param>
		/// <param name="zValue">
		/// A double that represents the z-value corresponding to the specified x-value 
		/// and y-value.
		/// </param>
		/// <returns>
		/// <b>true</b> if a z-value exists that corresponds to the specified x-value and 
		/// y-value; otherwise, <b>false</b>.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public bool TryGetZValue(double xValue, double yValue, out double zValue) {
			ThrowExceptionIfDisposed();

			// NaN or infinite coordinates are rejected before the lookup. A finite point outside
			// the data gives false rather than an exception.
			if (MathInternal.IsSpecialValue(xValue)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xData");
			}

			if (MathInternal.IsSpecialValue(yValue)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yData");
			}

			// This overload leaves the choice between interpolation and nearest neighbour to the
			// element. The other overload lets the caller choose explicitly, independent of the
			// PixelInterpolation property.
			return IntensityPlotElement.TryGetZValue(xValue, yValue, out zValue);
		}

		/// <summary>
		/// Returns the z-value closest to the specified x-value and y-value that 
		/// is plotted by this plot.
		/// </summary>
		/// <param name="xValue">
		/// A double that specifies the x-value to return the corresponding z-value for.
		/// </param>
		/// <param name="yValue">
		/// A double that specifies the y-value to return the corresponding z-value for.
		/// </param>
		/// <param name="pixelInterpolation">
		/// A boolean that specifies whether to use interpolation or nearest-neighbor to 
		/// get the z-value for the specified x-value and y-value.
		/// </param>
		/// <param name="zValue">
		/// A double that represents the z-value corresponding to the specified x-value 
		/// and y-value.
		/// </param>
		/// <returns>
		/// <b>true</b> if a z-value exists that corresponds to the specified x-value and 
		/// y-value; otherwise, <b>false</b>.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public bool TryGetZValue(double xValue, double yValue, bool pixelInterpolation, out double zValue) {
			ThrowExceptionIfDisposed();

			if (MathInternal.IsSpecialValue(xValue)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xData");
			}

			if (MathInternal.IsSpecialValue(yValue)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yData");
			}

			return IntensityPlotElement.TryGetZValue(xValue, yValue, pixelInterpolation, out zValue);
		}

		/// <summary>
		/// Formats the data points to a string for use in tooltips.
		/// </summary>
		/// <param name="xData">A double that represents the x-value.</param>
		/// <param name="yData">A double that represents the y-value.</param>
		/// <param name="zData">A double that represents the z-value.</param>
		/// <returns>
		/// A <see cref="String"/> that specifies the formatted data points to display in 
		/// tooltips. The default is <b>null</b> (<b>Nothing</b> in Visual Basic).
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <seealso cref="Graph.ShowCustomToolTip"/>
		public string FormatDataToolTip(double xData, double yData, double zData) {
			ThrowExceptionIfDisposed();

			return IntensityPlotElement.FormatDataToolTip(xData, yData, zData);
		}

		/// <overloads>
		/// <summary>
		/// Plots the specified raw data.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Plots the specified raw data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void Plot(double[,] zData) {
			ThrowExceptionIfDisposed();

			// Axes and colour scale are validated before the data. A plot without axes fails even
			// for a null zData, and reports the axis problem.
			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// Start and increment are not passed here, so placement of the data is decided by the
			// element.
			IntensityPlotElement.Plot(zData);
		}
		
		/// <summary>
		/// Plots the specified raw data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <param name="xStart">
		/// A double that specifies the starting x-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="xIncrement">
		/// A double that specifies the amount to increment the x-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="yStart">
		/// A double that specifies the starting y-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="yIncrement">
		/// A double that specifies the amount to increment the y-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="xStart"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="xIncrement"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="yStart"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="yIncrement"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="xIncrement"/> is less than or equal to 0.
		/// 
		/// -or-
		/// 
		/// <paramref name="yIncrement"/> is less than or equal to 0.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// Each start and increment is validated in argument order, x before y. The first bad
			// argument is the one reported.
			if (MathInternal.IsSpecialValue(xStart)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xStart");
			}

			if (MathInternal.IsSpecialValue(xIncrement)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xIncrement");
			}

			// A zero or negative step is rejected, as for the Default*Increment properties. For
			// example, xStart = 10 with xIncrement = 0.5 places columns at 10, 10.5, 11 and so on.
			if (xIncrement <= 0.0) {
				throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("xIncrement");
			}

			if (MathInternal.IsSpecialValue(yStart)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yStart");
			}

			if (MathInternal.IsSpecialValue(yIncrement)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yIncrement");
			}

			if (yIncrement <= 0.0) {
				throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("yIncrement");
			}

			// Every argument has been validated by this point, so the element receives only finite
			// starts and positive steps.
			IntensityPlotElement.Plot(zData, xStart, xIncrement, yStart, yIncrement);
		}
	
		/// <summary>
		/// Plots the specified raw data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <param name="transposeZData">
		/// <b>true</b> if the z-data is transposed; otherwise, <b>false</b>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void Plot(double[,] zData, bool transposeZData) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// The transposed flag only changes which array dimension is read as x. The null and
			// validity checks are the same as in the untransposed overload.
			IntensityPlotElement.Plot(zData, transposeZData);
		}
		
		/// <summary>
		/// Plots the specified raw data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <param name="xStart">
		/// A double that specifies the starting x-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="xIncrement">
		/// A double that specifies the amount to increment the x-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="yStart">
		/// A double that specifies the starting y-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="yIncrement">
		/// A double that specifies the amount to increment the y-value corresponding to 
		/// the z-data array.
		/// </param>
		/// <param name="transposeZData">
		/// <b>true</b> if the z-data is transposed; otherwise, <b>false</b>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="xStart"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="xIncrement"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="yStart"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="yIncrement"/> is <see cref="Double.NaN"/>, 
		/// <see cref="Double.NegativeInfinity"/>, or 
		/// <see cref="Double.PositiveInfinity"/>.
		/// 
		/// -or-
		/// 
		/// <paramref name="xIncrement"/> is less than or equal to 0.
		/// 
		/// -or-
		/// 
		/// <paramref name="yIncrement"/> is less than or equal to 0.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement, bool transposeZData) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// This uses the same validation sequence as the untransposed overload, so both report
			// identical errors for identical bad input.
			if (MathInternal.IsSpecialValue(xStart)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xStart");
			}

			if (MathInternal.IsSpecialValue(xIncrement)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xIncrement");
			}

			if (xIncrement <= 0.0) {
				throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("xIncrement");
			}

			if (MathInternal.IsSpecialValue(yStart)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yStart");
			}

			if (MathInternal.IsSpecialValue(yIncrement)) {
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yIncrement");
			}

			if (yIncrement <= 0.0) {
				throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("yIncrement");
			}

			IntensityPlotElement.Plot(zData, xStart, xIncrement, yStart, yIncrement, transposeZData);
		}
		
		/// <summary>
		/// Plots the values in the <b>zData</b> array on the plot appending a new X column of data.
		/// </summary>
		/// <remarks>
		/// This method resets the plot's X axis and Y axis base origin values to the values specified by the <see cref="DefaultXStart" />
		/// and <see cref="DefaultYStart" /> properties, respectively. Also, the method resets 
		/// the X axis delta and Y axis delta values to the values specified by the 
		/// <see cref="DefaultXIncrement" />and <see cref="DefaultYIncrement" /> properties respectively.
		/// 
		/// To update the data without resetting the data settings, call the other overload of this method.
		/// </remarks>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void PlotXAppend(double[,] zData) {
			// The disposed state is checked first, then the axes and colour scale, then null, and
			// then the shape against the existing history.
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// The untransposed layout is assumed, so the shape check reads Y from dimension 1.
			ValidateAppendedZDataForX(zData, false);
			
			// The shape is checked before the append, so a mismatched array never reaches the
			// element's history.
			IntensityPlotElement.PlotXAppend(zData);
		}

		/// <summary>
		/// Plots the values in the <b>zData</b> array on the plot appending a new X column of data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <param name="transposeZData">
		/// <b>true</b> if the z-data is transposed; otherwise, <b>false</b>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void PlotXAppend(double[,] zData, bool transposeZData) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// The caller's orientation flag is passed to the shape check, so the compared
			// dimension matches how the element will read the array.
			ValidateAppendedZDataForX(zData, transposeZData);

			IntensityPlotElement.PlotXAppend(zData, transposeZData);
		}

		/// <summary>
		/// Plots the values in the <b>zData</b> array on the plot appending a new Y column of data.
		/// </summary>
		/// <remarks>
		/// This method resets the plot's X axis and Y axis base origin values to the values specified by the <see cref="DefaultXStart" />
		/// and <see cref="DefaultYStart" /> properties, respectively. Also, the method resets 
		/// the X axis delta and Y axis delta values to the values specified by the 
		/// <see cref="DefaultXIncrement" />and <see cref="DefaultYIncrement" /> properties respectively.
		/// 
		/// To update the data without resetting the data settings, call the other overload of this method.
		/// </remarks>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void PlotYAppend(double[,] zData) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// The untransposed layout is assumed, so the shape check reads X from dimension 0.
			ValidateAppendedZDataForY(zData, false);
			
			IntensityPlotElement.PlotYAppend(zData);
		}

		/// <summary>
		/// Plots the values in the <b>zData</b> array on the plot appending a new Y column of data.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the z-data array of the data to plot.
		/// </param>
		/// <param name="transposeZData">
		/// <b>true</b> if the z-data is transposed; otherwise, <b>false</b>.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="zData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see> because currently it is set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to <see cref="ViewMode"/>.<see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <exception cref="ViewException">
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.BeginView">BeginView</see> because it is currently set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> can't be set to 
		/// <see cref="ViewMode.EndView">EndView</see> because it is currently set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.BeginView">BeginView</see>.
		/// 
		/// -or-
		/// 
		/// <see cref="Graph.ViewMode"/> is already set to 
		/// <see cref="ViewMode.EndView">EndView</see>.
		/// </exception>
		/// <seealso cref="Graph.BeginUpdate"/>
		/// <seealso cref="Graph.EndUpdate"/>
		/// <seealso cref="Graph.ViewMode"/>
		public void PlotYAppend(double[,] zData, bool transposeZData) {
			ThrowExceptionIfDisposed();

			ValidatePlot();

			if (zData == null) {
				throw ExceptionBuilderBase.ArgumentNull("zData");
			}

			// The orientation flag is passed through so the check and the element agree on which
			// dimension holds X.
			ValidateAppendedZDataForY(zData, transposeZData);

			IntensityPlotElement.PlotYAppend(zData, transposeZData);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="IntensityPlot"/>.
		/// </summary>
		/// <returns>A cloned copy of the <see cref="IntensityPlot"/>.</returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public virtual object Clone() {
			ThrowExceptionIfDisposed();

			// The new plot subscribes its own handlers in its constructor. Event subscribers of
			// this plot are not copied, only the element state.
			IntensityPlot clone = new IntensityPlot();

			// The element copies its state into the clone's element, so both plots use separate
			// elements.
			IntensityPlotElement.Clone(clone.IntensityPlotElement);

			return clone;
		}
		
		/// <summary>
		/// Copies this plot's representation to the legend item and draws it using the specified 
		/// graphics context.
		/// </summary>
		/// <param name="args">
		/// A <see cref="ComponentDrawArgs"/> that represents the arguments used to draw the 
		/// legend item.
		/// </param>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Occurs when <paramref name="args"/> is <b>null</b>.
		/// </exception>
		public virtual void DrawLegendItem(ComponentDrawArgs args) {
			ThrowExceptionIfDisposed();

			// Disposal is checked before the argument, so a disposed plot reports
			// ObjectDisposedException even when args is null.
			if(args == null) {
				throw ExceptionBuilderBase.ArgumentNull("args");
			}

			IntensityPlotElement.DrawLegendItem(args);
		}


		/// <summary>
		/// Returns a text representation of this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents this instance.
		/// </returns>
		/// <exception cref="ObjectDisposedException">
		/// The entity has been disposed.
		/// </exception>
		public override string ToString() {
			ThrowExceptionIfDisposed();

			// GetType gives the runtime type, so a derived plot reports its own class name.
			return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
		#endregion // Publics Methods (19)

		#region Events (7)
		/// <summary>
		/// Occurs before the plot is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before the plot is drawn.")]
		public event BeforeDrawIntensityPlotEventHandler BeforeDraw {
			add {
				// Handlers are stored in the entity's event table under the element's key, not in
				// a field, and RaiseEvent reads them with the same key.
				AddEventHandler(ControlElement.EventBeforeDraw, value);
			}
			remove {
				RemoveEventHandler(ControlElement.EventBeforeDraw, value);
			}
		}

		/// <summary>
		/// The wrapper args carry the element's current Cancel value in. Whatever subscribers leave
		/// in args.Cancel is copied back, so a handler setting Cancel to true stops the element
		/// from drawing the plot.
		/// </summary>
		private void IntensityPlotElement_BeforeDraw(object sender, ControlElementDrawEventArgs e) {
			BeforeDrawIntensityPlotEventArgs args = WrapBeforeDrawIntensityPlotEventArgs(e);
			OnBeforeDraw(args);
			// Without this write-back, a cancel from a public BeforeDraw handler would be ignored.
			e.Cancel = args.Cancel;
		}

		private static BeforeDrawIntensityPlotEventArgs WrapBeforeDrawIntensityPlotEventArgs(ControlElementDrawEventArgs e) {
			// The sender plot is taken from the element's owning object, not from this instance.
			// It is null if that object is not an IntensityPlot.
			return new BeforeDrawIntensityPlotEventArgs(e.Element.Object as IntensityPlot, e.Graphics, e.Bounds, e.Cancel);
		}
		
		/// <summary>
		/// Raises the <see cref="BeforeDraw"/> event.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDrawIntensityPlotEventArgs"/> that specifies the event data.</param>
		protected virtual void OnBeforeDraw(BeforeDrawIntensityPlotEventArgs e) {
			// Raising an event on a disposed plot throws. The Dispose method therefore removes the
			// element handlers before the base class disposes the entity.
			ThrowExceptionIfDisposed();

			RaiseEvent(ControlElement.EventBeforeDraw, e);
		}

		/// <summary>
		/// Occurs after the plot is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after the plot is drawn.")]
		public event AfterDrawIntensityPlotEventHandler AfterDraw {
			add {
				AddEventHandler(ControlElement.EventAfterDraw, value);
			}
			remove {
				RemoveEventHandler(ControlElement.EventAfterDraw, value);
			}
		}

		/// <summary>
		/// AfterDraw has no Cancel to return, so nothing flows back to the element.
		/// </summary>
		private void IntensityPlotElement_AfterDraw(object sender, ControlElementDrawEventArgs e) {
			AfterDrawIntensityPlotEventArgs args = WrapAfterDrawIntensityPlotEventArgs(e);
			OnAfterDraw(args);
		}

		private static AfterDrawIntensityPlotEventArgs WrapAfterDrawIntensityPlotEventArgs(ControlElementDrawEventArgs e) {
			// As with BeforeDraw, the plot is null if the element's object is not an
			// IntensityPlot.
			return new AfterDrawIntensityPlotEventArgs(e.Element.Object as IntensityPlot, e.Graphics, e.Bounds);
		}

		/// <summary>
		/// Raises the <see cref="AfterDraw"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AfterDrawIntensityPlotEventArgs"/> that specifies the event data.</param>
		protected virtual void OnAfterDraw(AfterDrawIntensityPlotEventArgs e) {
			ThrowExceptionIfDisposed();
			
			RaiseEvent(ControlElement.EventAfterDraw, e);
		}

		/// <summary>
		/// Occurs when a new set of data is plotted.
		/// </summary>
		[Category("Data")]
		[Description("Occurs when a new set of data is plotted.")]
		public event System.EventHandler DataChanged {
			add {
				// The key is the shared plot data-changed key, so add, remove and raise must all
				// use PlotElement.EventDataChanged.
				AddEventHandler(PlotElement.EventDataChanged, value);
			}
			remove {
				RemoveEventHandler(PlotElement.EventDataChanged, value);
			}
		}

		private void IntensityPlotElement_DataChanged(object sender, ControlElementEventArgs e) {
			// The element args are dropped, and subscribers always receive EventArgs.Empty.
			OnDataChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the<see cref="DataChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that specifies the event data.</param>
		protected virtual void OnDataChanged(EventArgs e) {
			ThrowExceptionIfDisposed();

			RaiseEvent(PlotElement.EventDataChanged, e);
		}
		
		/// <summary>
		/// Occurs when the legend item representation of this plot changes.
		/// </summary>
		[Browsable(false)]
		public event System.EventHandler LegendItemChanged {
			add {
				// The legend key is shared with the other plot types, so OnLegendItemChanged must
				// raise with this same key.
				AddEventHandler(PlotElement.EventLegendItemChanged, value);
			}
			remove {
				RemoveEventHandler(PlotElement.EventLegendItemChanged, value);
			}
		}

		private void IntensityPlotElement_LegendItemChanged(object sender, EventArgs e) {
			// As with DataChanged, the element's args are not passed on.
			OnLegendItemChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="LegendItemChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that specifies the event data.</param>
		protected virtual void OnLegendItemChanged(EventArgs e) {
			ThrowExceptionIfDisposed();

			RaiseEvent(PlotElement.EventLegendItemChanged, e);
		}
		#endregion // Events (7)

		#region Internal Methods (9)
		internal override ControlElement CreateElement() {
			// The element is built with this plot as its owner object, which is what lets the draw
			// wrappers recover the plot from e.Element.Object.
			return new NationalInstruments.UI.Internal.IntensityPlotElement(this);
		}
		
		/// <summary>
		/// Gets the underlying intensity plot element instance that implements the intensity plot logic.
		/// </summary>
		/// <value>An <see cref="IntensityPlotElement"/> that represents the underlying intensity plot element instance.</value>
		internal IntensityPlotElement IntensityPlotElement {
			get {
				// This is null if Element is not an IntensityPlotElement. CreateElement always
				// builds one, so a derived class that overrides it must keep that type.
				return Element as IntensityPlotElement;
			}
		}

		#region Maintenance Aids (5)
		/// <summary>
		/// Releases all resources associated with this object.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release unmanaged resources only.</param>
		protected override void Dispose(bool disposing) {
			// Handlers are unhooked only on an explicit dispose. On a finalizer pass (disposing
			// false), other managed objects may already be gone, so only the base class runs.
			if (disposing) {
				// Two threads may call Dispose at once. The lock plus the IsDisposed recheck makes
				// sure the four handlers are removed once, before base.Dispose marks the entity
				// disposed.
				lock (this) {
					// These must mirror the four subscriptions in the default constructor exactly.
					// Otherwise the element keeps a reference to this plot and keeps calling
					// handlers whose On* methods throw ObjectDisposedException.
					if (!IsDisposed) { // Lock and recheck to avoid multiple-dispose race conditions
						IntensityPlotElement.BeforeDraw -= new ControlElementDrawEventHandler(IntensityPlotElement_BeforeDraw);
						IntensityPlotElement.AfterDraw -= new ControlElementDrawEventHandler(IntensityPlotElement_AfterDraw);
						IntensityPlotElement.DataChanged -= new ControlElementEventHandler(IntensityPlotElement_DataChanged);
						IntensityPlotElement.LegendItemChanged -= new EventHandler(IntensityPlotElement_LegendItemChanged);
					}	
				}
			}

			// This runs after the handlers are removed, so no element event can reach a plot that
			// is half torn down.
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The shared precondition for every mapping, clipping and plotting call is that both axes
		/// are set and that they belong to the same owner as the plot.
		/// </summary>
		internal void ValidateXYAxes() {
			if (XAxis == null) {
				throw ExceptionBuilder.PlotXAxisNull();
			}

			if (YAxis == null) {
				throw ExceptionBuilder.PlotYAxisNull();
			}

			// The owner match is checked only when the plot itself has an owner. A plot not yet
			// added to a graph can hold axes from anywhere without failing here.
			if (Owner != null) {
				// Owners are compared by reference, so axes from a different graph are rejected
				// even if they look the same.
				if (Owner != XAxis.Owner) {
					throw ExceptionBuilder.PlotXAxisOwnerMismatch();
				}

				if (Owner != YAxis.Owner) {
					throw ExceptionBuilder.PlotYAxisOwnerMismatch();
				}
			}
		}

		/// <summary>
		/// Only plotting paths need the colour scale. Mapping, clipping and lookups call
		/// ValidateXYAxes alone and work without a colour scale.
		/// </summary>
		internal void ValidateColorScale() {
			if (ColorScale == null) {
				throw ExceptionBuilder.PlotColorScaleNull();
			}

			// As with the axes, the owner test applies only once the plot has an owner.
			if (Owner != null && Owner != ColorScale.Owner) {
				throw ExceptionBuilder.PlotColorScaleOwnerMismatch();
			}
		}

		/// <summary>
		/// The axes are checked before the colour scale, so a plot missing both reports the axis
		/// problem first.
		/// </summary>
		internal void ValidatePlot() {
			ValidateXYAxes();
			
			ValidateColorScale();
		}

		/// <summary>
		/// Ensures that the Z data being appended to the plot is the same length as 
		/// the existing Y data on the plot.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the zData being appended to the plot.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// The length of zData does not match the length of the existing 
		/// Y data in the plot.
		/// </exception>
		private void ValidateAppendedZDataForX(double[,] zData, bool isDataTransposed) {
			// The append isn't possible if the data specified is empty or no Y data has been plotted.
			if (zData.Length > 0 && HistoryCountY > 0) {
				// The expected length depends on orientation. Untransposed data keeps Y along
				// dimension 1, so appending an X column compares dimension 1 with the current Y
				// count. Transposed data keeps Y along dimension 0. For example, with
				// HistoryCountY = 4, an untransposed zData[2,4] passes, while zData[4,2] passes
				// only when transposeZData is true.
				int zDataLength;
				if (isDataTransposed == false) {
					// Untransposed data holds Y values along the second dimension.
					zDataLength = zData.GetLength(1);
				} else {
					zDataLength = zData.GetLength(0);
				}

				// A mismatch throws before the element is touched, so a rejected append leaves the
				// stored history unchanged.
				if (zDataLength != HistoryCountY) {
					throw ExceptionBuilder.AppendArraySizeMismatch("zData");
				}
			}
		}

		/// <summary>
		/// Ensures that the Z data being appended to the plot is the same length as 
		/// the existing X data on the plot.
		/// </summary>
		/// <param name="zData">
		/// A double[,] that specifies the zData being appended to the plot.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// The length of zData does not match the length of the existing 
		/// X data in the plot.
		/// </exception>
		private void ValidateAppendedZDataForY(double[,] zData, bool isDataTransposed) {
			// The append isn't possible if the data specified is empty or no X data has been plotted.
			if (zData.Length > 0 && HistoryCountX > 0) {
				// This mirrors the X case with the dimensions swapped. Untransposed data keeps X
				// along dimension 0, so with HistoryCountX = 3 an untransposed zData[3,5] passes,
				// and a transposed one must be [5,3].
				int zDataLength;
				if (isDataTransposed == false) {
					// Untransposed data holds X values along the first dimension.
					zDataLength = zData.GetLength(0);
				} else {
					zDataLength = zData.GetLength(1);
				}

				// The check is skipped when zData is empty or when nothing has been plotted on the
				// other axis yet. In those cases any shape is accepted and the first append sets
				// the count.
				if (zDataLength != HistoryCountX) {
					throw ExceptionBuilder.AppendArraySizeMismatch("zData");
				}
			}
		}

		#endregion
		#endregion
	}
}
