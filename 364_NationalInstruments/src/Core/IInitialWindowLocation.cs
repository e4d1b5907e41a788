using System.Windows;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Describes where and how a dialog's window is initially displayed.
	/// </summary>
	public interface IInitialWindowLocation
	{
		/// <summary>
		/// Gets the startup location for the dialog's window.
		/// </summary>
		WindowStartupLocation StartupLocation { get; }

		/// <summary>
		/// Gets the position of the window for use with Manual startup.
		/// </summary>
		Point ManualPosition { get; }

		/// <summary>
		/// Gets the state of the dialog's window.
		/// </summary>
		WindowState State { get; }

		/// <summary>
		/// Gets the index of the screen where the dialog will be displayed.
		/// </summary>
		int ScreenIndex { get; }
	}
}
