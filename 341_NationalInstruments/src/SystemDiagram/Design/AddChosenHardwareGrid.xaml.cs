/*
 * Code-behind for a view whose DataContext must be an AddNetworkHardwareTabViewModel. On
 * construction it loads a 16x16 waiting image into the spinner and starts it spinning. The
 * continue button starts the view model's connect without awaiting it, and the password box gets
 * keyboard focus each time it becomes visible.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using System;
    using System.Windows;
    using System.Windows.Threading;
    using NationalInstruments.Core;

    internal partial class AddChosenHardwareGrid
    {
        public AddChosenHardwareGrid()
        {
            InitializeComponent();
            NineGridData ninegrid = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NIMessageBoxWindow), "Resources/Images/Waiting_16.xml"));
            _progressSpinner.Source = ninegrid.NineGridToImage(new Size(16, 16));
            _progressSpinner.IsSpinning = true;
        }

        /// <summary>
        /// A DataContext of any other type makes this cast throw, and a null DataContext fails on
        /// first use.
        /// </summary>
        private AddNetworkHardwareTabViewModel ViewModel => (AddNetworkHardwareTabViewModel)DataContext;

        private void AuthenticationLayerContinueButton_OnClick(object sender, RoutedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(ViewModel.ConnectToSelectedHardwareAsync());
        }

        private void OnPasswordIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (PasswordTextBox.IsVisible)
            {
                // Focus is queued on the dispatcher at Render priority rather than set inside the
                // visibility-change handler.
                Dispatcher.BeginInvoke(new Action(FocusPasswordTextBox), DispatcherPriority.Render).IgnoreAwait();
            }
        }

        private void FocusPasswordTextBox()
        {
            KeyboardHelpers.Focus(PasswordTextBox);
        }
    }
}
