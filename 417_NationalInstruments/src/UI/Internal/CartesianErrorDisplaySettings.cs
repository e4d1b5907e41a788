/*
 * Holds the line and point appearance settings for error display and caches the GDI+ objects drawn
 * from them. Each property setter stores a changed value, disposes the cached pen or point image
 * that depends on it, and raises PropertyChanged with that property's key. GetLinePen and
 * GetPointImage rebuild those caches lazily on demand. The point size default is not fixed: it is
 * fetched once from the injected default value service on first read, and ShouldSerializeValue and
 * ResetValue compare against or restore that fetched value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class CartesianErrorDisplaySettings : IDisposable
	{
		#region Fields

		/// <summary>
		/// Queried only by InitPointSize, on the first read of PointSize or DefaultPointSize, so it
		/// must be usable by then.
		/// </summary>
		private readonly IDefaultValueService m_defaultValueService;

		#region Default values

		private static readonly LineStyle m_defaultLineStyle = LineStyle.Solid;
		private static readonly Color m_defaultLineColor = Color.LightGray;
		private static readonly float m_defaultLineWidth = 1f;
		private static readonly PointStyle m_defaultPointStyle = PointStyle.SolidSquare;
		private static readonly Color m_defaultPointColor = Color.LightGray;
		/// <summary>
		/// A (-1, -1) size marks a point size that has not yet been replaced by the service
		/// default.
		/// </summary>
		private static readonly Size m_defaultPointSize = new Size(-1, -1);

		#endregion

		#region Property values

		/// <summary>
		/// Holds the point size default fetched from the service, or the (-1, -1) marker until it
		/// has been fetched.
		/// </summary>
		private Size m_isPointSizeInitialized;
		private LineStyle m_lineStyle = m_defaultLineStyle;
		private Color m_lineColor = m_defaultLineColor;
		private float m_lineWidth = m_defaultLineWidth;
		private PointStyle m_pointStyle = m_defaultPointStyle;
		private Color m_pointColor = m_defaultPointColor;
		private Size m_pointSize = m_defaultPointSize;

		#endregion

		#region Image creation

		/// <summary>
		/// Owned by this object: it is disposed on any line property change and on Dispose, so
		/// callers should not keep or dispose it.
		/// </summary>
		private Pen m_linePen;
		private Image m_pointImage;

		#endregion

		#region Predefined Property Keys

		/// <summary>
		/// Keys are matched by reference in ShouldSerializeValue and ResetValue, so only these
		/// exact instances are recognized.
		/// </summary>
		public static readonly PropertyKey PropertyLineStyle = new PropertyKey("LineStyle");
		public static readonly PropertyKey PropertyLineColor = new PropertyKey("LineColor");
		public static readonly PropertyKey PropertyLineWidth = new PropertyKey("LineWidth");
		public static readonly PropertyKey PropertyPointStyle = new PropertyKey("PointStyle");
		public static readonly PropertyKey PropertyPointColor = new PropertyKey("PointColor");
		public static readonly PropertyKey PropertyPointSize = new PropertyKey("PointSize");

		#endregion

		#region PropertyChanged event

		private PropertyChangedEventHandler PropertyChangedEvent;

		#endregion

		#endregion

		#region Initialization

		public CartesianErrorDisplaySettings(IDefaultValueService defaultValueService)
		{
			m_defaultValueService = defaultValueService;
			m_isPointSizeInitialized = m_defaultPointSize;
			m_lineStyle = m_defaultLineStyle;
			m_lineColor = m_defaultLineColor;
			m_lineWidth = m_defaultLineWidth;
			m_pointStyle = m_defaultPointStyle;
			m_pointColor = m_defaultPointColor;
			m_pointSize = m_defaultPointSize;
			ResetLinePen();
			ResetPointImage();
		}

		/// <summary>
		/// Copies the six values but neither the handlers nor the fetched point size default. The
		/// target's cached pen and image are disposed so they are rebuilt from the copied values.
		/// </summary>
		public void CopyTo(CartesianErrorDisplaySettings target)
		{
			target.m_lineStyle = m_lineStyle;
			target.m_lineColor = m_lineColor;
			target.m_lineWidth = m_lineWidth;
			target.m_pointStyle = m_pointStyle;
			target.m_pointColor = m_pointColor;
			target.m_pointSize = m_pointSize;
			target.ResetLinePen();
			target.ResetPointImage();
		}

		#endregion

		#region Destruction

		~CartesianErrorDisplaySettings()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// A finalizer call (disposing false) releases nothing, so the pen and image are freed only
		/// through Dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ResetLinePen();
				ResetPointImage();
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Reading this triggers the service lookup, so the default is known before it is compared
		/// or restored.
		/// </summary>
		private Size DefaultPointSize
		{
			get
			{
				InitPointSize();
				return m_isPointSizeInitialized;
			}
		}

		public LineStyle LineStyle
		{
			get
			{
				return m_lineStyle;
			}
			set
			{
				// Equal values are ignored, so assigning the current value neither discards the
				// pen nor raises an event; the same check guards every setter below.
				if (!m_lineStyle.Equals(value))
				{
					m_lineStyle = value;
					ResetLinePen();
					OnPropertyChanged(PropertyLineStyle);
				}
			}
		}

		public Color LineColor
		{
			get
			{
				return m_lineColor;
			}
			set
			{
				if (!m_lineColor.Equals(value))
				{
					m_lineColor = value;
					ResetLinePen();
					OnPropertyChanged(PropertyLineColor);
				}
			}
		}

		public float LineWidth
		{
			get
			{
				return m_lineWidth;
			}
			set
			{
				if (!m_lineWidth.Equals(value))
				{
					m_lineWidth = value;
					ResetLinePen();
					OnPropertyChanged(PropertyLineWidth);
				}
			}
		}

		public PointStyle PointStyle
		{
			get
			{
				return m_pointStyle;
			}
			set
			{
				if (!m_pointStyle.Equals(value))
				{
					m_pointStyle = value;
					ResetPointImage();
					OnPropertyChanged(PropertyPointStyle);
				}
			}
		}

		public Color PointColor
		{
			get
			{
				return m_pointColor;
			}
			set
			{
				if (!m_pointColor.Equals(value))
				{
					m_pointColor = value;
					ResetPointImage();
					OnPropertyChanged(PropertyPointColor);
				}
			}
		}

		public Size PointSize
		{
			get
			{
				// The stored size is not known until the service default has been fetched. A value
				// assigned before the first read replaces the marker and so is kept over that
				// default.
				InitPointSize();
				return m_pointSize;
			}
			set
			{
				if (!m_pointSize.Equals(value))
				{
					m_pointSize = value;
					ResetPointImage();
					OnPropertyChanged(PropertyPointSize);
				}
			}
		}

		#endregion

		#region Methods

		protected void OnPropertyChanged(PropertyKey propertyKey)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Copying the delegate first keeps a handler removed between the null check and the
			// call from causing a null invocation.
			PropertyChangedEventHandler handler = PropertyChangedEvent;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEvent += value;
			}
			remove
			{
				PropertyChangedEvent -= value;
			}
		}

		public Pen GetLinePen(object context, Rectangle bounds)
		{
			// Context-dependent styles get a new pen on every call, disposing the previous one,
			// because the pen depends on the bounds passed in. Other styles reuse the cached pen
			// until a line property changes.
			if (m_linePen == null || LineStyle.IsContextDependent)
			{
				ResetLinePen();
				m_linePen = CreateLinePen(context, bounds, LineStyle, LineColor, LineWidth);
			}
			return m_linePen;
		}

		private void ResetLinePen()
		{
			if (m_linePen != null)
			{
				m_linePen.Dispose();
				m_linePen = null;
			}
		}

		private static Pen CreateLinePen(object context, Rectangle bounds, LineStyle lineStyle, Color color, float width)
		{
			// Only context-dependent styles receive the bounds.
			return lineStyle.IsContextDependent ? lineStyle.CreateValidPen(context, new LineStyleDrawArgs(bounds, color, width)) : lineStyle.CreateValidPen(context, new LineStyleDrawArgs(color, width));
		}

		public Image GetPointImage(object context)
		{
			if (m_pointImage == null)
			{
				// Reading PointSize here may trigger the service lookup. The image stays cached
				// until a point property changes or the object is disposed.
				m_pointImage = CreatePointImage(context, PointStyle, PointColor, PointSize);
			}
			return m_pointImage;
		}

		// For the valude dependent point, graphics will start each time we are painting ... 
		// while for the normal one, we are just using an image since it won't be changed later on.
		public void DrawValueDependentPointImage(object context, Graphics graphics, double x, double y)
		{
			// Unlike GetPointImage, nothing is cached here; the point is drawn straight onto the
			// caller's graphics on every call.
			DrawValueDependentPointImage(context, graphics, x, y, PointStyle, PointColor, PointSize);
		}

		private void ResetPointImage()
		{
			if (m_pointImage != null)
			{
				m_pointImage.Dispose();
				m_pointImage = null;
			}
		}

		private static Image CreatePointImage(object context, PointStyle pointStyle, Color color, Size size)
		{
			// For value-dependent styles the bitmap is returned without anything drawn on it.
			Image img = GraphicsInternal.CreateBitmap(size.Width, size.Height);
			if (!pointStyle.IsValueDependent)
			{
				using (Graphics newGraphics = Graphics.FromImage(img))
				{
					newGraphics.SmoothingMode = SmoothingMode.HighSpeed;
					pointStyle.Draw(context, new PointStyleDrawArgs(newGraphics, color, size));
				}
			}
			return img;
		}

		private static void DrawValueDependentPointImage(object context, Graphics graphics, double x, double y, PointStyle pointStyle, Color color, Size size)
		{
			// The whole surface is cleared before the point is drawn, so anything already on that
			// graphics is erased.
			graphics.Clear(Color.Transparent);
			pointStyle.Draw(context, new PointStyleDrawArgs(graphics, x, y, color, size));
		}

		private void InitPointSize()
		{
			// The fetch happens only while the marker is still set. If the service itself returns
			// (-1, -1), the lookup repeats on the next read.
			if (m_isPointSizeInitialized == m_defaultPointSize)
			{
				object defaultValue = m_defaultValueService.GetDefaultValue(this, PropertyPointSize);
				// The service must return a boxed Size, or this cast throws InvalidCastException.
				Size isPointSizeInitialized = (Size)defaultValue;
				m_isPointSizeInitialized = isPointSizeInitialized;
				// Only a size still at the marker adopts the fetched default, so an explicitly
				// assigned size is kept.
				if (m_pointSize == m_defaultPointSize)
				{
					m_pointSize = m_isPointSizeInitialized;
				}
			}
		}

		public bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyLineStyle)
			{
				return LineStyle != m_defaultLineStyle;
			}
			if (propertyKey == PropertyLineColor)
			{
				return LineColor != m_defaultLineColor;
			}
			if (propertyKey == PropertyLineWidth)
			{
				return LineWidth != m_defaultLineWidth;
			}
			if (propertyKey == PropertyPointStyle)
			{
				return PointStyle != m_defaultPointStyle;
			}
			if (propertyKey == PropertyPointColor)
			{
				return PointColor != m_defaultPointColor;
			}
			else
			{
				// Any key other than the six known ones yields true. For point size, the
				// comparison is against the service default, not against (-1, -1).
				return propertyKey != PropertyPointSize || PointSize != DefaultPointSize;
			}
		}

		/// <summary>
		/// Resets go through the property setters, so caches are discarded and PropertyChanged is
		/// raised only when the value actually changes. Unknown keys are ignored.
		/// </summary>
		public void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyLineStyle)
			{
				LineStyle = m_defaultLineStyle;
			}
			else if (propertyKey == PropertyLineColor)
			{
				LineColor = m_defaultLineColor;
			}
			else if (propertyKey == PropertyLineWidth)
			{
				LineWidth = m_defaultLineWidth;
			}
			else if (propertyKey == PropertyPointStyle)
			{
				PointStyle = m_defaultPointStyle;
			}
			else if (propertyKey == PropertyPointColor)
			{
				PointColor = m_defaultPointColor;
			}
			else if (propertyKey == PropertyPointSize)
			{
				PointSize = DefaultPointSize;
			}
		}

		#endregion
	}
}
