/*
 * A modal dialog that records in Result which choice closed it. The two calibrate handlers set
 * CalibrateImmediately or CalibrateAfterWarmUp before closing. The cancel handler, or closing the
 * window any other way, leaves the default. The view model passed in becomes the DataContext for
 * the dialog's bindings.
 */
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for TooSoonToCalibrateDialog.xaml
    /// </summary>
    public partial class TooSoonToCalibrateDialog
    {
        /// <summary>
        /// Starts as CancelCalibration, so any close that skips the two calibrate handlers reports
        /// cancellation.
        /// </summary>
        internal TooSoonToCalibrateResult Result { get; private set; } = TooSoonToCalibrateResult.CancelCalibration;

        internal TooSoonToCalibrateViewModel ViewModel => DataContext as TooSoonToCalibrateViewModel;

        /// <summary>
        /// Instantiates a new instance of <see cref="TooSoonToCalibrateDialog"/>
        /// </summary>
        /// <param name="viewModel">The view model driving the dialog</param>
        public TooSoonToCalibrateDialog(TooSoonToCalibrateViewModel viewModel)
        {
            // The view model is assigned before InitializeComponent, so it is already the
            // DataContext when the markup's elements are created.
            DataContext = viewModel;
            InitializeComponent();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CalibrateNowButton_OnClick(object sender, RoutedEventArgs e)
        {
            Result = TooSoonToCalibrateResult.CalibrateImmediately;
            Close();
        }

        private void WaitForWarmUp_OnClick(object sender, RoutedEventArgs e)
        {
            Result = TooSoonToCalibrateResult.CalibrateAfterWarmUp;
            Close();
        }
    }
}
