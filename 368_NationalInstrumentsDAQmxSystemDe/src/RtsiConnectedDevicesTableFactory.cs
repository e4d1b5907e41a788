using NationalInstruments.Shell;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	/// <summary>
	/// <see cref="VisualFactory"/> for creating a <see cref="RtsiConnectedDevicesTable"/>.
	/// </summary>
	internal class RtsiConnectedDevicesTableFactory : VisualFactory
	{
		/// <summary>
		/// Each call builds a new table, so visuals are never shared.
		/// </summary>
		protected override PlatformVisual CreateVisual()
		{
			return new RtsiConnectedDevicesTable();
		}
	}
}
