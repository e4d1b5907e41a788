using System.Windows.Controls;
namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
	/// <summary>
	/// Interaction logic for Package Options Screen.
	/// </summary>
	public partial class PackagesView : UserControl
	{
		/// <summary>
		/// The buttons are declared in XAML and have no handlers here.
		/// </summary>
		public PackagesView()
		{
			InitializeComponent();
		}
	}
}
