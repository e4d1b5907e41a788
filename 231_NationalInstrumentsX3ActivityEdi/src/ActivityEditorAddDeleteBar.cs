/*
 * Turns clicks on the delete, move-up and move-down buttons into calls on the GuidedHelpViewModel
 * held in DataContext, acting on whichever slide that view model treats as current. The control
 * keeps no state of its own, and each handler reads DataContext again at click time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Button bar above the Editing area of the GuidedHelp designer.
    /// </summary>
    public partial class ActivityEditorAddDeleteBar : UserControl
    {
        public ActivityEditorAddDeleteBar()
        {
            InitializeComponent();
        }

        private void _deleteButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if DataContext holds another type, and a null
            // DataContext makes the next call throw NullReferenceException.
            GuidedHelpViewModel guidedHelpViewModel = (GuidedHelpViewModel)DataContext;
            guidedHelpViewModel.DeleteCurrentSlide();           
        }

        private void _moveUpButton_Click(object sender, RoutedEventArgs e)
        {
            GuidedHelpViewModel guidedHelpViewModel = (GuidedHelpViewModel)DataContext;
            guidedHelpViewModel.MoveCurrentSlidePrevious();
        }

        private void _moveDownButton_Click(object sender, RoutedEventArgs e)
        {
            GuidedHelpViewModel guidedHelpViewModel = (GuidedHelpViewModel)DataContext;
            guidedHelpViewModel.MoveCurrentSlideNext();
        }
    }
}
