using ShellControls = NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// The active document tab for the ribbon bar.
	/// </summary>
	public partial class ActiveDocumentRibbonTab : ShellControls.Ribbon.RibbonTab
	{
		/// <summary>
		/// Constructs the active document tab.
		/// </summary>
		public ActiveDocumentRibbonTab() : base()
		{
			// The XAML part declares only the class, so this adds no content of its own.
			InitializeComponent();
		}
	}
}
