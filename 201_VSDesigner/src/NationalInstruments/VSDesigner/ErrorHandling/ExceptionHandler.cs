using System;
using System.Windows.Forms;
using NationalInstruments.VSDesigner.UI;

namespace NationalInstruments.VSDesigner.ErrorHandling
{
	/// <summary>
	/// Reports an error that an add-in's event handler or command caught to the user.
	/// </summary>
	public sealed class ExceptionHandler
	{
		private ExceptionHandler()
		{
		}

		/// <summary>
		/// Shows the error's message, with the details an MStudioException carries.
		/// </summary>
		public static void HandleException(Exception exception)
		{
			MStudioException mstudioException = exception as MStudioException;
			string text = mstudioException == null || string.IsNullOrEmpty(mstudioException.Details)
				? exception.Message
				: exception.Message + Environment.NewLine + Environment.NewLine + mstudioException.Details;
			MStudioMessageBox.Show(text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
