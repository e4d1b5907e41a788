using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// For internal use only.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class RadialNumericPointerRangeFillDrawArgs:ComponentDrawArgsInternal,IRadialRangeFillDrawInfo
	{
	    /// <summary>
	    /// Held as the pointer interface because MapToAngle needs its Range. Context exposes it
	    /// only as object.
	    /// </summary>
	    private IRadialNumericPointer m_context;
	    private ScaleRangeFill m_rangeFill;
	    private Arc m_arc;
	    private PointF m_spindlePoint;
        private float m_radius;
        private RadialNumericPointerStyle m_style;

		/// <summary>
		/// For internal use only.
		/// </summary>
        // don't pass the range into the draw args because we need to be able to change it during the drawing operation.
		public RadialNumericPointerRangeFillDrawArgs(Graphics graphics, Rectangle bounds, ScaleRangeFill rangeFill, IRadialNumericPointer context, PointF spindlePoint, float radius, Arc arc, RadialNumericPointerStyle style) 
			: base(graphics, bounds)
		{
	        m_rangeFill = rangeFill;
	        m_context = context;
	        m_spindlePoint = spindlePoint;
            m_radius = radius;
	        m_arc = arc;
	        m_style = style;
        }

        /// <summary>
		/// For internal use only.
		/// </summary>
        public RectangleF ScaleBounds
        {
            get 
            {
                // This is the square that bounds the circle of the given radius around the
                // spindle. It is recomputed on each read, so it follows the current spindle point
                // and radius.
                return MathInternal.GetBoundingRectangle(m_spindlePoint, m_radius); 
            }
        }

		/// <summary>
		/// For internal use only.
		/// </summary>
        public ScaleRangeFill RangeFill
        {
            get 
            {
                return m_rangeFill;
            }
        }
        
        /// <summary>
		/// For internal use only.
		/// </summary>
		public object Context
		{
			get 
			{
                return m_context;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
        public PointF SpindlePoint
        {
            get 
            {
                return m_spindlePoint;
            }
        }

        /// <summary>
		/// For internal use only.
		/// </summary>
		public float Radius
		{
            get 
			{
                return m_radius;
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public Arc Arc
        {
            get 
            {
                return m_arc;
            }
        }

        /// <summary>
		/// For internal use only.
		/// </summary>
        public bool IsScaleInside
        {
            get
            {
                // The scale counts as inside only when the context is a gauge. Every other pointer
                // type is treated as having its scale outside the fill.
                return Context is IGauge;
            }
        }

        /// <summary>
        /// This method maps the value to an angle on the scale.
        /// </summary>
        /// <param name="value">The value to map.</param>
        /// <returns>The angle in degrees clockwise from 12 o'clock that corresponds to the value.</returns>
        public float MapToAngle(double value)
        {
            // Out-of-range values are clamped first, so a value beyond the range maps to the angle
            // of the nearest end of the scale instead of past it.
            value = m_context.Range.CoerceToRange(value);
            PointF startPoint;
            PointF stopPoint;
            // Only the stop point is used. The angle is taken from the spindle to that point, so
            // the start point returned by the style is ignored here.
            m_style.MapValue(m_context, this.Bounds, value, out startPoint, out stopPoint);
            return DrawUtility.GetAngleAt(m_spindlePoint, stopPoint);
        }
	}
}
