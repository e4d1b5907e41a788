using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a range indicator within a <see cref="NationalInstruments.UI.Intensity"/> graph or chart.
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.AnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DebuggerDisplay("\\{XRange={XRange} YRange={YRange}}")]
	public class IntensityRangeAnnotation : IntensityAnnotation, ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityRangeAnnotation"/> class with default settings.
		/// </summary>
		public IntensityRangeAnnotation() : this(null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityRangeAnnotation"/> class with the specified settings.
		/// </summary>
		/// <param name="xAxis">The x-axis of the intensity graph.</param>
		/// <param name="yAxis">The y-axis of the intensity graph.</param>
		public IntensityRangeAnnotation(IntensityXAxis xAxis, IntensityYAxis yAxis)
			: this(xAxis,yAxis,XYRangeAnnotationElement.DefaultXRange,XYRangeAnnotationElement.DefaultYRange)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityRangeAnnotation"/> class with the specified settings.
		/// </summary>
		/// <param name="xAxis">The x-axis of the intensity graph.</param>
		/// <param name="yAxis">The y-axis of the intensity graph.</param>
		/// <param name="xRange">The horizontal range of the annotation.</param>
		/// <param name="yRange">The vertical range of the annotation.</param>
		public IntensityRangeAnnotation(IntensityXAxis xAxis, IntensityYAxis yAxis, Range xRange, Range yRange)
			: base(xAxis, yAxis)
		{
			//throw exception if passed range is null or Range.empty.
			if(xRange == null)
				throw ExceptionBuilder.ArgumentNull("xRange");
			if(yRange == null)
				throw ExceptionBuilder.ArgumentNull("yRange");
			// Range.Empty is refused because the annotation needs a real extent on both axes.
			if(xRange == Range.Empty)
				throw ExceptionBuilder.InvalidArgument("xRange", string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} is Range.Empty.", "xRange"));
			if(yRange == Range.Empty)
				throw ExceptionBuilder.InvalidArgument("yRange", string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} is Range.Empty.", "yRange"));

			// These handlers forward element draw notifications to this annotation's public
			// events. They are attached before the ranges are assigned, and Dispose detaches them
			// with matching delegates.
			IntensityRangeAnnotationElement.BeforeDraw += new ControlElementDrawEventHandler(IntensityRangeAnnotationElement_BeforeDraw);
			IntensityRangeAnnotationElement.AfterDraw += new ControlElementDrawEventHandler(IntensityRangeAnnotationElement_AfterDraw);
			// Both ranges were checked above, so the element never receives null or Range.Empty
			// from this constructor.
			IntensityRangeAnnotationElement.XRange = xRange;
			IntensityRangeAnnotationElement.YRange = yRange;
		}

		/// <summary>
		/// Always returns new IntensityRangeAnnotationElement.
		/// </summary>
		/// <returns>New IntensityRangeAnnotationElement</returns>
		internal override ControlElement CreateElement()
		{
			// The base class creates the element through this method. That guarantees the cast in
			// IntensityRangeAnnotationElement finds the expected type.
			return new IntensityRangeAnnotationElement(this);
		}

		/// <summary>
		/// Gets an internal intensity range annotation element of this annotation.
		/// </summary>
		private IntensityRangeAnnotationElement IntensityRangeAnnotationElement
		{
			get
			{
				// The 'as' cast yields null if Element is of another type. Every member below
				// would then throw a NullReferenceException, so CreateElement must keep returning
				// this type.
				return (Element as IntensityRangeAnnotationElement);
			}
		}

		/// <summary>
		/// Gets or sets the minimum and maximum X value of the range.
		/// </summary>
		[Description("The minimum and maximum x-axis values of the annotation.")]
		[Category("Behavior")]
		[Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", "System.Drawing.Design.UITypeEditor")]
		public Range XRange
		{
			get
			{
				// Every public member checks for disposal first. After Dispose, access throws
				// instead of reaching an element whose handlers are already detached.
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.XRange;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The null check comes first, so the Range.Empty comparison never runs against a
				// null value.
				if(value == null)
					throw ExceptionBuilder.ArgumentNull("XRange");
				// An empty range is rejected here just as in the constructor. The element
				// therefore never holds Range.Empty, whichever way the range is set.
				if(value == Range.Empty)
					throw ExceptionBuilder.InvalidArgument("XRange", string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} is Range.Empty.", "XRange"));
				IntensityRangeAnnotationElement.XRange = value;
			}
		}
		private bool ShouldSerializeXRange()
		{
			// The designer serializer finds ShouldSerializeXRange and ResetXRange by name through
			// reflection, so they are private yet still used. Renaming either one breaks designer
			// code generation and the Reset command.
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyXRange);
		}
		private void ResetXRange()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyXRange);
		}

		/// <summary>
		///  Gets or sets the minimum and maximum Y value of the range.
		/// </summary>
		[Category("Behavior")]
		[Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", "System.Drawing.Design.UITypeEditor")]
		[Description("The minimum and maximum y-axis values of the annotation.")]
		public Range YRange
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.YRange;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if(value == null)
					throw ExceptionBuilder.ArgumentNull("YRange");
				if(value == Range.Empty)
					throw ExceptionBuilder.InvalidArgument("YRange", string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} is Range.Empty.", "YRange"));
				IntensityRangeAnnotationElement.YRange = value;
			}
		}
		private bool ShouldSerializeYRange()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyYRange);
		}
		private void ResetYRange()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyYRange);
		}

		/// <summary>
		/// Gets or sets the value that indicates whether to hide the 
		/// range indicator when the range of interest is not located 
		/// inside the plot area bounds.  
		/// </summary>
		[Description("Indicates whether to hide the annotation when the range of interest is not located inside the plot area bounds.")]
		[Category("Appearance")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool AutoHide
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.AutoHide;
			}
			set
			{
				ThrowExceptionIfDisposed();
				IntensityRangeAnnotationElement.AutoHide = value;
			}
		}
		private bool ShouldSerializeAutoHide()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyAutoHide);
		}
		private void ResetAutoHide()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyAutoHide);
		}

		/// <summary>
		/// Gets or sets the color used to fill the range area.
		/// </summary>
		[Category("Range")]
		[Description("The color used to fill the range area.")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public Color RangeFillColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeFillColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				IntensityRangeAnnotationElement.RangeFillColor = value;
			}
		}

		private bool ShouldSerializeRangeFillColor()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeFillColor);
		}

		private void ResetRangeFillColor()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeFillColor);
		}

		/// <summary>
		/// Gets or sets the style used to draw the fill color of the range area.
		/// </summary>
		[Category("Range")]
		[Description("The style used to draw the fill color of the range area.")]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Editor("NationalInstruments.UI.Internal.Design.IntensityRangeAnnotationRangeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", "System.Drawing.Design.UITypeEditor")]
		public FillStyle RangeFillStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeFillStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null fill style is refused. The element therefore only ever receives a
				// non-null style from this setter.
				if(value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				IntensityRangeAnnotationElement.RangeFillStyle = value;
			}
		}
		private bool ShouldSerializeRangeFillStyle()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeFillStyle);
		}
		private void ResetRangeFillStyle()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeFillStyle);
		}

		/// <summary>
		/// Gets or sets the color of the line that borders the range area.
		/// </summary>
		[Category("Range")]
		[Description("The color of the line that borders the range area.")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public Color RangeLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				IntensityRangeAnnotationElement.RangeLineColor = value;
			}
		}

		private bool ShouldSerializeRangeLineColor()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineColor);
		}

		private void ResetRangeLineColor()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineColor);
		}

		/// <summary>
		/// Gets or sets the style of the line that borders the range area.
		/// </summary>
		[Category("Range")]
		[Description("The style of the line that borders the range area.")]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Editor("NationalInstruments.UI.Internal.Design.IntensityRangeAnnotationRangeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", "System.Drawing.Design.UITypeEditor")]
		public LineStyle RangeLineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeLineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null line style is refused, as with the fill style.
				if(value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				IntensityRangeAnnotationElement.RangeLineStyle = value;
			}
		}
		private bool ShouldSerializeRangeLineStyle()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineStyle);
		}
		private void ResetRangeLineStyle()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineStyle);
		}

		/// <summary>
		/// Gets or sets the width of the line that borders the range area.
		/// </summary>
		[Category("Range")]
		[Description("The width of the line that borders the range area.")]
		public float RangeLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A width of zero or less is rejected here. NaN is not caught here because NaN <=
				// 0 is false, so it falls through to the next check. Negative infinity is caught
				// here and positive infinity falls through.
				if(value <= 0.0f)
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				// This catches what the previous check lets through: NaN and positive infinity.
				// Both are rejected, so the element only ever receives a finite width greater than
				// zero.
				if(float.IsNaN(value) || float.IsInfinity(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");
				IntensityRangeAnnotationElement.RangeLineWidth = value;
			}
		}

		private bool ShouldSerializeRangeLineWidth()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineWidth);
		}

		private void ResetRangeLineWidth()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineWidth);
		}

		/// <summary>
		/// Gets or sets value indicating whether range area is drawn 
		/// above (default) or below all plots.
		/// </summary>
		[Category("Range")]
		[Description("Indicates if the range area is drawn above or below all plots.")]
		public AnnotationZOrder RangeZOrder
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.RangeZOrder;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined rejects integers cast to AnnotationZOrder that name no member.
				// For example, (AnnotationZOrder)99 throws here instead of reaching the element.
				if(!Enum.IsDefined(typeof(AnnotationZOrder),value))
					throw ExceptionBuilder.InvalidEnumArgument("value",(int)value,typeof(AnnotationZOrder));
				IntensityRangeAnnotationElement.RangeZOrder = value;
			}
		}

		private bool ShouldSerializeRangeZOrder()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeZOrder);
		}

		private void ResetRangeZOrder()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeZOrder);
		}

		/// <summary>
		/// Gets or sets the location of the arrow head in 
		/// relation to the range bounds.  
		/// </summary>
		[Category("Arrow")]
		[Description("The location of the arrow head in relation to the range bounds.")]
		public BoundsAlignment ArrowHeadAlignment
		{
			get
			{
				ThrowExceptionIfDisposed();
				return IntensityRangeAnnotationElement.ArrowHeadAlignment;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null alignment is refused before it reaches the element.
				if(value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				IntensityRangeAnnotationElement.ArrowHeadAlignment = value;
			}
		}
		private bool ShouldSerializeArrowHeadAlignment()
		{
			return IntensityRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyArrowHeadAlignment);
		}
		private void ResetArrowHeadAlignment()
		{
			IntensityRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyArrowHeadAlignment);
		}

		/// <summary>
		/// Formats the xRange and yRange that are set for this annotation as a tool tip 
		/// for the given scale locations.
		/// </summary>
		/// <param name="xRange">The range to format into the tooltip.</param>
		/// <param name="yRange">The range to format into the tooltip.</param>
		/// <returns>Formatted tool tip string</returns>
		public string FormatDataToolTip(Range xRange, Range yRange)
		{
			// The ranges passed in are the ones formatted. They do not have to equal XRange and
			// YRange.
			ThrowExceptionIfDisposed();
			return IntensityRangeAnnotationElement.FormatDataToolTip(xRange, yRange);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The lock and the IsDisposed check make the handlers detach at most once, even if
				// Dispose runs repeatedly or on several threads. base.Dispose is still called on
				// every path.
				lock(this)
				{
					if(!IsDisposed)
					{
						IntensityRangeAnnotationElement.BeforeDraw -= new ControlElementDrawEventHandler(IntensityRangeAnnotationElement_BeforeDraw);
						IntensityRangeAnnotationElement.AfterDraw -= new ControlElementDrawEventHandler(IntensityRangeAnnotationElement_AfterDraw);
					}
				}
			}
			// This runs whether or not disposing is true, so the base class always gets to release
			// its own state.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Retrieves a deep copy of this annotation.
		/// </summary>
		/// <returns>Cloned copy of this annotation.</returns>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			// The clone is first built with default settings, which attaches its own draw
			// handlers. Then this element copies its state onto the clone's element. Only the
			// element state is copied, so handlers subscribed to this annotation's events are not
			// carried over.
			IntensityRangeAnnotation clone = new IntensityRangeAnnotation();
			IntensityRangeAnnotationElement.Clone(clone.IntensityRangeAnnotationElement);
			return clone;
		}

		#region Events
		/// <summary>
		/// Occurs before this annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before the range annotation is drawn.")]
		public event BeforeDrawIntensityRangeAnnotationEventHandler BeforeDraw
		{
			// Subscribers are stored under the shared EventBeforeDraw key. OnBeforeDraw raises the
			// event with that same key, so both places must use the same key.
			add { AddEventHandler(ControlElement.EventBeforeDraw, value); }
			remove { RemoveEventHandler(ControlElement.EventBeforeDraw, value); }
		}

		/// <summary>
		/// Raises the <see cref="BeforeDraw"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDraw(BeforeDrawIntensityRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Subclasses that override this method must call the base to keep raising BeforeDraw.
			RaiseEvent(ControlElement.EventBeforeDraw, e);
		}
		private void IntensityRangeAnnotationElement_BeforeDraw(object sender, ControlElementDrawEventArgs e)
		{
			IntensityRangeAnnotation that = e.Element.Object as IntensityRangeAnnotation;
			// The shown code never uses the rectangle that this Offset call works on, and never
			// reads the local variable that.
			using(Matrix transform = e.Graphics.Transform)
				that.GetBounds().Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			// The 'as' cast gives null when the element's payload is of another type. The event
			// arguments then carry null.
			IntensityRangeAnnotationDrawArgs ela = e.Object as IntensityRangeAnnotationDrawArgs;
			BeforeDrawIntensityRangeAnnotationEventArgs args = new BeforeDrawIntensityRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, ela);
			OnBeforeDraw(args);
			// Copying Cancel back is the only way a BeforeDraw subscriber can stop the element
			// from drawing. Without it, setting args.Cancel would have no effect.
			e.Cancel = args.Cancel;
		}

		/// <summary>
		/// Occurs after this annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after the range annotation is drawn.")]
		public event AfterDrawIntensityRangeAnnotationEventHandler AfterDraw
		{
			// Subscribers are stored under the EventAfterDraw key that OnAfterDraw raises with.
			add { AddEventHandler(ControlElement.EventAfterDraw, value); }
			remove { RemoveEventHandler(ControlElement.EventAfterDraw, value); }
		}

		/// <summary>
		/// Raises the <see cref="AfterDraw"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs" />that contains the event data.</param>
		protected virtual void OnAfterDraw(AfterDrawIntensityRangeAnnotationEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(ControlElement.EventAfterDraw, e);
		}
		private void IntensityRangeAnnotationElement_AfterDraw(object sender, ControlElementDrawEventArgs e)
		{
			IntensityRangeAnnotation that = e.Element.Object as IntensityRangeAnnotation;
			using(Matrix transform = e.Graphics.Transform)
				that.GetBounds().Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
			IntensityRangeAnnotationDrawArgs ela = e.Object as IntensityRangeAnnotationDrawArgs;
			// AfterDraw carries no Cancel flag, so drawing has already happened and cannot be
			// suppressed from here.
			OnAfterDraw( new AfterDrawIntensityRangeAnnotationEventArgs(e.Graphics, e.Bounds, ela ));
		}
		#endregion
	}
}
