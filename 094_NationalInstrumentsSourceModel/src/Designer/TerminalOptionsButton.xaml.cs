namespace NationalInstruments.SourceModel.Designer
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media.Animation;
	using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;
	using System.Windows.Input;

	/// <summary>
	/// TerminalOptionsButton is a custom control that resembles a pull-down menu control, with support for 
	/// graphic design customization.
	/// </summary>
	public partial class TerminalOptionsButton : UserControl
	{
		[SuppressMessage(
			"Microsoft.Performance",
			"CA1823:AvoidUnusedPrivateFields",
			Justification="TODO")]
		private WireableTerminal _terminal;

		/// <summary>
		/// Initializes a new instance of the <see cref="TerminalOptionsButton" /> class.
		/// </summary>
		public TerminalOptionsButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the terminal and positioning - it is a requirement that the button is properly positioned, or 
		/// it cannot be adjusted to fits its parent.
		/// </summary>
		/// <param name="terminal">The terminal that this TerminalOptionsButton descends from.</param>
		/// <param name="positioning">Indiciates where the user wants the control to appear relative to its
		/// parent terminal.</param>
		public void SetTerminal(WireableTerminal terminal, TerminalVisualPositioning positioning)
		{
			// The terminal is stored even though no shown member reads it.
			_terminal = terminal;
			switch (positioning)
			{
				// Only the above and below positions fix the size, at 16 by 22. The side positions
				// keep the current size and change only the horizontal alignment.
				case TerminalVisualPositioning.Above:
					Width = 16d;
					Height = 22d;
					_buttonRegion.VerticalAlignment = VerticalAlignment.Top;
					break;
				case TerminalVisualPositioning.Below:
					Width = 16d;
					Height = 22d;
					_buttonRegion.VerticalAlignment = VerticalAlignment.Bottom;
					break;
				case TerminalVisualPositioning.LeftOf:
					_buttonRegion.HorizontalAlignment = HorizontalAlignment.Left;
					break;
				case TerminalVisualPositioning.RightOf:
					_buttonRegion.HorizontalAlignment = HorizontalAlignment.Right;
					break;
			}
		}

		[SuppressMessage(
			"Microsoft.Performance",
			"CA1811:AvoidUncalledPrivateCode",
			Justification="TODO")]
		private void HandleButtonRegionMouseEnter(object sender, MouseEventArgs e)
		{
			_buttonArrow.Fill = Brushes.Orange;
		}

		[SuppressMessage(
			"Microsoft.Performance",
			"CA1811:AvoidUncalledPrivateCode",
			Justification="TODO")]
		private void HandleButtonRegionMouseLeave(object sender, MouseEventArgs e)
		{
			// This restores the same grey the XAML sets as the arrow's initial fill.
			_buttonArrow.Fill = new SolidColorBrush(Color.FromArgb(255, 0xaa, 0xaa, 0xaa));
		}
	}
}
