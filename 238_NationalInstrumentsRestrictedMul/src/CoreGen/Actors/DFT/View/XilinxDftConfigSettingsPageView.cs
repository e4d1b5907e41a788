/*
 * Code-behind for the DFT settings page, which builds the page's XAML and then attaches contextual
 * info tips to the transform length and transform direction controls.
 */
#pragma warning disable 1591

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT.View
{
	
	
	/// <summary>
	/// XilinxDftConfigSettingsPageView
	/// </summary>
	public partial class XilinxDftConfigSettingsPageView : System.Windows.Controls.UserControl
	{
		
		#region Constructor
		
		public XilinxDftConfigSettingsPageView()
		{
			this.InitializeComponent();
			
			// Each tip gets a display title and a help key; both controls come from
			// InitializeComponent, so it must run first.
			NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(TransformLengthControl, "Transform Length", "NI.LabVIEW.DspDiagram[MRD]:DFT3_1.ConfigDialog.TransformLength");
			NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(TransformDirectionControl, "Transform Direction", "NI.LabVIEW.DspDiagram[MRD]:DFT3_1.ConfigDialog.TransformDirection");
		}
		
		#endregion
	}
}
#pragma warning restore 1591
