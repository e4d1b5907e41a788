using System.Windows;

namespace NationalInstruments.Core
{
	/// <summary>
	/// The window settings of a panel that can run in a window of its own (its title, icon, buttons and sizing).
	/// </summary>
	public interface ISupportWindowedExecution
	{
		bool RunInWindow { get; }

		bool CanShowRunningWindow { get; }

		bool AllowClose { get; }

		bool AllowMinimize { get; }

		bool AllowMaximize { get; }

		PlatformImage WindowIcon { get; }

		ResizeMode WindowResizeMode { get; }

		bool CanResizeHorizontal { get; }

		bool CanResizeVertical { get; }

		float MinWidth { get; }

		float MinHeight { get; }

		float MaxWidth { get; }

		float MaxHeight { get; }

		string WindowTitle { get; }
	}
}
