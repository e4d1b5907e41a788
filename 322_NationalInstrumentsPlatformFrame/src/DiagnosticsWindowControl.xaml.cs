using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Interaction logic for DiagnosticsWindowControl.xaml
    /// </summary>
    public partial class DiagnosticsWindowControl : UserControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Makes it possible to get nested products for this class
        /// </summary>
        public const string ContractName = "NationalInstruments.PlatformFramework.Diagnostics";

        /// <summary>
        /// Created in OnImportsSatisfied; every command except clear needs it.
        /// </summary>
        private CommandPromptHelper _commandPromptHelper;

        /// <summary>
        /// current ICompositionHost
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Default ctor.
        /// </summary>
        public DiagnosticsWindowControl()
        {
            InitializeComponent();
            // Return then inserts a newline, and KeyUp fires after it is in Text, so the line
            // before that final newline is the command just typed.
            _commandPrompt.AcceptsReturn = true;
            _commandPrompt.KeyUp += TextBoxOnKeyUp;
            _commandPrompt.Text = "Type 'help' to get started" + Environment.NewLine;
            _commandPrompt.CaretIndex = _commandPrompt.Text.Length;
        }

        private void TextBoxOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The command is the last line of the whole text before the newline just typed,
                // not the line at the caret. Empty text gives an empty command.
                string text = _commandPrompt.Text;
                if (text.EndsWith(Environment.NewLine, StringComparison.Ordinal))
                {
                    text = text.Substring(0, text.Length - Environment.NewLine.Length);
                }
                string command = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None).LastOrDefault() ?? string.Empty;
                // Split on single spaces, so repeated spaces produce empty parameters.
                string baseCommand = command.Split(' ').First();
                IEnumerable<string> parameters = command.Split(' ').Skip(1);
                string result = null;
                if (baseCommand == "help")
                {
                    var builder = new StringBuilder();
                    builder.AppendLine("clear  -  Clears the output window");
                    _commandPromptHelper.Commands.ForEach(
                        cmd =>
                            builder.AppendLine(string.Format(
                                CultureInfo.CurrentCulture, "{0}  -  {1}", cmd.Value.Name, cmd.Value.Description)));
                    result = builder.ToString();
                }
                else if (baseCommand == "clear")
                {
                    _commandPrompt.Text = string.Empty;
                }
                else
                {
                    result = _commandPromptHelper.Execute(baseCommand, parameters);
                }

                // For clear, result stays null and appending it adds nothing, so only a newline
                // remains.
                _commandPrompt.Text += result;
                _commandPrompt.Text += Environment.NewLine;
                _commandPrompt.CaretIndex = _commandPrompt.Text.Length;
            }
        }

        #region IPartImportsSatisfiedNotification

        /// <summary>
        /// Gets called after all imports are satisfied
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The child controls are created by InitializeComponent, not by composition, so their
            // imports are satisfied here from the same host.
            _commandPromptHelper = new CommandPromptHelper(Host);
            Host.SatisfyImportsOnce(_treeInspectorWindowControl);
            Host.SatisfyImportsOnce(_transactionLoggerConfigurationControl);
            Host.SatisfyImportsOnce(_mouseClickTabView);
        }

        #endregion
    }
}
