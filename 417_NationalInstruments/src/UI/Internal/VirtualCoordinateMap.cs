using System.Diagnostics;
using System.Drawing;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Provides a framework for mapping from real coordinates to virtual coordinates and vice versa.
	/// </summary>
	internal class VirtualCoordinateMap
	{
		#region Private data members

		private Rectangle m_bounds;
		private Corner m_origin;
		private RectangleF m_virtualBounds; 
		private Domain m_xVirtual, m_yVirtual, m_xPixel, m_yPixel;

		#endregion // Private data members

		#region Constructor

		/// <summary>
		/// Creates a new <c>VirtualCoordinateMap</c> object.
		/// </summary>
		/// <param name="bounds">The bounding rect of the target device.</param>
		/// <param name="origin">Corner (use clock directions) of the bounding rect where virtual coordinates start.</param>
		/// <param name="virtualBounds">The bounding rect in virtual space to be mapped.</param>
		public VirtualCoordinateMap(Rectangle bounds, Corner origin, RectangleF virtualBounds)
		{
			m_bounds = bounds;
			m_origin = origin;
			m_virtualBounds = virtualBounds;
		}

		#endregion // Constructor

		#region Public members

		/// <summary>
		/// Bounding rectangle of the target device.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		/// <summary>
		/// Starting corner (use clock direction) within Bounds where the virtual is mapped.
		/// </summary>
		public virtual Corner Origin
		{
			get { return m_origin; }
			set { m_origin = value; }
		}
			
		/// <summary>
		/// Given a virtual point, return the device coordinate.
		/// </summary>
		/// <param name="virtualPoint"></param>
		/// <returns></returns>
		public virtual Point Map(PointF virtualPoint)
		{
			MapHelper();
			return new Point
				(
				  (int)MathInternal.Round(m_xVirtual.Map(virtualPoint.X, m_xPixel)),
				  (int)MathInternal.Round(m_yVirtual.Map(virtualPoint.Y, m_yPixel))
				);
		}

		/// <summary>
		/// Given a virtual rectangle, return a device coordinate rectangle.
		/// Note: After mapping the virtual rect to the device rect, the device rect will be scaled up to 
		/// ensure a minimum width and height of one.
		/// </summary>
		/// <param name="virtualRectangle"></param>
		/// <returns></returns>
		public virtual Rectangle Map(RectangleF virtualRectangle)
		{
			// The rectangle is grown after mapping so that mapped and inverse-mapped rectangles
			// agree. A width or height of exactly 1 is left as it is.
			MapHelper();
			Point p = Map(virtualRectangle.Location);
			Point q = Map(new PointF(virtualRectangle.Right, virtualRectangle.Bottom));

			Rectangle r = RectangleInternal.FromPoints(p, q);
            
			if (r.Width != 1)
			{
                r.Width = RectangleInternal.ExpandWidth(r);
			}
			if (r.Height != 1)
			{
                r.Height = RectangleInternal.ExpandHeight(r);
			}
			Debug.Assert(r.Width >= 1);
			Debug.Assert(r.Height >= 1);

			return r;
		}


		/// <summary>
		/// Given a device point, return the virtual point.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual PointF InverseMap(Point point)
		{
			MapHelper();
			return new PointF((float) m_xPixel.Map(point.X, m_xVirtual),
				(float) m_yPixel.Map(point.Y, m_yVirtual));
		}

		/// <summary>
		/// Given a device rectangle, return a virtual rectangle.
		/// Note: After mapping the device rect to the virtual rect, the virtual rect will be scaled down to 
		/// ensure a minimum width and height of one.
		/// </summary>
		/// <param name="rectangle"></param>
		/// <returns></returns>
		public virtual RectangleF InverseMap(Rectangle rectangle)
		{
			MapHelper();
            
			// The rectangle is shrunk before mapping, the reverse of Map(RectangleF).
			if (rectangle.Width != 1)
			{
                rectangle.Width = RectangleInternal.ContractWidth(rectangle);
			}
			if (rectangle.Height != 1)
			{
                rectangle.Height = RectangleInternal.ContractHeight(rectangle);
			}

			PointF p = InverseMap(rectangle.Location);
			PointF q = InverseMap(new Point(rectangle.Right, rectangle.Bottom));

            return RectangleInternal.FromPoints(p, q);
		}

		#endregion

		#region Private members

		/// <summary>
		/// The domains are rebuilt on every call, so changes to Bounds or Origin take effect
		/// immediately. The last pixel is Right - 1, e.g. a bounds of Left 0 and Width 100 maps to
		/// pixels 0 through 99.
		/// </summary>
		private void MapHelper()
		{
			m_xVirtual = new LinearDomain(m_virtualBounds.Left, m_virtualBounds.Right);
			m_yVirtual = new LinearDomain(m_virtualBounds.Top, m_virtualBounds.Bottom);

			// An Origin not listed here leaves the pixel domains from the previous call in place.
			switch (Origin)
			{
				case Corner.TopLeft: 
					m_xPixel = new LinearDomain(m_bounds.Left, m_bounds.Right - 1);
					m_yPixel = new LinearDomain(m_bounds.Top, m_bounds.Bottom - 1);
					break;

				case Corner.BottomLeft: 
					m_xPixel = new LinearDomain(m_bounds.Left, m_bounds.Right - 1);
					m_yPixel = new LinearDomain(m_bounds.Bottom - 1, m_bounds.Top);
					break;

				case Corner.TopRight: 
					m_xPixel = new LinearDomain(m_bounds.Right - 1, m_bounds.Left);
					m_yPixel = new LinearDomain(m_bounds.Top, m_bounds.Bottom - 1);
					break;

				case Corner.BottomRight: 
					m_xPixel = new LinearDomain(m_bounds.Right - 1, m_bounds.Left);
					m_yPixel = new LinearDomain(m_bounds.Bottom - 1, m_bounds.Top);
					break;
			}
		}
		#endregion
	}
}
