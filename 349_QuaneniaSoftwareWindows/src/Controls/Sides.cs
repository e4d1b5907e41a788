using System;

namespace QuaneniaSoftware.Windows.Controls {

	/// <summary>
	/// Specifies the sides of a rectangle, such as the edges of a <see cref="System.Windows.Thickness"/>.
	/// </summary>
	[Flags]
	public enum Sides {
		None = 0x0,
		Left = 0x1,
		Top = 0x2,
		Right = 0x4,
		Bottom = 0x8,
		All = Left | Top | Right | Bottom,
	}
}
