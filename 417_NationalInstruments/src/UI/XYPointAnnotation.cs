using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Diagnostics;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Annotates a point on an <see cref="XYPlot"/>.
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.XYPointAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[Editor("NationalInstruments.UI.Internal.Design.XYPointAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[DebuggerDisplay(@"\{XPosition={XPosition} YPosition={YPosition}}")]
	public class XYPointAnnotation : XYAnnotation, ICloneable
	{
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="XYPointAnnotation"/> class.
		/// </summary>
		public XYPointAnnotation() : this(null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XYPointAnnotation"/> class.
		/// </summary>
		public XYPointAnnotation(XAxis xAxis, YAxis yAxis) : this(xAxis, yAxis, 5, 5)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XYPointAnnotation"/> class.
		/// </summary>
		public XYPointAnnotation(XAxis xAxis, YAxis yAxis, double xPosition, double yPosition) : base(xAxis, yAxis)
		{
			// Both positions are checked before anything touches the element, so a failed
			// constructor never leaves a half-set element behind.
			if (double.IsNaN(xPosition) || double.IsInfinity(xPosition))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xPosition");
			}

			if (double.IsNaN(yPosition) || double.IsInfinity(yPosition))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yPosition");
			}

			// These subscriptions forward the element's draw notifications to this object's public
			// BeforeDraw and AfterDraw events. Dispose removes them again.
			XYPointAnnotationElement.BeforeDraw += new ControlElementDrawEventHandler(OnBeforeDraw);
			XYPointAnnotationElement.AfterDraw += new ControlElementDrawEventHandler(OnAfterDraw);

			// The parameterless and axis-only constructors arrive here with 5, 5 as the starting
			// data position.
			XYPointAnnotationElement.XPosition = xPosition;
			XYPointAnnotationElement.YPosition = yPosition;
		}
		#endregion
		
		#region Internal and overriden methods

		/// <summary>
		/// Called by the base class to make the element that holds all state for this annotation.
		/// Every property below reads and writes through it.
		/// </summary>
		internal override NationalInstruments.Restricted.ControlElement CreateElement()
		{
			return new XYPointAnnotationElement(this);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a clone of this object.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		public virtual object Clone()
		{
			// Cloning a disposed annotation throws instead of copying a detached element.
			ThrowExceptionIfDisposed();

			// The clone starts with no axes and the default position. The element copy on the next
			// line then overwrites its state from this annotation. The clone has its own element
			// whose draw handlers are wired to the clone, so events on the copy do not reach this
			// object's subscribers.
			XYPointAnnotation annotation = new XYPointAnnotation();
			XYPointAnnotationElement.Clone(annotation.XYPointAnnotationElement);
			return annotation;
		}
		#endregion

		private XYPointAnnotationElement XYPointAnnotationElement
		{
			// The "as" cast gives null if the base holds an element of another type. CreateElement
			// always supplies this type.
			get { return this.Element as XYPointAnnotationElement; }
		}

		#region Position
		/// <summary>
		/// Gets/sets the x position of the annotation in data coordinates.
		/// </summary>
		[Description("The x position of the annotation in data coordinates.")]
		[Category("Behavior")]
		public double XPosition
		{
			get
			{
				ThrowExceptionIfDisposed();

				return XYPointAnnotationElement.XPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The data position must be finite. NaN and both infinities are rejected before
				// they reach the element.
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.XPosition = value;
			}
		}

		/// <summary>
		/// Designer serialization hooks. Each pair of ShouldSerialize and Reset methods defers to
		/// the element's per-property default tracking, so a value is written only when it differs
		/// from the element's default.
		/// </summary>
		private bool ShouldSerializeXPosition()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyXPosition);
		}

		private void ResetXPosition()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyXPosition);
		}
		
		/// <summary>
		/// Gets/sets the y position of the annotation in data coordinates.
		/// </summary>
		[Category("Behavior")]
		[Description("The y position of the annotation in data coordinates.")]
		public double YPosition
		{
			get
			{
				ThrowExceptionIfDisposed();

				return XYPointAnnotationElement.YPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Same rule as XPosition: only finite data coordinates are stored.
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.YPosition = value;
			}
		}

		private bool ShouldSerializeYPosition()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyYPosition);
		}

		private void ResetYPosition()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyYPosition);
		}

		#endregion

		#region AutoHide

		/// <summary>
		/// Gets/sets if the point annotation should be hidden when the point of interest is not located on the plot.
		/// </summary>
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Indicates whether to hide the annotation when the point of interest is not located inside the plot area bounds.")]
		public bool AutoHide
		{
			get
			{
				ThrowExceptionIfDisposed();

				return XYPointAnnotationElement.AutoHide;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Only the flag is stored here. The check of whether the point lies inside the
				// plot area bounds happens in the element.
				XYPointAnnotationElement.AutoHide = value;
			}
		}
		
		private bool ShouldSerializeAutoHide()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyAutoHide);
		}

		private void ResetAutoHide()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyAutoHide);
		}

		#endregion

		#region ArrowHeadPosition
		/// <summary>
		/// Gets/sets the position of the arrowhead relative to the bounds of the shape.
		/// </summary>
		[Description("The position of the arrow head relative to the bounds of the shape.")]
		[Category("Arrow")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ArrowHeadPosition ArrowHeadPosition
		{
			get
			{
				ThrowExceptionIfDisposed();

				return XYPointAnnotationElement.ArrowHeadPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined rejects integer casts that name no member, for example
				// (ArrowHeadPosition)99, which the type system alone would allow.
				if (!Enum.IsDefined(typeof(ArrowHeadPosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ArrowHeadPosition));
				}
				
				XYPointAnnotationElement.ArrowHeadPosition = value;
			}
		}

		private bool ShouldSerializeArrowHeadPosition()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyArrowHeadPosition);
		}

		private void ResetArrowHeadPosition()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyArrowHeadPosition);
		}
		#endregion

		#region ShapeFillColor
		/// <summary>
		/// Gets/sets the color used to fill the shape.
		/// </summary>
		[Description("The color used to fill the shape.")]
		[Category("Shape")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ShapeFillColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeFillColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Any Color, including Color.Empty or a transparent one, is passed through without
				// checks.
				XYPointAnnotationElement.ShapeFillColor = value;
			}
		}
		
		private bool ShouldSerializeShapeFillColor()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeFillColor);
		}

		private void ResetShapeFillColor()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeFillColor);
		}
		#endregion

		#region ShapeFillStyle
		/// <summary>
		/// Gets/sets the style used to draw the fill color of the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The style used to draw the fill color of the shape.")]
		[Editor("NationalInstruments.UI.Internal.Design.XYPointAnnotationShapeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public FillStyle ShapeFillStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeFillStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected here, so the element always holds a fill style object to draw
				// with.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				
				XYPointAnnotationElement.ShapeFillStyle = value;
			}
		}
		
		private bool ShouldSerializeShapeFillStyle()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeFillStyle);
		}

		private void ResetShapeFillStyle()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeFillStyle);
		}
		#endregion
		
		#region ShapeLineColor
		/// <summary>
		/// Gets/sets the color of the line that outlines the shape.
		/// </summary>
		[Description("The color of the line that outlines the shape.")]
		[Category("Shape")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ShapeLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				XYPointAnnotationElement.ShapeLineColor = value;
			}
		}
		
		private bool ShouldSerializeShapeLineColor()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeLineColor);
		}

		private void ResetShapeLineColor()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineColor);
		}
		#endregion

		#region ShapeLineStyle
		/// <summary>
		/// Gets/sets the style of the line that outlines the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The style of the line that outlines the shape.")]
		[Editor("NationalInstruments.UI.Internal.Design.XYPointAnnotationShapeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public LineStyle ShapeLineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeLineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected so the outline always has a style object.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}

				XYPointAnnotationElement.ShapeLineStyle = value;
			}
		}
		
		private bool ShouldSerializeShapeLineStyle()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeLineStyle);
		}

		private void ResetShapeLineStyle()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineStyle);
		}
		#endregion

		#region ShapeLineWidth
		/// <summary>
		/// Gets/sets the width of the line that outlines the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The width of the line that outlines the shape.")]
		public float ShapeLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A NaN width fails this comparison and falls through to the NaN check below.
				// Negative infinity is caught here as a width error rather than as an infinity
				// error. Only finite values above zero reach the element, for example 0.5 or 2.
				if( value <= 0 )
				{
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				}
				else if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.ShapeLineWidth = value;
			}
		}
		
		private bool ShouldSerializeShapeLineWidth()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeLineWidth);
		}

		private void ResetShapeLineWidth()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineWidth);
		}
		#endregion

		#region ShapeZOrder
		/// <summary>
		/// Gets/sets if the shape is displayed above or below all plots.
		/// </summary>
		[Description("Indicates if the shape is drawn above or below all plots.")]
		[Category("Shape")]
		public AnnotationZOrder ShapeZOrder
		{
			get
			{
				ThrowExceptionIfDisposed();
				
				return XYPointAnnotationElement.ShapeZOrder;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Same defined-member check as ArrowHeadPosition, so only named z-order values
				// reach the element.
				if (!Enum.IsDefined(typeof(AnnotationZOrder), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));
				}

				XYPointAnnotationElement.ShapeZOrder = value;
			}
		}
		
		private bool ShouldSerializeShapeZOrder()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeZOrder);
		}

		private void ResetShapeZOrder()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeZOrder);
		}
		#endregion

		#region ShapeSize
		/// <summary>
		/// Gets/sets the size of the shape.
		/// </summary>
		[Description("The size of the shape.")]
		[Category("Shape")]
		public Size ShapeSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Size.IsEmpty is true only when both sides are zero. This rejects 0x0 and any
				// negative side, but a size such as 0x10 passes through to the element.
				if (value.IsEmpty ||
					value.Width < 0 ||
					value.Height < 0)
				{
					throw ExceptionBuilder.SizeOutOfRange("value");
				}

				XYPointAnnotationElement.ShapeSize = value;
			}
		}
		
		private bool ShouldSerializeShapeSize()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeSize);
		}

		private void ResetShapeSize()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeSize);
		}
		#endregion	

		#region ShapeStyle
		/// <summary>
		/// Gets/sets the style of the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The style of the shape.")]
		[Editor("NationalInstruments.UI.Internal.Design.XYPointAnnotationShapeStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		public ShapeStyle ShapeStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is rejected so the element always has a shape style to draw.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}

				XYPointAnnotationElement.ShapeStyle = value;
			}
		}
		
		private bool ShouldSerializeShapeStyle()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeStyle);
		}

		private void ResetShapeStyle()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeStyle);
		}
		#endregion

		#region ShapeXOffset
		/// <summary>
		/// Gets/sets the x offset of the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The x offset of the shape.")]
		public float ShapeXOffset
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeXOffset;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// The float value widens to double for these checks without loss. The cast back to
				// float below therefore stores the value exactly, for example 1.5f stays 1.5f.
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.ShapeXOffset = (float)value;
			}
		}

		private bool ShouldSerializeShapeXOffset()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeXOffset);
		}

		private void ResetShapeXOffset()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeXOffset);
		}
		#endregion ShapeXOffset

		#region ShapeYOffset
		/// <summary>
		/// Gets/sets the y offset of the shape.
		/// </summary>
		[Description("The y offset of the shape.")]
		[Category("Shape")]
		public float ShapeYOffset
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeYOffset;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Same rule as ShapeXOffset: only finite offsets are stored, and the
				// float-to-double-to-float round trip keeps the value unchanged.
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.ShapeYOffset = (float)value;
			}
		}

		private bool ShouldSerializeShapeYOffset()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeYOffset);
		}

		private void ResetShapeYOffset()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeYOffset);
		}
		#endregion ShapeYOffset

		#region ShapeRotation
		/// <summary>
		/// Gets/sets the angle at which to rotate the shape.
		/// </summary>
		[Category("Shape")]
		[Description("The angle at which to rotate the shape.")]
		public float ShapeRotation
		{
			get
			{
				ThrowExceptionIfDisposed();
				return XYPointAnnotationElement.ShapeRotation;
			}
			set
			{
				ThrowExceptionIfDisposed();
				
				// Only a finite angle is accepted. Values outside one turn, such as 720, are not
				// rejected here and go to the element unchanged.
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}

				XYPointAnnotationElement.ShapeRotation = value;
			}
		}

		private bool ShouldSerializeShapeRotation()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeRotation);
		}

		private void ResetShapeRotation()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeRotation);
		}
		#endregion ShapeRotation

		#region ShapeVisible
		/// <summary>
		/// Gets/sets if the shape is displayed.
		/// </summary>
		[Description("Indicates if the shape is visible. ")]
		[Category("Shape")]
		public bool ShapeVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				
				return XYPointAnnotationElement.ShapeVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();

				XYPointAnnotationElement.ShapeVisible = value;
			}
		}
		
		private bool ShouldSerializeShapeVisible()
		{
			return XYPointAnnotationElement.ShouldSerializeValue(
				XYPointAnnotationElement.PropertyShapeVisible);
		}

		private void ResetShapeVisible()
		{
			XYPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeVisible);
		}
		#endregion ShapeVisible

		/// <summary>
		/// Sets coordinates in the data space.
		/// </summary>
		/// <param name="xPosition">X data</param>
		/// <param name="yPosition">Y data</param>
		public void SetPosition(double xPosition, double yPosition)
		{
			ThrowExceptionIfDisposed();

			if (double.IsNaN(xPosition) || double.IsInfinity(xPosition))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xPosition");
			}

			if (double.IsNaN(yPosition) || double.IsInfinity(yPosition))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yPosition");
			}

			XYPointAnnotationElement.XPosition = xPosition;
			XYPointAnnotationElement.YPosition = yPosition;
		}

		/// <summary>
		/// Formats the specified data for use as text in a tooltip for display when the user moves the mouse cursor over the
		/// plot area.
		/// </summary>
		/// <param name="xData">X data.</param>
		/// <param name="yData">Y data.</param>
		/// <returns>The formatted tooltip text.</returns>
		public string FormatDataToolTip(double xData, double yData)
		{
			ThrowExceptionIfDisposed();
			// Formatting is delegated to the element. The arguments are data coordinates, not
			// pixels, and are not range-checked here.
			return XYPointAnnotationElement.FormatDataToolTip(xData, yData);

		}

		/// <summary>
		/// Invokes <see cref="XYPointAnnotation"/> logic before finalization and garbage collection operations.
		/// </summary>
		/// <param name="disposing">
		/// This parameter determines the method's behavior. If <paramref name="disposing"/> is
		/// <see langword="true"/> , the method was invoked directly or indirectly from a user's code -- managed and unmanaged
		/// resources can be disposed. If <paramref name="disposing"/> is <see langword="false"/> , the method was invoked by the
		/// runtime from inside the finalizer and should not reference other objects -- only unmanaged resources can be
		/// disposed.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Detaching the element handlers only applies to an explicit Dispose. On the finalizer
			// path the element may already be collected and must not be touched.
			if (disposing)
			{
				// The lock and the IsDisposed check together make the detach happen once, even if
				// Dispose is called twice or from two threads.
				lock (this)
				{
					if (!this.IsDisposed)
					{
						XYPointAnnotationElement.BeforeDraw -= new ControlElementDrawEventHandler(OnBeforeDraw);
						XYPointAnnotationElement.AfterDraw -= new ControlElementDrawEventHandler(OnAfterDraw);
					}
				}
			}
			// This runs after the detach, so IsDisposed is still false above during the first
			// call. If the order were reversed, the handlers would never be removed.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Occurs before the point annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs before the point annotation is drawn.")]
		public event BeforeDrawXYPointAnnotationEventHandler BeforeDraw
		{
			add
			{
				// Handlers are stored under the shared ControlElement event keys. OnBeforeDraw
				// raises from the same key, so the key passed here and the key used by RaiseEvent
				// must match.
				AddEventHandler(ControlElement.EventBeforeDraw,value);
			}
			remove
			{
				RemoveEventHandler(ControlElement.EventBeforeDraw,value);
			}
		}

		/// <summary>
		/// Occurs after the point annotation is drawn.
		/// </summary>
		[Category("Appearance")]
		[Description("Occurs after the point annotation is drawn.")]
		public event AfterDrawXYPointAnnotationEventHandler AfterDraw
		{
			add
			{
				// Same keyed storage as BeforeDraw, using the after-draw key.
				AddEventHandler(ControlElement.EventAfterDraw,value);
			}
			remove
			{
				RemoveEventHandler(ControlElement.EventAfterDraw,value);
			}
		}

		/// <summary>
		/// Raises the <see cref="BeforeDraw"/> event.
		/// </summary>
		/// <param name="e">An <see cref="BeforeDrawXYPointAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeDraw(BeforeDrawXYPointAnnotationEventArgs e)
		{
			// Raising on a disposed annotation throws. Because Dispose detaches the element
			// handlers first, this path is reached after disposal only by a direct call from a
			// derived class.
			ThrowExceptionIfDisposed();
			RaiseEvent(ControlElement.EventBeforeDraw, e);
		}

		/// <summary>
		/// Adapts the element's draw notification into the public BeforeDraw event. Cancel is
		/// passed in and copied back after the handlers run, so any subscriber that sets Cancel
		/// stops the annotation from being drawn. The args come from e.Object through "as", so
		/// subscribers can receive null args when the element supplies another type.
		/// </summary>
		private void OnBeforeDraw(object sender, ControlElementDrawEventArgs e)
		{
			XYAnnotation annotation = e.Element.Object as XYAnnotation;
			Rectangle renderBounds = annotation.GetBounds();
			using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
			{
				renderBounds.Offset((int)-transform.OffsetX, (int)-transform.OffsetY);
			}

			PointAnnotationDrawArgs args = e.Object as PointAnnotationDrawArgs;

			BeforeDrawXYPointAnnotationEventArgs eventArgs =
				new BeforeDrawXYPointAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, args);
			OnBeforeDraw(eventArgs);
			e.Cancel = eventArgs.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="AfterDraw"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AfterDrawXYPointAnnotationEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterDraw(AfterDrawXYPointAnnotationEventArgs e)
		{
			// Same disposed check as OnBeforeDraw, before the stored AfterDraw handlers are
			// invoked.
			ThrowExceptionIfDisposed();
			RaiseEvent(ControlElement.EventAfterDraw, e);
		}

		/// <summary>
		/// Adapts the element's after-draw notification into the public AfterDraw event. There is
		/// no Cancel to copy back because drawing has already finished. As in OnBeforeDraw, the
		/// draw args can be null if e.Object is not a PointAnnotationDrawArgs.
		/// </summary>
		private void OnAfterDraw(object sender, ControlElementDrawEventArgs e)
		{
			XYAnnotation annotation = e.Element.Object as XYAnnotation;
			Rectangle renderBounds = annotation.GetBounds();
			using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
			{
				renderBounds.Offset((int)-transform.OffsetX, (int)-transform.OffsetY);
			}

			PointAnnotationDrawArgs args = e.Object as PointAnnotationDrawArgs;
			OnAfterDraw(new AfterDrawXYPointAnnotationEventArgs(e.Graphics, e.Bounds, args));
		}
	}
}
