using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// Draws what a control has invalidated at once, instead of at its next paint message (written new: declared
	/// nowhere in the tree; the control broker's Update calls it).
	/// </summary>
	internal sealed class ScreenUpdater
	{
		private readonly Control control;

		public ScreenUpdater(Control control)
		{
			this.control = control;
		}

		/// <summary>Paints the invalidated parts of the control now; a control without a window has nothing to paint.</summary>
		public void DrawImmediately()
		{
			if (control.IsHandleCreated && control.Visible)
			{
				control.Update();
			}
		}
	}
}
