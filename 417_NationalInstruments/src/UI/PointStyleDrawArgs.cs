#region Using directives

using System;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;

using NationalInstruments;
using NationalInstruments.Restricted;

#endregion

namespace NationalInstruments.UI
{
	/// <summary>
	/// A set of arguments used to draw a point style.
	/// </summary>
	[DebuggerDisplay(@"\{Color={Color} Size={Size}}")]
	public class PointStyleDrawArgs : DrawArgs
	{
		#region Constructors
		
		/// <summary>
		/// Constructs and initializes a new instance of the <see cref="PointStyleDrawArgs"/> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="graphics"/> is <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="size"/> has a negative width or height.
		/// </exception>
		public PointStyleDrawArgs(Graphics graphics,Color color,Size size) : this(graphics, DefaultX, DefaultY, color, size)
		{
		}
		
		/// <summary>
		/// Constructs and initializes a new instance of the <see cref="PointStyleDrawArgs"/> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="graphics"/> is <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="size"/> has a negative width or height.
		/// </exception>
		public PointStyleDrawArgs(Graphics graphics,double x,double y,Color color,Size size) : base(graphics)
		{
			// Both constructors reach these checks, because the shorter overload delegates here
			// with X and Y set to 0.
			if (graphics == null) throw ExceptionBuilderBase.ArgumentNull("graphics");
			// A width or height of zero is accepted. Only negative values are rejected.
			if (size.Width < 0) throw NationalInstruments.UI.Internal.ExceptionBuilder.WidthOutOfRange("size");
			if (size.Height < 0) throw NationalInstruments.UI.Internal.ExceptionBuilder.HeightOutOfRange("size");
			
			this.x = x;
			this.y = y;
			this.color = color;
			this.size = size;
		}

		#endregion

		#region Overridden methods

		public override string ToString()
		{
			// Item {2} is the culture's list separator and appears twice. The braces are passed as
			// char arguments so they are not read as format placeholders. X and Y are not
			// included.
			return String.Format(CultureInfo.CurrentCulture,
				"{0}: Color={1}{2}Size={3}Width={4}{2}Height={5}{6}",
				GetType().Name,
				Color.Name,
				CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				'{',
				Size.Width,
				Size.Height,
				'}');
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets the x position of point.
		/// </summary>
		public double X
		{
			get
			{
				return this.x;
			}
		}
		
		/// <summary>
		/// Gets the y position of point.
		/// </summary>
		public double Y
		{
			get
			{
				return this.y;
			}
		}
		
		/// <summary>
		/// Gets the color of the area inside of the point style.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
		}
		
		/// <summary>
		/// Gets the size of the point style.
		/// </summary>
		public Size Size
		{
			get
			{
				return this.size;
			}
		}

		#endregion

		#region Private data
		
		private const double DefaultX = 0.0;
		private const double DefaultY = 0.0;
		private double x;
		private double y;
		private Color color;
		private Size size;

		#endregion
	}
}
