using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Control proxy for IONameControl.
	/// </summary>
	[HasLocalizableResources(nameof(IONameProxy))]
	public class IONameProxy : ControlProxy
	{
		/// <inheritdoc/>
		protected override ResizingMode ResizingMode => ResizingMode.Content;
	}
}
