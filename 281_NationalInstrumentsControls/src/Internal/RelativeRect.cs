using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// This structure wraps a <see cref="Rect"/> in a logical coordinate system
	/// where the y position is the bottom edge and the top edge lies at y plus height.
	/// </summary>
	internal struct RelativeRect
	{
		private readonly Rect _rect;

		/// <summary>
		/// Constructs a Relative Rect with the given coordinates.
		/// </summary>
		/// <param name="x">x position</param>
		/// <param name="y">y position</param>
		/// <param name="width">width</param>
		/// <param name="height">height</param>
		public RelativeRect(double x, double y, double width, double height)
		{
			// Y is stored as the logical bottom; the inner Rect's Top and Bottom are read back as
			// the logical bottom and top.
			_rect = new Rect(x, y, width, height);
		}

		/// <summary>
		/// The left edge of the rectangle.
		/// </summary>
		public double Left
		{
			get
			{
				return _rect.Left;
			}
		}

		/// <summary>
		/// The right edge of the rectangle.
		/// </summary>
		public double Right
		{
			get
			{
				return _rect.Right;
			}
		}

		/// <summary>
		/// The bottom edge of the rectangle.
		/// </summary>
		public double Bottom
		{
			get
			{
				// This is intentional so that we don't say bottom = y + height.
				return _rect.Top;
			}
		}

		/// <summary>
		/// The top edge of the rectangle.
		/// </summary>
		public double Top
		{
			get
			{
				// This is intentional so that we don't say top = y - height.
				return _rect.Bottom;
			}
		}

		/// <summary>
		/// Determine if the given logical coordinates are contained in the bounds of this rectangle.
		/// </summary>
		/// <param name="current">x, y point</param>
		/// <returns>true iff the point falls inside the rect including the boundaries</returns>
		public bool Contains(Point current)
		{
			// This uses the inner Rect directly, so Y is compared as the lower edge in logical
			// terms.
			return this._rect.Contains(current);
		}

		/// <summary>
		/// Determine if the given logical coordinate is within the range of this rectangle.
		/// </summary>
		/// <param name="x">logical coordinate x</param>
		/// <returns>True iff the x coordinate is within the rect.</returns>
		public bool ContainsX(double x)
		{
			if (x < this._rect.X)
			{
				return false;
			}
			// For example, X = 10 and Width = 5 accept x in 10 to 15 inclusive; 15.1 fails because
			// 15.1 - 5 > 10.
			if (x - this._rect.Width > this._rect.X)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Determine if the given logical coordinate is within the range of this rectangle.
		/// </summary>
		/// <param name="y">logical coordinate y</param>
		/// <returns>True iff the y coordinate is within the rect.</returns>
		public bool ContainsY(double y)
		{
			if (y < this._rect.Y)
			{
				return false;
			}
			// For example, Y = 0 and Height = 4 accept y in 0 to 4 inclusive.
			if (y - this._rect.Height > this._rect.Y)
			{
				return false;
			}
			return true;
		}
	}
}
