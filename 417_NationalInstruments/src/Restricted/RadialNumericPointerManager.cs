using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Xml.Serialization;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// RadialNumericPointerManager serves as an interface between a Renderer and a RadialNumericPointerElement.
	/// </summary>
	/// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class RadialNumericPointerManager : NumericPointerManager
	{
		#region Public Static Keys
		
		/// <summary>
		/// Key for DialColor.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertyDialColor = RadialNumericPointerElement.PropertyDialColor;

		/// <summary>
		/// Key for SpindleColor.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertySpindleColor = RadialNumericPointerElement.PropertySpindleColor;

		/// <summary>
		/// Key for SpindleVisible.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertySpindleVisible = RadialNumericPointerElement.PropertySpindleVisible;

		/// <summary>
		/// Key for InteractionMode.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertyInteractionMode = RadialNumericPointerElement.PropertyInteractionMode;

		/// <summary>
		/// Key for ScaleArc.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertyScaleArc = RadialNumericPointerElement.PropertyScaleArc;
	
		/// <summary>
		/// Key for PointerLengthMode.
		/// </summary>
		/// <value>PropertyKey</value>
		public static readonly PropertyKey PropertyPointerLengthMode = RadialNumericPointerElement.PropertyPointerLengthMode;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public RadialNumericPointerManager(ControlBroker broker) : base(broker)
		{
		}
		#endregion
		#region RadialNumericPointer Element
        /// <summary>
        /// An overridden method to create the RadialNumericPointerElement
        /// </summary>
        /// <returns>RadialNumericPointerElement</returns>
        protected override object CreateElement()
        {
            // The "as" cast gives null when Object does not implement IRadialNumericPointer;
            // GaugeManager overrides this to build a GaugeElement.
            return new RadialNumericPointerElement(this.Object as IRadialNumericPointer);
        }

		private RadialNumericPointerElement RadialNumericPointer
		{
			get
			{
				// Works for gauges as well because GaugeElement is created in its place; any other
				// element type gives null, and every member below would then throw.
				return Element as RadialNumericPointerElement;
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the dial color.
		/// </summary>
		public Color DialColor
		{
			get
			{
				return RadialNumericPointer.DialColor;
			}
			set
			{
				RadialNumericPointer.DialColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the spindle color.
		/// </summary>
		public Color SpindleColor
		{
			get
			{
				return RadialNumericPointer.SpindleColor;
			}
			set
			{
				RadialNumericPointer.SpindleColor = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the pointer spindle is visible.
		/// </summary>
		public bool SpindleVisible
		{
			get
			{
				return RadialNumericPointer.SpindleVisible;
			}
			set
			{
				RadialNumericPointer.SpindleVisible = value;
			}
		}

		/// <summary>
		/// Gets or sets the interaction modes.
		/// </summary>
		public RadialNumericPointerInteractionModes InteractionMode
		{
			get
			{
				return RadialNumericPointer.InteractionMode;
			}
			set
			{
				RadialNumericPointer.InteractionMode = value;
			}
		}
		/// <summary>
		/// Gets or sets the Arc for the scale.
		/// </summary>
		public NationalInstruments.UI.Arc ScaleArc
		{
			get
			{
				return RadialNumericPointer.ScaleArc;
			}
			set
			{
				RadialNumericPointer.ScaleArc = value;
			}
		}

		/// <summary>
		/// The PointerLengthMode defines how the pointer is scaled based on different contraints.
		/// </summary>
		/// <value>The pointer length mode.</value>
		public PointerLengthMode PointerLengthMode
		{
			get
			{
				return RadialNumericPointer.PointerLengthMode;
			}
			set
			{
				RadialNumericPointer.PointerLengthMode = value;
			}
		}
		#endregion
		#region Internal BaseLine
		
		/// <summary>
		/// Read only and internal, taken straight from the element so layout code uses the same
		/// baseline width the element draws.
		/// </summary>
		internal int BaseLineWidthInternal
		{
			get
			{
				return RadialNumericPointer.ScaleBaseLineWidthInternal;
			}
		}

		#endregion

		#region HitTest and GetScaleThickness
		/// <summary>
		/// Checks which part of RadialNumericPointer is hit.
		/// </summary>
		/// <param name="x">X coordinate of the hit.</param>
		/// <param name="y">Y coordinate of the hit.</param>
		public RadialNumericPointerHitTestInfo HitTest(int x, int y)
		{
			// Hit testing is done entirely by the element, so x and y must be in the same
			// coordinates as the bounds it drew into.
			return RadialNumericPointer.HitTest(x, y);
		}

		/// <summary>
		/// Gets the scale thickness.
		/// </summary>
		public float GetScaleThickness()
		{
			return RadialNumericPointer.GetScaleThickness();
		}

		/// <summary>
		/// Gets the scale thickness, including its BaseLine if it exists.
		/// </summary>
		internal float GetScaleThicknessWithBaseLine()
		{
			// Larger than GetScaleThickness by the baseline width whenever a baseline exists.
			return RadialNumericPointer.GetScaleThicknessWithBaseLine();
		}
		#endregion

		#region Map to Boundary
		/// <summary>
		/// Returns a set of points that correspond to the start and end of the pointer, given a value, for the given rectangle, and pointer style
		/// </summary>
#pragma warning disable 108
		public override void MapValue(NumericPointerStyle style, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
#pragma warning restore 108
		{
			// Hides the inherited member, which is why warning 108 is suppressed around the
			// signature; it must use the same style and bounds as DrawScale so the pointer lines
			// up with the scale.
			RadialNumericPointer.MapValue(style, bounds, value, out pointerStart, out pointerEnd);
		}

		/// <summary>
		/// Returns the value, given a set of x, and y pixel coordinates.
		/// </summary>
		/// <returns>value</returns>
		public override double InverseMapValue(NumericPointerStyle style, Rectangle bounds, float x, float y)
		{
			// The inverse of MapValue; for a matching point it gives back the value, provided the
			// same style and bounds are passed.
			return RadialNumericPointer.InverseMapValue(style, bounds, x, y);
		}
		#endregion

		#region Draw
		/// <summary>
		/// Draws PointerScale of this RadialNumericPointer.
		/// </summary>
		/// <param name="style">Style of the pointer.</param>
		/// <param name="graphics">Graphics object to draw into.</param>
		/// <param name="bounds">Bounds to draw into.</param>
		public override void DrawScale(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
		{
			RadialNumericPointer.DrawScale(style, graphics, bounds);
		}

		/// <summary>
		/// Gets the recommended spindle point.
		/// (Calculation done only for max spindle radius: doesn't use CachedSpindleRadii)
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		/// <returns>PointF of the recommended spindle location.</returns>
		public PointF GetRecommendedSpindlePoint(NumericPointerStyle style, Rectangle bounds)
		{
			// Sized for the largest spindle radius, whereas GetCachedSpindlePoint uses the cached
			// radii, so the two can differ.
			return RadialNumericPointer.GetRecommendedSpindlePoint(style, bounds);
		}

		/// <summary>
		/// Gets the cached spindle point.
		/// (Calculation done only for size of the object, uses CachedSpindleRadii)
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		/// <returns>PointF of the cached spindle location.</returns>
		public PointF GetCachedSpindlePoint(NumericPointerStyle style, Rectangle bounds)
		{
			return RadialNumericPointer.GetCachedSpindlePoint(style, bounds);
		}

		/// <summary>
		/// Gets the recommended radius of the scale.
		/// (Calculation done only for max scale radius: doesn't use CachedScaleRadius)
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		public float GetRecommendedScaleRadius(NumericPointerStyle style, Rectangle bounds)
		{
			return RadialNumericPointer.GetRecommendedScaleRadius(style, bounds);
		}

		/// <summary>
		/// Internal variant that also takes the PointerLengthMode setting into account, unlike
		/// GetRecommendedScaleRadius.
		/// </summary>
		internal float GetRecommendedScaleRadiusWithPointerLengthMode(NumericPointerStyle style, Rectangle bounds)
		{
			return RadialNumericPointer.GetRecommendedScaleRadiusWithPointerLengthMode(style, bounds);
		}

		/// <summary>
		/// Gets the cached scale radius.
		/// (Calculation only done only for size of the object: uses CachedScaleRadius)
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		public float GetCachedScaleRadius(NumericPointerStyle style, Rectangle bounds)
		{
			// Uses the cached scale radius, so it can differ from the recommended radius for the
			// same bounds.
			return RadialNumericPointer.GetCachedScaleRadius(style, bounds);
		}
		
		/// <summary>
		/// Gets the cached dial radius.
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		public float GetCachedDialRadius(NumericPointerStyle style, Rectangle bounds)
		{
			return RadialNumericPointer.GetCachedDialRadius(style, bounds);
		}

		/// <summary>
		/// Gets the cached pointer length.
		/// (Calculation done only for size of the object: uses CachedPointerLength)
		/// </summary>
		/// <param name="style">Style to use.</param>
		/// <param name="bounds">Bounds to draw in.</param>
		public float GetCachedPointerLength(NumericPointerStyle style, Rectangle bounds)
		{
			return RadialNumericPointer.GetCachedPointerLength(style, bounds);
		}

		/// <summary>
		/// Gets the spindle point location.
		/// </summary>
		public SpindlePointLocation GetSpindlePointLocation()
		{
			return RadialNumericPointer.GetSpindlePointLocation();
		}

		/// <summary>
		/// Gets the radius based on spindle point.
		/// </summary>
		/// <param name="bounds">The bounds.</param>
		/// <param name="spindlePoint">The spindle point.</param>
		/// <param name="location">The location (TopLeft and Center only supported for Radius calc).</param>
		public float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
		{
			// Only TopLeft and Center are supported for the radius calculation; other locations
			// should not be passed.
			return RadialNumericPointer.GetRadiusFromSpindlePoint(bounds, spindlePoint, location);
		}
		#endregion
	}
}
