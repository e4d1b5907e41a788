/*
 * Code-behind for a dialog that shows the line-direction controls supplied by a
 * SetLineDirectionViewModel and wires three shell commands to it. Reset calls ResetDirection, OK
 * commits the configuration and closes, and Cancel closes without committing. Every close ends in
 * ConfigurationWindowClosed, which raises DialogControlClosed and collapses the window. The Reset
 * command's can-execute check also lazily attaches an info tip whose text follows the current
 * reset state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.View
{
    /// <summary>
    /// Interaction logic for LineDirectionDialog.xaml
    /// </summary>
    public partial class LineDirectionDialog
    {
        private readonly SetLineDirectionViewModel _viewModel;
        private ResetButtonInfoTipProvider _resetInfoTip;

        internal LineDirectionDialog(SetLineDirectionViewModel viewModel)
        {
            _viewModel = viewModel;

            InitializeComponent();

            ResizeMode = ResizeMode.NoResize;
            ShowCloseButton = true;
            // The title is formatted with the current culture from a localized format string and
            // the view model's device label.
            Title = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LineDirectionTitleFormatString, _viewModel.DeviceLabel);

            ResetButtonCommand = new ShellRelayCommand(ResetHandler, ResetCanExecute);
            OkButtonCommand = new ShellRelayCommand(OkHandler);
            CancelButtonCommand = new ShellRelayCommand(CancelHandler);
            // Subscribing to Closed routes both the OK and Cancel paths, and any other window
            // close, through the same handler.
            Closed += ConfigurationWindowClosed;

            InitializeControls();
        }

        public string DeviceLabel => _viewModel.DeviceLabel;

        public ICommandEx CancelButtonCommand { get; }

        public ICommandEx OkButtonCommand { get; }

        public ICommandEx ResetButtonCommand { get; }

        private void InitializeControls()
        {
            // The width is 28 per source, capped at 8 sources: 3 sources give 84 and 12 sources
            // give 224, so 224 is the maximum.
            LineDirectionPanel.Width = 28 * Math.Min(8, _viewModel.SourceCount);
            // Clearing first means a second call replaces the controls instead of adding
            // duplicates.
            LineDirectionPanel.Children.Clear();

            foreach (var control in _viewModel.GetControls())
            {
                LineDirectionPanel.Children.Add(control);
            }
        }

        private void ResetHandler(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            _viewModel.ResetDirection();
        }

        private bool ResetCanExecute(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // The info tip is created on the first can-execute call because the command parameter
            // is what exposes the button visual, and later calls reuse the same provider.
            if (_resetInfoTip == null)
            {
                _resetInfoTip = new ResetButtonInfoTipProvider();
                InfoTipFramework.SetupInfoTip(parameter.AssociatedVisual as ShellButton, _resetInfoTip);
            }

            // ResetEnabled is updated on every can-execute evaluation, so the tip's Description
            // matches the state that enabled or disabled the button.
            if (_viewModel.CanResetAllChannelsToInput())
            {
                _resetInfoTip.ResetEnabled = true;
                return true;
            }

            _resetInfoTip.ResetEnabled = false;
            return false;
        }

        private void OkHandler(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // Committing before Close means DialogControlClosed subscribers run after the
            // configuration has been committed.
            _viewModel.CommitConfiguration();
            Close();
        }

        private void CancelHandler(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            Close();
        }

        private void ConfigurationWindowClosed(object sender, EventArgs e)
        {
            // The sender passed on is the one Closed supplied, and the window is collapsed only
            // after subscribers have run.
            DialogControlClosed?.Invoke(sender, e);
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Raised when the dialog has been closed.
        /// </summary>
        public event EventHandler<EventArgs> DialogControlClosed;

        /// <summary>
        /// The info tip of the reset button, which depends on whether resetting is possible.
        /// </summary>
        private class ResetButtonInfoTipProvider : InfoTipProvider
        {
            /// <summary>
            /// An empty string is passed as the base text because the Description override below
            /// supplies the text.
            /// </summary>
            public ResetButtonInfoTipProvider()
                : base(string.Empty, null, InfoTipBehavior.Normal)
            {
            }

            public bool ResetEnabled { get; set; }

            /// <inheritdoc />
            public override string Description
            {
                get
                {
                    bool resetToInputsMode = ResetEnabled;
                    // The text is chosen on each read, so it switches as soon as ResetEnabled
                    // changes.
                    return resetToInputsMode
                        ? LocalizedStrings.ResetLinesToInput
                        : LocalizedStrings.LineDirectionLockedOnMultipleLines;
                }
            }
        }
    }
}
