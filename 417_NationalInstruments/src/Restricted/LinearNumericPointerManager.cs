using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
	#region LinearNumericPointerManager

	/// <summary>
	/// Provides properties and methods specific to a linear numeric pointer.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LinearNumericPointerManager : NumericPointerManager
	{
		/// <summary>
		/// A LinearNumericPointerManager creates a LinearNumericPointerElement as its corresponding core element.
		/// </summary>
		#region LinearNumericPointerManager

		public LinearNumericPointerManager(ControlBroker broker)
			: base(broker)
		{
		}

		#endregion

		#region CreateElement

		/// <summary>
		/// CreateElement
		/// </summary>
		protected override object CreateElement()
		{
			// The cast yields null when the managed object is not an ILinearNumericPointer, and
			// that null is handed to the element.
			return new LinearNumericPointerElement(this.Object as ILinearNumericPointer);
		}

		#endregion

		#region LinearNumericPointer -- Identifies the corresponding core element.

		/// <summary>
		/// Identifies the corresponding core element.
		/// </summary>
		LinearNumericPointerElement LinearNumericPointer
		{
			get
			{
				// Every member of this manager goes through this property; if Element is not a
				// LinearNumericPointerElement the cast yields null and each caller throws a
				// NullReferenceException.
				return this.Element as LinearNumericPointerElement;
			}
		}

		#endregion Core Object


		#region Parameter pass-through properties

		/// <summary>
		/// Specifies how the pointer fills the scale.
		/// </summary>
		public NumericFillMode FillMode
		{
			get
			{
				return this.LinearNumericPointer.FillMode;
			}
			set
			{
				this.LinearNumericPointer.FillMode = value;
			}
		}

		/// <summary>
		/// The color of the pointer.
		/// </summary>
		public Color FillColor
		{
			get
			{
				return this.LinearNumericPointer.FillColor;
			}
			set
			{
				this.LinearNumericPointer.FillColor = value;
			}
		}

		/// <summary>
		/// Specifies how the pointer and background color fill interact.
		/// </summary>
		public FillStyle FillStyle
		{
			get
			{
				return this.LinearNumericPointer.FillStyle;
			}
			set
			{
				this.LinearNumericPointer.FillStyle = value;
			}
		}

		/// <summary>
		/// The secondary color of the pointer.
		/// </summary>
		public Color FillBackColor
		{
			get
			{
				return this.LinearNumericPointer.FillBackColor;
			}
			set
			{
				this.LinearNumericPointer.FillBackColor = value;
			}
		}

		/// <summary>
		/// Specifies where the pointer starts from.
		/// </summary>
		public double FillBaseValue
		{
			get
			{
				return this.LinearNumericPointer.FillBaseValue;
			}
			set
			{
				// The value is forwarded unchecked; any range check is the element's job.
				this.LinearNumericPointer.FillBaseValue = value;
			}
		}

		/// <summary>
		/// Specifies how the pointer handles mouse interaction.
		/// </summary>
		public LinearNumericPointerInteractionModes InteractionMode
		{
			get
			{
				return this.LinearNumericPointer.InteractionMode;
			}
			set
			{
				this.LinearNumericPointer.InteractionMode = value;
			}
		}

		/// <summary>
		/// Specifies the scale position relative to the scale bounds.
		/// </summary>
		public NumericScalePosition ScalePosition
		{
			get
			{
				return this.LinearNumericPointer.ScalePosition;
			}
			set
			{
				this.LinearNumericPointer.ScalePosition = value;
			}
		}

		/// <summary>
		/// Inverts the numeric scale minimum and maximum positions: Specifies
		/// whether to invert the min/max of the scale when displaying it.
		/// </summary>
		public bool InvertedScale
		{
			get
			{
				return this.LinearNumericPointer.InvertedScale;
			}
			set
			{
				// The setter only forwards the value; all redrawing and change notification are
				// left to the element.
				this.LinearNumericPointer.InvertedScale = value;
			}
		}

		#endregion

		#region Pointer Values
		/// <summary>
		/// Specifies where in the scale the specified location is.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		public LinearNumericPointerHitTestInfo HitTest(int x, int y)
		{
			return this.LinearNumericPointer.HitTest(x, y);
		}

		#endregion

		#region IManager implementation

		internal override Rectangle GetDesignModePreviewBounds(Rectangle bounds)
		{
			// The bounds passed in are the fallback when no case matches.
			Rectangle retVal = bounds;
			// The switch reads ScalePosition, so the preview shape follows the element's current
			// setting; an enum value not listed here falls through and returns the bounds
			// unchanged.
			switch (this.ScalePosition)
			{
				// Two scales sit beside a vertical fill, so the width gets the wider double-scale
				// ratio while the length keeps the length ratio; with the defaults a 100x200
				// rectangle is scaled by 0.55 across and 1.0 along.
				case UI.NumericScalePosition.LeftRight:
					retVal = GraphicsInternal.InflateRectangleByRatio(bounds,
						this.DesignModePreviewWidthDoubleScaleRatio, this.DesignModePreviewLengthRatio);
					break;
				// Same as LeftRight with the axes swapped: the length ratio applies to the width
				// and the double-scale ratio to the height, because the pointer runs horizontally.
				case UI.NumericScalePosition.TopBottom:
					retVal = GraphicsInternal.InflateRectangleByRatio(bounds,
						this.DesignModePreviewLengthRatio, this.DesignModePreviewWidthDoubleScaleRatio);
					break;
				// Left and Right both put a single scale beside a vertical fill, so they share the
				// narrower single-scale width ratio, 0.4 by default.
				case UI.NumericScalePosition.Left:
				case UI.NumericScalePosition.Right:
					retVal = GraphicsInternal.InflateRectangleByRatio(bounds,
						this.DesignModePreviewWidthSingleScaleRatio, this.DesignModePreviewLengthRatio);
					break;
				// Top and Bottom put a single scale above or below a horizontal fill, so the
				// single-scale ratio applies to the height instead of the width.
				case UI.NumericScalePosition.Bottom:
				case UI.NumericScalePosition.Top:
					retVal = GraphicsInternal.InflateRectangleByRatio(bounds,
						this.DesignModePreviewLengthRatio, this.DesignModePreviewWidthSingleScaleRatio);
					break;
			}
			return retVal;
		}


		/// <summary>
		/// The ratio applied to the length of the scaling rectangle when
		/// a preview of the object is shown at design time.
		/// </summary>
		internal virtual float DesignModePreviewLengthRatio
		{
			// A ratio of 1.0 keeps the preview length equal to the bounds; derived managers can
			// override it to shorten or lengthen the preview.
			get { return 1.0f; }
		}


		/// <summary>
		/// The ratio applied to the width of the scaling rectangle when
		/// a preview of the object with a single scale is shown at design time.
		/// </summary>
		internal virtual float DesignModePreviewWidthSingleScaleRatio
		{
			// Kept smaller than the double-scale ratio because only one side carries scale labels.
			get { return 0.4f; }
		}


		/// <summary>
		/// The ratio applied to the width of the scaling rectangle when
		/// a preview of the object with two scales is shown at design time.
		/// </summary>
		internal virtual float DesignModePreviewWidthDoubleScaleRatio
		{
			// Wider than the single-scale ratio, 0.4, so that the second scale has room.
			get { return 0.55f; }
		}
		#endregion


		#region Internal wrappers and helpers to call into drawing code

		/// <summary>
		/// Calculates the bounds of the scales beside the fill area.
		/// </summary>
		public void CalculateScaleBounds(Graphics graphics, Rectangle fillAreaBounds, out Rectangle leftOrTopBounds, out Rectangle rightOrBottomBounds)
		{
			// Both rectangles are out parameters, so the element must assign them even when there
			// is only one scale.
			this.LinearNumericPointer.CalculateScaleBounds(graphics, fillAreaBounds, out leftOrTopBounds, out rightOrBottomBounds);
		}


		/// <summary>
		/// Gets the scale rectangle from the bounds rectangle.
		/// </summary>
		public Rectangle GetScaleBounds(NumericPointerStyle style, Graphics graphics, Rectangle bounds, NumericScalePosition position)
		{
			return this.LinearNumericPointer.GetScaleBounds(style, graphics, bounds, position);
		}


		/// <summary>
		/// Maps the value to the start and end points of the pointer
		/// within the bounds.
		/// </summary>
		public override void MapValue(NumericPointerStyle style, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
		{
			// The pointer is described by start and end points, not a single point, so a fill can
			// be drawn from one to the other.
			this.LinearNumericPointer.MapValue(style, bounds, value, out pointerStart, out pointerEnd);
		}


		/// <summary>
		/// Calculates the value on the scale corresponding to the argument position.
		/// </summary>
		public override double InverseMapValue(NumericPointerStyle style, Rectangle bounds, float x, float y)
		{
			// This is the inverse of MapValue, taking a position back to a scale value; both must
			// use the same style and bounds for the round trip to agree.
			return this.LinearNumericPointer.InverseMapValue(style, bounds, x, y);
		}


		/// <summary>
		/// Draw the scale in the argument area.
		/// </summary>
		public override void DrawScale(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
		{
			this.LinearNumericPointer.DrawScale(style, graphics, bounds);
		}


		/// <summary>
		/// Gets the reference rectangle used to help align the scale with the fill area.
		/// </summary>
		public Rectangle GetScaleReferenceBounds(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
		{
			return this.LinearNumericPointer.GetScaleReferenceBounds(style, graphics, bounds);
		}

		#endregion

		#region Property keys

		/// <summary>
		/// The PropertyKey of the FillMode property.
		/// </summary>
		public static readonly PropertyKey PropertyFillMode = LinearNumericPointerElement.PropertyFillMode;

		/// <summary>
		/// The PropertyKey of the FillColor property.
		/// </summary>
		public static readonly PropertyKey PropertyFillColor = LinearNumericPointerElement.PropertyFillColor;

		/// <summary>
		/// The PropertyKey of the FillStyle property.
		/// </summary>
		public static readonly PropertyKey PropertyFillStyle = LinearNumericPointerElement.PropertyFillStyle;

		/// <summary>
		/// The PropertyKey of the FillBackColor property.
		/// </summary>
		public static readonly PropertyKey PropertyFillBackColor = LinearNumericPointerElement.PropertyFillBackColor;

		/// <summary>
		/// The PropertyKey of the FillBaseValue property.
		/// </summary>
		public static readonly PropertyKey PropertyFillBaseValue = LinearNumericPointerElement.PropertyFillBaseValue;

		/// <summary>
		/// The PropertyKey of the InteractionMode property.
		/// </summary>
		public static readonly PropertyKey PropertyInteractionMode = LinearNumericPointerElement.PropertyInteractionMode;

		/// <summary>
		/// The PropertyKey of the ScalePosition property.
		/// </summary>
		public static readonly PropertyKey PropertyScalePosition = LinearNumericPointerElement.PropertyScalePosition;

		/// <summary>
		/// The PropertyKey of the InvertedScale property.
		/// </summary>
		public static readonly PropertyKey PropertyInvertedScale = LinearNumericPointerElement.PropertyInvertedScale;
		#endregion

	}
	#endregion // class LinearNumericPointerManager
}
