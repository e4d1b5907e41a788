using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
	/// <summary>
	/// Resource dictionary for the UIElementGridAdorner control.
	/// </summary>
	public partial class UIElementGridAdornerResources : ResourceDictionary
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementGridAdornerResources" /> class.
		/// </summary>
		public UIElementGridAdornerResources()
			: base()
		{
			// Loads the entries declared in the paired XAML markup into this dictionary.
			InitializeComponent();
		}
	}
}
