/*
 * Code-behind for a toggle that works on the GuidedHelpViewModel in its DataContext: one click
 * handler sets Minimized and the other clears it and moves focus.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Interaction logic for ActivityToggleButton.xaml
    /// </summary>
    public partial class ActivityToggleButton : UserControl
    {
        public ActivityToggleButton()
        {
            InitializeComponent();
        }

        GuidedHelpViewModel ViewModel
        {
            get
            {
                return this.DataContext as GuidedHelpViewModel;
            }
        }

        void Maximize_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Minimized = false;
            // Focus goes to _minimizeClick2 first and then to _minimizeClick1, so _minimizeClick1
            // is the one left holding focus.
            _minimizeClick2.Focus();
            _minimizeClick1.Focus();
        }

        void Minimize_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Minimized = true;
        }
    }
}
