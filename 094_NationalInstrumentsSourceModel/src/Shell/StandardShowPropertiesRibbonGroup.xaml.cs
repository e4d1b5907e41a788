using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// The Show Properties ribbon group.
    /// </summary>
	public partial class StandardShowPropertiesRibbonGroup : RibbonGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StandardShowPropertiesRibbonGroup"/> class.
		/// </summary>
		public StandardShowPropertiesRibbonGroup()
		{
			this.InitializeComponent();
            // Assigned after InitializeComponent, which creates the button. Whatever handles
            // ShowProperties decides whether the button is enabled.
            _showPropertiesButton.Command = DocumentCommands.ShowProperties;
		}
    }
}
