/*
 * Launches the reset configuration utility on Windows, finding its executable path through a
 * registry value and starting it with the runas verb.
 */
using System.Diagnostics;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary><see cref="ResetConfigurationLauncherBase"/> implementation for Windows.</summary>
	internal class WindowsResetConfigurationLauncher : ResetConfigurationLauncherBase
	{
		private static readonly UtilityLauncherParameters _parameters = new UtilityLauncherParameters
		{
			RegistryPath = @"SOFTWARE\WOW6432Node\National Instruments\Reset NI Config\CurrentVersion",
			ShellVerb = "runas",
			RegistryValueName = "EXEPath",
		};

		/// <summary>Create a new WindowsResetConfigurationLauncher</summary>
		public WindowsResetConfigurationLauncher()
			: base(_parameters)
		{
		}

		/// <inheritdoc />
		protected override ProcessStartInfo CreateProcessStartInfo(string executablePath, string arguments)
		{
			// The arguments passed in are not used; the base's ResetConfigurationArguments is
			// always used instead.
			return base.CreateProcessStartInfo(executablePath, ResetConfigurationArguments);
		}
	}
}
