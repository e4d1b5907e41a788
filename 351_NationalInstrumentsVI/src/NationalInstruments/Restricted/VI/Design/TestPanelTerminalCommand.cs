using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Command emulating any terminal input/indicator
    /// </summary>
    class TestPanelTerminalCommand : ShellRelayCommand
    {
        private ITestPanelDiagramPreviewProvider _previewProvider;
        private string _terminalKey;
        /// <summary>
        /// Starts true so the first CanExecute pulls the provider's current value into the UI.
        /// </summary>
        private bool _changeValue = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="previewProvider">The provider that manages the view models + data for each individual preview command</param>
        /// <param name="label">the string to use on the command for UI</param>
        /// <param name="terminalKey">The key used to look up the property in the <see cref="ITestPanelDiagramPreviewProvider"/></param>
        public TestPanelTerminalCommand(ITestPanelDiagramPreviewProvider previewProvider, string label, string terminalKey)
        {
            _previewProvider = previewProvider;
            LabelTitle = label;
            _terminalKey = terminalKey;

            // Unsubscribe then subscribe guards against a double handler for this instance; the
            // provider holds a strong reference to the command.
            _previewProvider.PropertyChanged -= HandlePreviewProviderPropertyChanged;
            _previewProvider.PropertyChanged += HandlePreviewProviderPropertyChanged;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="parameter">A parameter that implements <see cref="IValueCommandParameter"/>
        /// that contains changes made in the <see cref="TestPanelControl"/> and data necessary to handle the commands without interaction
        /// with the UI.</param>
        /// <param name="target">Target on which to execute the command on.</param>
        public override void Execute(object parameter, object target)
        {
            var args = parameter as IValueCommandParameter;

            // Throws NullReferenceException if the parameter is not an IValueCommandParameter.
            _previewProvider[_terminalKey] = args.Value;
        }

        /// <summary>
        /// Check to see if we can execute the command using CanExecute(...)
        /// </summary>
        /// <param name="parameter">A parameter that implements <see cref="IValueCommandParameter"/>
        /// that contains changes made in the <see cref="TestPanelControl"/> and data necessary to handle
        /// the commands when interfaces that don't implement the changes (like menus and tool bars) are used.</param>
        /// <param name="target">Target on which to execute the command on.</param>
        public override bool CanExecute(object parameter, object target)
        {
            var args = parameter as IValueCommandParameter;

            // Copies the provider value to the UI only when the UI has none or the provider
            // changed since the last copy; a null provider value leaves the flag set to try again
            // later.
            if (args.Value == null || _changeValue)
            {
                if (_previewProvider[_terminalKey] != null)
                {
                    args.Value = _previewProvider[_terminalKey];
                    _changeValue = false;
                }
            }

            // Always executable; this method is used mainly to sync the displayed value.
            return true;
        }

        private void HandlePreviewProviderPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (_terminalKey == args.PropertyName)
            {
                // Only the property matching this terminal's key marks the UI value as stale.
                _changeValue = true;
            }
        }
    }
}
