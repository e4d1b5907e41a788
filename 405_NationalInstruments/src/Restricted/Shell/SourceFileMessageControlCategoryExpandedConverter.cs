/*
 * Two-way WPF converter that maps a group in a grouped collection view to whether its message
 * category is expanded. The expanded state is kept in the SourceFileMessageControlViewModel held
 * by the ViewModel dependency property. Deriving from DependencyObject lets ViewModel be set by
 * binding. Convert gets the group as the bound value. ConvertBack only gets a bool, so it needs
 * the container element as the converter parameter and takes the group from its DataContext.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Shell
{
    public class SourceFileMessageControlCategoryExpandedConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Dependency property for <see cref="ViewModel"/>.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(
                "ViewModel",
                typeof(SourceFileMessageControlViewModel),
                typeof(SourceFileMessageControlCategoryExpandedConverter),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the view model of the SourceFileMessageControl.
        /// </summary>
        public SourceFileMessageControlViewModel ViewModel
        {
            get { return (SourceFileMessageControlViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Binding.DoNothing leaves the target unchanged when the value is not a group or no view
        /// model is set yet.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var categoryGroup = value as CollectionViewGroup;
            if (categoryGroup == null)
            {
                return Binding.DoNothing;
            }

            if (ViewModel == null)
            {
                return Binding.DoNothing;
            }

            // A group name that is not a string becomes null before it is passed to the view
            // model.
            var categoryName = categoryGroup.Name as string;
            return ViewModel.IsMessageCategoryExpanded(categoryName);
        }

        /// <summary>
        /// The new state goes straight into the view model, so the method always returns
        /// Binding.DoNothing and never writes the binding source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var containerControl = parameter as FrameworkElement;
            if (containerControl == null)
            {
                return Binding.DoNothing;
            }

            if (ViewModel == null)
            {
                return Binding.DoNothing;
            }

            var categoryGroup = containerControl.DataContext as CollectionViewGroup;
            if (categoryGroup != null)
            {
                var categoryName = categoryGroup.Name as string;
                // A value that is not a bool throws InvalidCastException at this cast.
                ViewModel.SetMessageCategoryExpanded(categoryName, (bool)value);
            }

            return Binding.DoNothing;
        }
    }
}
