using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary> SlideViewNavigation code behind
    /// 
    /// </summary>
    public partial class SlideViewNavigation : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SlideViewNavigation class.
        /// </summary>
        public SlideViewNavigation()
        {
            InitializeComponent();
            Loaded += SlideViewNavigation_Loaded;
        }
        
        /// <summary> SlideViewNavigation_Loaded
        ///    
        /// </summary>
        private void SlideViewNavigation_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself and does nothing else, so it runs its body at most once.
            Loaded -= SlideViewNavigation_Loaded;
        }

        /// <summary> Previous_Click
        ///    
        /// </summary>
        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            // ViewModel casts DataContext, so these handlers throw if DataContext is not a
            // GuidedHelpViewModel.
            ViewModel.GoToPreviousSlide();
        }

        /// <summary> Next_Click
        ///    
        /// </summary>
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.GoToNextSlide();
        }

        /// <summary> Student_Click
        ///    
        /// </summary>
        private void Student_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.TeacherMode = false;
        }

        /// <summary> Teacher_Click
        ///    
        /// </summary>
        private void Teacher_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.TeacherMode = true;
        }

        /// <summary> SlideIndexTextBox_KeyDown
        /// 
        /// </summary>
        private void SlideIndexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Moving focus off the text box commits its binding, so pressing Enter applies the
                // typed slide number.
                _focusableButton.Focus();
            }
        }

        /// <summary>
        /// Get the view model for this view.
        /// </summary>
        public GuidedHelpViewModel ViewModel
        {
            get { return (GuidedHelpViewModel)DataContext; }
        }
    }

    /// <summary> IndexToStringConverter
    /// 
    /// </summary>
    public class IndexToStringConverter : IValueConverter
    {
        /// <summary> Convert
        /// 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The index is zero-based and the display is one-based: index 0 shows as "1".
            if (value is Int32)         // If the integer from the viewbox is the current item index, show 1 higher in the textbox
            {
                return ((Int32)value + 1).ToString();
            }

            return null;
        }

        /// <summary> ConvertBack
        /// 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Int32 intValue;

            // This is a shortcut to handle the case where the index is invalid. By returning -1 here, means that the index will be set to -1
            // every time the viewbox selection changes. This is safe because if the desired index = -1, then the setter is never called (because
            // no change is needed). As a slightly odd side effect, the output index will always be set to the last 'valid' selection
            // made by the user (because the binding is 'updated' on each change).
            if (value is string && Int32.TryParse((string)value, out intValue))      // If the value being parsed is a valid integer, return 1 less than the number shown in the UI
            {
                // "3" typed in the box becomes index 2.
                return intValue - 1;
            }

            return -1;
        }
    }
}
