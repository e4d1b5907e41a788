using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Standard wiring ribbon bar.
    /// </summary>
	public partial class StandardWiringRibbonBar : RibbonGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StandardWiringRibbonBar"/> class.
		/// </summary>
		public StandardWiringRibbonBar()
		{
			this.InitializeComponent();
            // Assigned after InitializeComponent, which creates _removeBrokenWires. Enable state
            // and action come from the wiring tool's shared command.
            _removeBrokenWires.Command = WiringTool.RemoveBrokenWiresCommand;
		}
	}
}
