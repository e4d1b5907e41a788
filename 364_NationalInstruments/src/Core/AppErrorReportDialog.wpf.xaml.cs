/*
 * A WPF window reports an unexpected error or a failed internal assertion to the user. The public
 * constructors turn an exception, or an assertion message, into a header, a title and a detail
 * text, then pass them to the private constructor. The detail text is built recursively by walking
 * the exception's inner-exception chain. The break button sets BreakIntoDebugger and closes the
 * window, so a caller can read the flag after ShowDialog returns. AppErrorReporter shows the
 * dialog modally and ignores the flag.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core.Resources;
using NationalInstruments.UsageDataLogging;
namespace NationalInstruments.Core
{
	public partial class AppErrorReportDialog : Window
	{
		/// <summary>
		/// Becomes true only through the break button. Closing with Escape or the Close button
		/// leaves it false.
		/// </summary>
		public bool BreakIntoDebugger
		{
			get;
			set;
		}
		private AppErrorReportDialog(string reportHeader, string reportTitle, string detailErrorText)
		{
			this.InitializeComponent();
			this.Title = reportTitle;
			this._reportHeader.Text = reportHeader;
			base.KeyDown += this.OnKeyDown;
			// Without a debugger the break button is hidden, which keeps its layout space. With
			// one, it becomes the default button, so Enter triggers it.
			if (!PlatformDebuggerAttached.IsAttached)
			{
				this._breakButton.Visibility = Visibility.Hidden;
			}
			else
			{
				this._breakButton.IsDefault = true;
			}
			this.SetErrorDetailText(detailErrorText);
		}
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				this.Close();
			}
		}
		/// <summary>
		/// A null exception is accepted and yields the "unexpected error" header and title instead
		/// of the "internal error" ones.
		/// </summary>
		public AppErrorReportDialog(Exception exception, string stackTrace) : this(AppErrorReportDialog.GetErrorReportHeader(exception), AppErrorReportDialog.GetErrorReportTitle(exception), AppErrorReportDialog.GetErrorReportDetail(exception, stackTrace))
		{
		}
		public AppErrorReportDialog(string assertText, string stackTrace) : this(LocalizedStrings.AppErrorReportDialog_AnInternalAssertionFailed, LocalizedStrings.AppErrorReportDialog_InternalAssertion, assertText + "\n" + stackTrace)
		{
		}
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			// Runs once the window has its native source, after the base handler.
			this.EnsureStartupLocationOnScreen();
		}
		public static string GetValidProductName(string productName)
		{
			// A null or empty name is replaced by a fixed default name.
			productName = ((!string.IsNullOrEmpty(productName)) ? productName : "LabVIEW");
			return productName;
		}
		public static string GetErrorReportTitle(Exception exception)
		{
			return (exception != null) ? LocalizedStrings.AppErrorReportDialog_InternalError : LocalizedStrings.AppErrorReportDialog_UnexpectedError;
		}
		public static string GetErrorReportHeader(Exception exception)
		{
			return (exception != null) ? LocalizedStrings.AppErrorReportDialog_AnInternalErrorOccurred : LocalizedStrings.AppErrorReportDialog_AnUnexpectedErrorOccurred;
		}
		public static string GetErrorReportDetail(Exception exception, string stackTrace)
		{
			return AppErrorReportDialog.GetErrorReportDetailHelper(exception, stackTrace, 0);
		}
		/// <summary>
		/// The innermost exception comes first in the result. For A with inner B with inner C, the
		/// text is C, a dashed line, B, a dashed line, A, and B and C are prefixed "inner exception
		/// 1" and "2". Only the top level uses the given stackTrace; inner levels pass null and so
		/// use their own StackTrace.
		/// </summary>
		private static string GetErrorReportDetailHelper(Exception exception, string stackTrace, int innerExceptionNumber)
		{
			string text = (exception == null) ? LocalizedStrings.AppErrorReportDialog_Unknown : exception.GetType().Name;
			string text2 = (exception == null) ? LocalizedStrings.AppErrorReportDialog_UnexpectedError : exception.Message;
			// A supplied stackTrace overrides the exception's own. With both exception and
			// stackTrace null, the trace is empty.
			string text3 = stackTrace ?? ((exception == null) ? string.Empty : exception.StackTrace);
			// The argument order (message, type name, contact text, trace) must match the
			// placeholders of the localized format string.
			string text4 = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AppErrorReportDialog_ErrorMessageFormat, new object[]
			{
				text2,
				text,
				LocalizedStrings.AppErrorReportDialog_ContactNationalInstruments,
				text3
			});
			if (innerExceptionNumber > 0)
			{
				text4 = string.Concat(new object[]
				{
					LocalizedStrings.AppErrorReportDialog_InnerException,
					" ",
					innerExceptionNumber,
					Environment.NewLine,
					text4
				});
			}
			Exception innerException = null;
			CompositionException ex = exception as CompositionException;
			// For a CompositionException only the first error's exception is followed. Its other
			// errors and its own InnerException are not shown.
			if (ex != null && ex.Errors.Count > 0)
			{
				innerException = ex.Errors.First<CompositionError>().Exception;
			}
			else
			{
				if (exception != null && exception.InnerException != null)
				{
					innerException = exception.InnerException;
				}
			}
			if (innerException != null)
			{
				innerExceptionNumber++;
				string text5 = AppErrorReportDialog.GetErrorReportDetailHelper(innerException, null, innerExceptionNumber);
				text4 = string.Concat(new string[]
				{
					text5,
					Environment.NewLine,
					"------------------------------------------",
					Environment.NewLine,
					text4
				});
			}
			return text4;
		}
		public static void AppErrorReporter(Exception exception)
		{
			AppErrorReportDialog appErrorReportDialog = new AppErrorReportDialog(exception, null);
			appErrorReportDialog.ShowDialog();
		}
		private void CopyButton_Click(object sender, RoutedEventArgs e)
		{
			this.CopyExceptionTextToClipboard();
		}
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
		private void ShowDetails_Expanded(object sender, RoutedEventArgs e)
		{
			// Expanding the details grows the window to a fixed 450. Collapsing returns it to
			// MinHeight.
			base.Height = 450.0;
		}
		private void ShowDetails_Collapsed(object sender, RoutedEventArgs e)
		{
			base.Height = base.MinHeight;
		}
		private void OnBreakIntoDebugger(object sender, RoutedEventArgs e)
		{
			this.BreakIntoDebugger = true;
			this.Close();
		}
		internal void CopyExceptionTextToClipboard()
		{
			// Copies whatever the text box currently holds, including text set later through
			// SetErrorDetailText.
			PlatformClipboard.SetText(this._exceptionText.Text);
		}
		public void SetErrorDetailText(string text)
		{
			this._exceptionText.Text = text;
		}
	}
}
