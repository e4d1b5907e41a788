using System.Windows;
using QuaneniaSoftware.Windows.Controls;

namespace QuaneniaSoftware.Windows.Extensions {

	/// <summary>
	/// Provides extension methods for <see cref="Thickness"/>.
	/// </summary>
	public static class ThicknessExtensions {

		/// <summary>
		/// Returns a copy of the thickness with the given sides set to a value; the other sides keep theirs.
		/// </summary>
		/// <param name="thickness">The source thickness.</param>
		/// <param name="sides">The sides to set.</param>
		/// <param name="value">The value to give those sides.</param>
		/// <returns>The resulting thickness.</returns>
		public static Thickness SetSides(this Thickness thickness, Sides sides, double value) {
			return thickness.SetSides(sides, new Thickness(value));
		}

		/// <summary>
		/// Returns a copy of the thickness with the given sides taken from another thickness; the other sides keep theirs.
		/// </summary>
		/// <param name="thickness">The source thickness.</param>
		/// <param name="sides">The sides to set.</param>
		/// <param name="value">The thickness whose matching sides are taken.</param>
		/// <returns>The resulting thickness.</returns>
		public static Thickness SetSides(this Thickness thickness, Sides sides, Thickness value) {
			if ((sides & Sides.Left) != 0)
				thickness.Left = value.Left;
			if ((sides & Sides.Top) != 0)
				thickness.Top = value.Top;
			if ((sides & Sides.Right) != 0)
				thickness.Right = value.Right;
			if ((sides & Sides.Bottom) != 0)
				thickness.Bottom = value.Bottom;
			return thickness;
		}
	}
}
