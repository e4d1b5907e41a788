using System.Diagnostics;
using System.Drawing;

using Point=System.Drawing.Point;
using Size=System.Drawing.Size;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Encapsulates the Graphics object and parameters passed to an arrow style.
	/// </summary>
	[DebuggerDisplay("\\{Point={Point}}")]
	public class ArrowStyleDrawArgs : DrawArgs
	{
		/// <summary>
		/// Color, Size and PointF are value types and none of these fields has a setter, so each
		/// argument keeps the values it was built with.
		/// </summary>
		private Color m_color;
		private Size m_size;
		private PointF m_point;
		private float m_width;

		/// <summary>
		/// Creates a new instance of ArrowStyleDrawArgs that encapsulates the specified parameters.
		/// </summary>
		/// <param name="graphics">The Graphics object used to perform the drawing.</param>
		/// <param name="color">The color.</param>
		/// <param name="size">The size.</param>
		/// <param name="point">The point</param>
		/// <param name="lineWidth">The line width.</param>
		public ArrowStyleDrawArgs(Graphics graphics, Color color, Size size, PointF point, float lineWidth) : base(graphics)
		{
			m_color = color;
			m_size = size;
			m_point = point;
			// The line width goes to m_width, which is separate from the width inside m_size.
			m_width = lineWidth;
		}

		/// <summary>
		/// Gets the color of the element.
		/// </summary>
		public Color Color
		{
			get {return m_color;}
		}

		/// <summary>
		/// Gets the size of the element.
		/// </summary>
		public Size Size
		{
			get {return m_size;}
		}

		/// <summary>
		/// Gets the point of the element
		/// </summary>
		public PointF Point
		{
			// The position is a PointF but Size is an integer Size, so fractional placement
			// applies only to the point.
			get {return m_point;}
		}

		/// <summary>
		/// Gets the line width
		/// </summary>
		public float LineWidth
		{
			get {return m_width;}
		}
	}
}
