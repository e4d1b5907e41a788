using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace NationalInstruments.UI
{
	/// <summary>Represents an annotation that highlights a specific range in a
	/// <see cref="ComplexGraph" />.</summary>
	/// <version>Version 19.0.0</version>
	/// <remarks>
	/// <para>A range annotation can be used to highlight a specific x-axis or
	/// y-axis range in a graph.</para>
	/// </remarks>
	/// <example>
	/// <para>The following code example demonstrates how to add a
	/// <see cref="ComplexRangeAnnotation" /> to a <see cref="ComplexGraph" />
	/// dynamically, how to set the bounds of the range that the annotation is
	/// highlighting, and how to provide a custom tooltip for all of the
	/// graph's range annotations.</para>
	/// <code language="cs">
	/// using System;
	/// using System.Windows.Forms;
	/// using NationalInstruments;
	/// using NationalInstruments.UI;
	/// 
	/// public class Example_ComplexRangeAnnotation : System.Windows.Forms.Form
	/// {
	///    // ...
	///    private NationalInstruments.UI.WindowsForms.ComplexGraph complexGraph1;
	///    // ...
	///    
	///    public Example_ComplexRangeAnnotation()
	///    {
	///       // ...
	///       
	///       // Set the custom tooltip string format, so that all range
	///       // annotations in this graph use the same format to show
	///       // their bounds.
	///       complexGraph1.ComplexRangeAnnotations.DefaultToolTipStringFormat = "Range: X {0:T} Y {1:T}";
	///       
	///       // Set Graph.Clip to false so that part of the range annotation remains
	///       // visible when the range we highlight is outside of plot bounds.
	///       complexGraph1.Clip = false;
	///       
	///       // This graph is data bound with properties for each of the x and y axes. Now,
	///       // we will set some of the initial properties of the ComplexRangeAnnotation and
	///       // dynamically add it to the graph. The 'this.' prefixes and the semi colons are
	///       // required for C#.
	///       this.complexGraph1.ComplexRangeAnnotations.Add(new NationalInstruments.UI.ComplexRangeAnnotation(
	///          this.complexGraph1.XAxes[0],
	///          this.complexGraph1.YAxes[0],
	///          new NationalInstruments.Range(-3, 3),
	///          new NationalInstruments.Range(-2.5, 2.5),
	///          "Hot Area",
	///          System.Drawing.Color.Red,
	///          new NationalInstruments.UI.FillStyle(NationalInstruments.UI.FillStyle.Light1),
	///          System.Drawing.Color.GhostWhite,
	///          new NationalInstruments.UI.LineStyle(),
	///          5.0F,
	///          NationalInstruments.UI.AnnotationZOrder.BelowPlots,
	///          NationalInstruments.UI.CompassPoint.North));
	///       // ...
	///    }
	///    
	///    // ...
	/// }
	/// </code>
	/// </example>
	/// <mininherit>Previous</mininherit>
	[Editor("NationalInstruments.UI.Internal.Design.ComplexRangeAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[Designer("NationalInstruments.UI.Internal.Design.ComplexRangeAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	public class ComplexRangeAnnotation :
		ComplexAnnotation,
		System.ICloneable
	{
		/// <summary>Creates a new instance of the
		/// <see cref="ComplexRangeAnnotation" /> class.</summary>
		/// <remarks>
		/// If you use this constructor, you need to explicitly
		/// create a complex x-axis and a complex y-axis before you call into
		/// <see cref="ComplexAnnotation.Add" />.
		/// </remarks>
		public ComplexRangeAnnotation()
			: this((ComplexXAxis)null, (ComplexYAxis)null)
		{ }

		/// <summary>Creates a new instance of the
		/// <see cref="ComplexRangeAnnotation" /> class specifying the associated
		/// x-axis and y-axis.</summary>
		/// <param name="complexXAxis">Provides the associated x-axis. Pass a
		/// <b>null</b> reference (<b>Nothing</b> in Visual Basic) if there is
		/// no complex x-axis associated with this annotation.</param>
		/// <param name="complexYAxis">Provides the associated y-axis. Pass a
		/// <b>null</b> reference (<b>Nothing</b> in Visual Basic) if there is
		/// no complex y-axis associated with this annotation.</param>
		/// <remarks>
		/// The constructor sets the font to match the form's font if you
		/// dynamically add this annotation to a ComplexGraph. If you declare
		/// this annotation in the IDE, setting the font matching
		/// is the responsibility of the designer.
		/// </remarks>
		public ComplexRangeAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis)
			: this(complexXAxis, complexYAxis, Internal.ComplexRangeAnnotationElement.DefaultXRange, Internal.ComplexRangeAnnotationElement.DefaultYRange)
		{ }

		/// <summary>Creates a new instance of the
		/// <see cref="ComplexRangeAnnotation" /> class specifying the associated
		/// x-axis, associated y-axis, x-axis range, y-axis range.</summary>
		/// <param name="complexXAxis">Provides the associated x-axis. Pass a
		/// <b>null</b> reference (<b>Nothing</b> in Visual Basic) if there is
		/// no complex x-axis associated with this annotation.</param>
		/// <param name="complexYAxis">Provides the associated y-axis. Pass a
		/// <b>null</b> reference (<b>Nothing</b> in Visual Basic) if there is
		/// no complex y-axis associated with this annotation.</param>
		/// <param name="complexXRange">Specifies the <see cref="Range" /> of the
		/// horizontal dimension in the parent graph's coordinate space that the
		/// range is highlighting.</param>
		/// <param name="complexYRange">Specifies the <see cref="Range" /> of the
		/// vertical dimension in the parent graph's coordinate space that the
		/// range is highlighting.</param>
		/// <remarks>
		/// <para>The constructor sets the font to match the form's font, sets
		/// the style of the span to <see cref="Style.Solid" />, and sets the
		/// style of the range to <see cref="FillMode.UnFilled" /> if you
		/// dynamically add this annotation to a ComplexGraph. If you declare
		/// this annotation in the IDE, setting the font, the styles
		/// of the span and the range
		/// is the responsibility of the designer.</para>
		/// </remarks>
		public ComplexRangeAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis, Range complexXRange, Range complexYRange)
			:base(complexXAxis, complexYAxis)
		{
			// Both ranges are checked before any element state is touched, so a rejected argument
			// leaves the element without draw handlers or ranges.
			if (complexXRange == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("complexXRange");
			// Range.Empty is refused here as in the XRange setter, so no path, constructor or
			// property, can store an empty range.
			if (complexXRange == Range.Empty)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("complexXRange", String.Format("{0} is Range.Empty.", "complexXRange"));
			if (complexYRange == null)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("complexYRange");
			if (complexYRange == Range.Empty)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("complexYRange", String.Format("{0} is Range.Empty.", "complexYRange"));

			// The draw handlers are hooked here and unhooked in Dispose; each subscription must
			// keep its matching removal there or the element keeps calling into a disposed
			// annotation.
			this.ComplexRangeAnnotationElement.BeforeDraw += OnControlElementBeforeDraw;
			this.ComplexRangeAnnotationElement.AfterDraw += OnControlElementAfterDraw;
			// The ranges go straight to the element rather than through the XRange and YRange
			// setters, which is why the null and Empty checks above repeat the setters' rules.
			this.ComplexRangeAnnotationElement.XRange = complexXRange;
			this.ComplexRangeAnnotationElement.YRange = complexYRange;
		}

		/// <summary>
		/// The base class calls this to build the element that holds every property of this
		/// annotation; the ComplexRangeAnnotationElement accessor casts Element back to this type.
		/// </summary>
		internal override Restricted.ControlElement CreateElement()
		{
			return new Internal.ComplexRangeAnnotationElement(this);
		}

		/// <summary>Returns a copy of this <see cref="ComplexRangeAnnotation" />.</summary>
		/// <returns>Returns a copy of this <see cref="ComplexRangeAnnotation" />.</returns>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();

			// The parameterless constructor gives the clone its own element and handlers, and the
			// Clone call below then copies this element's state into it, overwriting the default
			// ranges.
			ComplexRangeAnnotation clone = new ComplexRangeAnnotation();
			ComplexRangeAnnotationElement.Clone(clone.ComplexRangeAnnotationElement);
			return clone;
		}

		#region Properties

		/// <summary>
		/// Uses "as", so it yields null if Element is of another type; every property below depends
		/// on CreateElement returning a ComplexRangeAnnotationElement.
		/// </summary>
		private new Internal.ComplexRangeAnnotationElement  ComplexRangeAnnotationElement
		{
			get
			{
				return Element as Internal.ComplexRangeAnnotationElement;
			}
		}

		/// <summary>Gets or sets the minimum and maximum x-axis values of the annotation.</summary>
		/// <value>Minimum and maximum x-axis values of the annotation.</value>
		/// <remarks>
		/// <para>The range is specified in graph coordinates.</para>
		/// </remarks>
		[Description("The minimum and maximum x-axis values of the annotation.")]
		[Category("Behavior")]
		[EditorAttribute("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		public Range XRange
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.XRange;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null and Range.Empty are both rejected, keeping the same rule the constructor
				// enforces on its range arguments.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("XRange");
				if (value == Range.Empty)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("XRange", String.Format("{0} is Range.Empty.", "XRange"));
				ComplexRangeAnnotationElement.XRange  = value;
			}
		}

		/// <summary>
		/// ShouldSerialize and Reset methods follow the designer naming pattern and defer to the
		/// element's per-property tracking, so only values that differ from the element's stored
		/// default are written to designer code.
		/// </summary>
		private bool ShouldSerializeXRange()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyXRange);
		}
		private void ResetXRange()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyXRange);
		}

		/// <summary>Gets or sets the minimum and maximum y-axis values of the annotation.</summary>
		/// <value>Minimum and maximum y-axis values of the annotation.</value>
		/// <remarks>
		/// <para>The range is specified in graph coordinates.</para>
		/// </remarks>
		[Description("The minimum and maximum y-axis values of the annotation.")]
		[Category("Behavior")]
		[EditorAttribute("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		public Range YRange
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.YRange;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Same null and Range.Empty rule as XRange, so the y bound can never become empty
				// after construction either.
				if (value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("YRange");
				if (value == Range.Empty)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("YRange", String.Format("{0} is Range.Empty.", "YRange"));
				ComplexRangeAnnotationElement.YRange  = value;
			}
		}

		private bool ShouldSerializeYRange()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyYRange);
		}
		private void ResetYRange()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyYRange);
		}

		/// <summary>Gets or sets a value indicating if the annotation is hidden when the range
		/// of interest is not located inside the plot area bounds.</summary>
		/// <value><b>true</b> if the annotation is hidden when the range
		/// of interest is not located inside the plot area bounds; otherwise, <b>false</b>.
		/// The default is <b>true</b>.</value>
		[Description("A value indicating if the annotation is hidden when the range of interest is not located inside the plot area bounds.")]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoHide
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.AutoHide;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexRangeAnnotationElement.AutoHide = value;
			}
		}

		private bool ShouldSerializeAutoHide()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyAutoHide);
		}
		private void ResetAutoHide()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyAutoHide);
		}

		/// <summary>Gets or sets the color used to fill the range area.</summary>
		/// <value>Color used to fill the range area.</value>
		/// <remarks>
		/// <para>The user can choose the style in which the range area will
		/// be drawn. For more information see <see cref="RangeFillStyle" />.</para>
		/// </remarks>
		[Description("The color used to fill the range area.")]
		[Category("Range")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color RangeFillColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeFillColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexRangeAnnotationElement.RangeFillColor = value;
			}
		}

		private bool ShouldSerializeRangeFillColor()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeFillColor);
		}
		private void ResetRangeFillColor()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeFillColor);
		}

		/// <summary>Gets or sets the style used to draw the fill color of the range area.</summary>
		/// <value>Style used to fill the range area.</value>
		[Description("The style used to draw the fill color of the range area.")]
		[Category("Range")]
		[EditorAttribute("NationalInstruments.UI.Internal.Design.ComplexRangeAnnotationRangeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public FillStyle RangeFillStyle
		{
			get
			{
			ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeFillStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The cast to object forces a reference comparison, so an overloaded == on
				// FillStyle cannot affect the null check.
				if ((object)value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
				ComplexRangeAnnotationElement.RangeFillStyle = value;
			}
		}

		private bool ShouldSerializeRangeFillStyle()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeFillStyle);
		}
		private void ResetRangeFillStyle()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeFillStyle);
		}

		/// <summary>Gets or sets the color of the line that borders the range area.</summary>
		/// <value>Color of the line that borders the range area.</value>
		/// <remarks>
		/// This property only applies if interior is not filled at all. The color of the line
		/// bordering the range area is defined by this property in combination with
		/// <see cref="RangeLineWidth" />
		/// and <see cref="RangeLineStyle" />.
		/// </remarks>
		[Description("The color of the line that borders the range area.")]
		[Category("Range")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color RangeLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexRangeAnnotationElement.RangeLineColor = value;
			}
		}

		private bool ShouldSerializeRangeLineColor()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineColor);
		}
		private void ResetRangeLineColor()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineColor);
		}

		/// <summary>Gets or sets the style of the line that borders the range area.</summary>
		/// <value>Style of the line that borders the range area.</value>
		/// <remarks>
		/// This property only applies if interior is not filled at all. The style of the line
		/// bordering the range area is defined by this property in combination with
		/// <see cref="RangeLineColor" />
		/// and <see cref="RangeLineWidth" />.
		/// </remarks>
		[Description("The style of the line that borders the range area.")]
		[Category("Range")]
		[EditorAttribute("NationalInstruments.UI.Internal.Design.ComplexRangeAnnotationRangeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public LineStyle RangeLineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeLineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Reference null check through object, as with RangeFillStyle.
				if ((object)value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
				ComplexRangeAnnotationElement.RangeLineStyle = value;
			}
		}

		private bool ShouldSerializeRangeLineStyle()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineStyle);
		}
		private void ResetRangeLineStyle()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineStyle);
		}

		/// <summary>Gets or sets the width of the line that borders the range area.</summary>
		/// <value>Width of the line that borders the range area.</value>
		/// <remarks>
		/// This property only applies if interior is not filled at all. The width of the line
		/// bordering the range area is defined by this value in combination with
		/// <see cref="RangeLineStyle" />
		/// and <see cref="RangeLineColor" />.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref>RangeLineWidth</paramref> is &lt;= 0.0.
		/// </exception>
		[Description("The width of the line that borders the range area.")]
		[Category("Range")]
		public float RangeLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero and negative widths are rejected first; NaN passes this test because every
				// comparison with NaN is false, which is why the next check is needed.
				if (value <= 0)
					throw Internal.ExceptionBuilder.LineWidthOutOfRange("value");
				// checks if the value is NaN or infinity
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				ComplexRangeAnnotationElement.RangeLineWidth = value;
			}
		}

		private bool ShouldSerializeRangeLineWidth()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineWidth);
		}
		private void ResetRangeLineWidth()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeLineWidth);
		}

		/// <summary>Gets or sets a value indicating if the range area is drawn above or below all plots.</summary>
		/// <value>ZOrder that controls how the range area is drawn relative to plot data.</value>
		/// <remarks>
		/// If ZOrder is set to <see cref="AnnotationZOrder.AbovePlots">ZOrder.AbovePlots</see>,
		/// the range area is drawn on top of the plot data displayed in the graph. If ZOrder
		/// is set to <see cref="AnnotationZOrder.BelowPlots">ZOrder.BelowPlots</see>, the range area is drawn underneath
		/// the plot data. Effectively, this means that the range area is always drawn on top
		/// of the grid and tickmarks.
		/// </remarks>
		/// <exception cref="InvalidEnumArgumentException">
		/// <paramref>RangeZOrder</paramref> is not <see cref="AnnotationZOrder.AbovePlots">ZOrder.AbovePlots</see>
		/// or <see cref="AnnotationZOrder.BelowPlots">ZOrder.BelowPlots</see>.
		/// </exception>
		[Description("A value indicating if the range area is drawn above or below all plots.")]
		[Category("Range")]
		public AnnotationZOrder RangeZOrder
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.RangeZOrder;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A cast can put any integer into an enum, so only named AnnotationZOrder members
				// are accepted; for example (AnnotationZOrder)99 throws here.
				if (!Enum.IsDefined(typeof(AnnotationZOrder), value))
					throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));
				ComplexRangeAnnotationElement.RangeZOrder = value;
			}
		}

		private bool ShouldSerializeRangeZOrder()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeZOrder);
		}
		private void ResetRangeZOrder()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyRangeZOrder);
		}

		/// <summary>Gets or sets the location of the arrow head in relation to the range bounds.</summary>
		/// <value>Location of the arrow head in relation to the range bounds.</value>
		/// <remarks>
		/// The specified value determines the default arrow head position used in case the mouse tracking functionality is enabled.
		/// Auto-hide feature is also driven based on the alignment.
		/// Please refer to <see cref="BoundsAlignment" /> for range bounds points that can be chosen.
		/// </remarks>
		[Description("The location of the arrow head in relation to the range bounds.")]
		[Category("Arrow")]
		public BoundsAlignment ArrowHeadAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexRangeAnnotationElement.ArrowHeadAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The cast to object makes this a plain reference null check on the alignment
				// value.
				if ((object)value == null)
					throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
				ComplexRangeAnnotationElement.ArrowHeadAlignment = value;
			}
		}

		private bool ShouldSerializeArrowHeadAlignment()
		{
			return ComplexRangeAnnotationElement.ShouldSerializeValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyArrowHeadAlignment);
		}
		private void ResetArrowHeadAlignment()
		{
			ComplexRangeAnnotationElement.ResetValue(NationalInstruments.UI.Internal.ComplexRangeAnnotationElement.PropertyArrowHeadAlignment);
		}

		#endregion

		#region Methods

		/// <summary>Gets the data string to show in the annotation tooltip.</summary>
		/// <param name="complexXRange">Specifies the <see cref="Range" /> of the
		/// horizontal dimension in the parent graph's coordinate space that the
		/// range is highlighting.</param>
		/// <param name="complexYRange">Specifies the <see cref="Range" /> of the
		/// vertical dimension in the parent graph's coordinate space that the
		/// range is highlighting.</param>
		/// <returns>The data string to show in the annotation tooltip.</returns>
		public string FormatDataToolTip(Range complexXRange, Range complexYRange)
		{
			ThrowExceptionIfDisposed();

			// The ranges are passed on unchecked here, so null or Empty ranges reach the element's
			// formatting as given.
			return ComplexRangeAnnotationElement.FormatDataToolTip(complexXRange, complexYRange);
		}

		#endregion

		#region Dispose Implementation

		/// <summary>Releases the unmanaged resources used by the object and optionally
		/// releases the managed resources.</summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged
		/// resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		/// <remarks>If disposing equals true, the method has been called directly or
		/// indirectly by a user's code. Managed and unmanaged resources can be
		/// disposed. If disposing equals <b>false</b>, the method has been called by the
		/// runtime from inside the finalizer and you should not reference other
		/// objects.</remarks>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached only on an explicit dispose; from the finalizer other objects
			// must not be touched, so only the base cleanup runs.
			if (disposing)
			{
				// The lock and the IsDisposed test ensure the handlers are removed at most once if
				// Dispose is called more than once or from two threads.
				lock (this)
				{
					if (!IsDisposed)
					{
						ComplexRangeAnnotationElement.BeforeDraw -= OnControlElementBeforeDraw;
						ComplexRangeAnnotationElement.AfterDraw -= OnControlElementAfterDraw;
					}
				}
			}

			// The base call comes after unhooking so the element is still reachable while the
			// handlers are removed.
			base.Dispose(disposing);
		}

		#endregion

		#region Events and Event Handlers

		/// <summary>Raises the <see cref="BeforeDraw" /> event.</summary>
		/// <param name="e">A <see cref="BeforeDrawComplexRangeAnnotationEventArgs" />
		/// that contains the event data.</param>
		protected virtual void OnBeforeDraw(BeforeDrawComplexRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(NationalInstruments.Restricted.ControlElement.EventBeforeDraw, e);
		}

		/// <summary>
		/// Wraps the element's generic draw arguments in the public event type and copies Cancel
		/// back, so a user handler that sets Cancel stops the element from drawing.
		/// </summary>
		private void OnControlElementBeforeDraw(object sender, NationalInstruments.Restricted.ControlElementDrawEventArgs e)
		{
			ComplexAnnotation  annotation = e.Element.Object as ComplexAnnotation;
	        using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
	            annotation.GetBounds().Offset(-(int) transform.OffsetX, -(int) transform.OffsetY);
			// Uses "as", so drawArgs is null when the element supplies some other object type;
			// that null is passed on to the event arguments.
			NationalInstruments.Restricted.ComplexRangeAnnotationDrawArgs drawArgs = e.Object as NationalInstruments.Restricted.ComplexRangeAnnotationDrawArgs;
			BeforeDrawComplexRangeAnnotationEventArgs args = new BeforeDrawComplexRangeAnnotationEventArgs (e.Graphics, 
																 e.Bounds, e.Cancel, drawArgs);
			OnBeforeDraw(args);
			// Without this copy back, cancelling in a user BeforeDraw handler would have no effect
			// on drawing.
			e.Cancel = args.Cancel;
		}
		/// <summary>Raises the <see cref="AfterDraw" /> event.</summary>
		/// <param name="e">A <see cref="AfterDrawComplexRangeAnnotationEventArgs" />
		/// that contains the event data.</param>
		protected virtual void OnAfterDraw(AfterDrawComplexRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(NationalInstruments.Restricted.ControlElement.EventAfterDraw, e);
		}

		/// <summary>
		/// Mirrors the BeforeDraw bridge but has no Cancel to return, since drawing has already
		/// happened.
		/// </summary>
		private void OnControlElementAfterDraw(object sender, NationalInstruments.Restricted.ControlElementDrawEventArgs e)
		{
			ComplexAnnotation annotation = e.Element.Object as ComplexAnnotation;
	        using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
	            annotation.GetBounds().Offset(-(int) transform.OffsetX, -(int) transform.OffsetY);
			NationalInstruments.Restricted.ComplexRangeAnnotationDrawArgs drawArgs = e.Object as NationalInstruments.Restricted.ComplexRangeAnnotationDrawArgs;
			OnAfterDraw(new AfterDrawComplexRangeAnnotationEventArgs(e.Graphics, 
																	 e.Bounds, drawArgs));
		}

	/// <summary>Occurs before the range annotation is drawn.</summary>
		/// <remarks>Handle this event to customize this element's appearance. For example,
		/// you can draw additional graphics on top of this annotation at specific
		/// points. You must add an event handler for the <see cref="BeforeDraw" />
		/// event to your code if you want to do custom drawing.</remarks>
		[Description("Occurs before the range annotation is drawn.")]
		[Category("Appearance")]
		public event BeforeDrawComplexRangeAnnotationEventHandler BeforeDraw
		{
			add
			{
				AddEventHandler(NationalInstruments.Restricted.ControlElement.EventBeforeDraw, value);
			}
			remove
			{
				RemoveEventHandler(NationalInstruments.Restricted.ControlElement.EventBeforeDraw, value);
			}
		}

		/// <summary>Occurs after the range annotation has been drawn.</summary>
		/// <remarks>Handle this event to customize this element's appearance. For example,
		/// you can draw additional graphics on top of this annotation at specific
		/// points. You must add an event handler for the <see cref="AfterDraw" />
		/// event to your code if you want to do custom drawing.</remarks>
		[Description("Occurs after the range annotation has been drawn.")]
		[Category("Appearance")]
		public event AfterDrawComplexRangeAnnotationEventHandler AfterDraw
		{
			add
			{
				AddEventHandler(NationalInstruments.Restricted.ControlElement.EventAfterDraw, value);
			}
			remove
			{
				RemoveEventHandler(NationalInstruments.Restricted.ControlElement.EventAfterDraw, value);
			}
		}

		#endregion	
	}
}
