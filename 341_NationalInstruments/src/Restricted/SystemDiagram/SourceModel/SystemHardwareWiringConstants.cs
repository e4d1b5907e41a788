using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	static class SystemHardwareWiringConstants
	{
		/// <summary>
		/// Distances are in the same units as the terminal sizes below.
		/// </summary>
		public const float IconViewWiringDistanceOutside = 5;
		public const float IconViewWiringDistanceInside = 2;

		/// <summary>
		/// Hidden Width on the sides of a terminal that can be clicked for choosing a node.
		/// </summary>
		public const float TerminalPaddingWidth = 3;
		public const float TerminalPaddingHeight = 1;

		public const float IconViewTerminalWidth = 4;
		public const float IconViewTerminalHeight = 8;

		/// <summary>
		/// Size of the terminals in Parts view.
		/// </summary>
		public static readonly SMSize TerminalSizeInPartsView = new SMSize(
			IconViewTerminalWidth,
			IconViewTerminalHeight);

		/// <summary>
		/// Alpha is zero, so the padding is invisible yet still hit-testable; a new brush is made
		/// on each read.
		/// </summary>
		public static Brush TerminalPaddingBrush => new SolidColorBrush(Color.FromArgb(0, 20, 20, 20));
	}
}
