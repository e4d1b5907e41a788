using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NationalInstruments.Config.NetworkConfig
{
	public partial class Page : NationalInstruments.DynamicNavigation.DynamicPage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Page"/> class.
		/// </summary>
		public Page()
		{
			// InitializeComponent loads the markup for this page; the markup's named elements are
			// only assigned once it has run.
			this.InitializeComponent();
		}
	}
}
