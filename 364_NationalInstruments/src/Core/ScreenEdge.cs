using System.Windows;
using static NationalInstruments.Core.NativeMethods;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Specifies an edge of the screen.
	/// </summary>
	public enum ScreenEdge
	{
		/// <summary>
		/// Left edge.
		/// </summary>
		Left,
		/// <summary>
		/// Top edge.
		/// </summary>
		Top,
		/// <summary>
		/// Right edge.
		/// </summary>
		Right,
		/// <summary>
		/// Bottom edge.
		/// </summary>
		Bottom
	}
}
