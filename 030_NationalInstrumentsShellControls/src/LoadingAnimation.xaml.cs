/*
 * Code-behind for a XAML-defined user control; construction only loads its markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NationalInstruments.ShellControls
{
	public partial class LoadingAnimation : UserControl
	{
        public LoadingAnimation()
		{
			InitializeComponent();
		}
    }
}
