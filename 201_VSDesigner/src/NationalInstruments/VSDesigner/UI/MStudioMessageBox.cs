using System.Windows.Forms;
using NationalInstruments.VSDesigner.VS;

namespace NationalInstruments.VSDesigner.UI
{
	/// <summary>
	/// A message box over the IDE's main window, or on its own while there is none.
	/// </summary>
	public sealed class MStudioMessageBox
	{
		private MStudioMessageBox()
		{
		}

		/// <summary>
		/// The caption of every message box of the integration.
		/// </summary>
		public const string Caption = "Measurement Studio";

		public static DialogResult Show(string text)
		{
			return Show(text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult Show(string text, MessageBoxIcon icon)
		{
			return Show(text, MessageBoxButtons.OK, icon);
		}

		public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			WindowHandle owner = VsDTE.WindowHandle;
			return owner.Handle == System.IntPtr.Zero
				? MessageBox.Show(text, Caption, buttons, icon)
				: MessageBox.Show(owner, text, Caption, buttons, icon);
		}
	}
}
