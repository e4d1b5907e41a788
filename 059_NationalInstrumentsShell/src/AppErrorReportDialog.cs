using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using System.Windows.Data;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Converts the expanded state of the details expander to its header text.
    /// </summary>
    public class ExpandedToHeaderConverter : IValueConverter
    {
        /// <summary>
        /// Returns the hide text when expanded, otherwise the show text.
        /// </summary>
        /// <param name="value">The expanded state.</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>The header text.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than a boxed true, including null, falls through to the show text.
            string header = Resources.AppErrorReportDialog._showDetails_ShowDetails;
            bool? expanded = value as bool?;
            if (expanded.HasValue && expanded.Value)
            {
                header = Resources.AppErrorReportDialog._showDetails_HideDetails;
            }
            return header;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The header text cannot be mapped back to an expanded state.
            throw new NotSupportedException();
        }
    }

    public partial class AppErrorReportDialog : BaseWindow
    {
        /// <summary>
        /// Construct new App error dialog.
        /// </summary>
        /// <param name="reportHeader">Report header</param>
        /// <param name="reportTitle">Report title</param>
        public AppErrorReportDialog(string reportHeader, string reportTitle)
        {
            // Initialize this window from the xaml.
            InitializeComponent();

            // Adjust the title of the window.
            Title = reportTitle;

            // Set the header text.
            _reportHeader.Text = reportHeader;
        }

        #region Event Handlers

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Opens an error reporter
        /// </summary>
        /// <param name="exception">Exception</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Core.ValueConverters.BooleanToVisibilityConverter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Shell.BooleanToVisibilityConverter", Justification = "TODO")]
        public static void AppErrorReporter(Exception exception)
        {
            // The header and the title both come from the same exception, so the dialog describes
            // one error throughout.
            AppErrorReportDialog errorDialog = new AppErrorReportDialog(DebugSupport.GetErrorReportHeader(exception), DebugSupport.GetErrorReportTitle(exception));
            new BooleanToVisibilityConverter();

            // The RichTextBox only holds blocks, so the detail text is wrapped in one Run inside
            // one Paragraph.
            Paragraph errorText = new Paragraph();
            errorText.Inlines.Add( 
                new Run() { Text = DebugSupport.GetErrorReportDetail(exception) } );

            errorDialog.SetErrorDetailText(errorText);
            // No reference element for positioning and no completion callback are passed.
            errorDialog.ShowModal(null, null, null);
        }

        /// <summary>
        /// Copies the text from _exceptionText to the clipboard
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            CopyExceptionTextToClipboard();
        }

        /// <summary>
        /// Populate the Clipboard with the message text.
        /// </summary>
        internal void CopyExceptionTextToClipboard()
        {
            // The caller's selection is saved so it can be put back after a temporary select-all.
            TextPointer selectionStart = _exceptionText.Selection.Start;
            TextPointer selectionEnd = _exceptionText.Selection.End;
            // An empty selection means copy the whole report rather than nothing.
            bool selectAll = (_exceptionText.Selection.Text.Length == 0);
            if (selectAll)
            {
                _exceptionText.SelectAll();
            }
            // Silverlight can refuse clipboard access, for example when the user declines. A
            // refusal is swallowed and nothing is copied.
            try
            {
                Clipboard.SetText(_exceptionText.Selection.Text);
            }
            catch (System.Security.SecurityException)
            {
            }
            // The selection is restored only when this method replaced it, so a user's own
            // selection stays as it was.
            if (selectAll)
            {
                _exceptionText.Selection.Select(selectionStart, selectionEnd);
            }
        }

        /// <summary>
        /// Sets the exception text.
        /// </summary>
        /// <param name="errorText">Error text</param>
        internal void SetErrorDetailText(Paragraph errorText)
        {
            // This appends. A second call adds another paragraph rather than replacing the first.
            _exceptionText.Document.Blocks.Add(errorText);
        }
    }
}
