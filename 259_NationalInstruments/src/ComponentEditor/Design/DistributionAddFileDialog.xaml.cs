using System;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Add File Dialog for Distribution
    /// </summary>
    internal partial class DistributionAddFileDialog
    {
        /// <summary>
        /// Ctor for DistributionAddFileDialog
        /// </summary>
        /// <param name="viewModel">View Model of Dialog</param>
        public DistributionAddFileDialog(DistributionAddFileDialogViewModel viewModel)
        {
            // ViewModel is set before InitializeComponent so that it is never null by the time the
            // Loaded handler runs.
            ViewModel = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Called when window is loaded
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event data for event</param>
        private void OnConfigurationDialogLoaded(object sender, RoutedEventArgs e)
        {
            // The tree is filled only once the window has loaded, so the busy state and envoy
            // resolution happen while the dialog is already on screen.
            ViewModel.Initialize();
        }

        /// <summary>
        /// Called when the OK button is clicked
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event data for event</param>
        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it and makes ShowDialog return true;
            // the view model reads that value to decide whether to return the selection.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Called when the Cancel button is clicked
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event data for event</param>
        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A false result makes the view model return an empty set of results.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Model for the dialog
        /// </summary>
        public DistributionAddFileDialogViewModel ViewModel { get; }
    }

    /// <summary>
    /// Custom value converter
    /// </summary>
    internal class ValueGreaterEqualOneConverter : IValueConverter
    {
        /// <summary>
        /// Conversion method
        /// </summary>
        /// <param name="value">Object to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Optional parameter</param>
        /// <param name="culture">Culture for conversion</param>
        /// <returns>Converted output</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not an int, such as null before the binding resolves, becomes a null
            // int?, and a null comparison is false, so OK stays disabled.
            var id = value as int?;
            // Example: a count of 0 gives false and a count of 2 gives true, so OK is enabled only
            // when at least one item is selected.
            return id >= 1 ? true : false;
        }

        /// <summary>
        /// Back-Conversion -- not implemented
        /// </summary>
        /// <param name="value">Object to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Optional parameter</param>
        /// <param name="culture">Culture for conversion</param>
        /// <exception cref="NotImplementedException">Backwards conversion is not implemented for this class</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is only used to enable the OK button, so no conversion back is ever
            // asked for.
            throw new NotImplementedException();
        }
    }
}
