using System.Windows;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Common utility functions related to OneSideViewModel.  
    /// </summary>
    public static class OneSideViewModelUtilities
    {
        /// <summary>
        /// Try to read DataContext and convert it to OneSideViewModel.  
        /// </summary>
        /// <param name="sender"> Sender of the mouse operation.  </param>
        /// <returns> DataContext acquiring from sender object.  Null when the sender has no DataContext or this type can't be converted into OneSideViewModel.   </returns>
        public static OneSideViewModel GetViewModel(this object sender)
        {
            // Gives null when the sender is null, is not a FrameworkElement, or its DataContext is
            // of another type.
            return (sender as FrameworkElement)?.DataContext as OneSideViewModel;
        }
    }
}
