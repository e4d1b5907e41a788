using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Some controls are not IControl2.  This class wrap the control so that we can draw it in the preview.
	/// </summary>
	class PreviewControlProxy : System.Windows.Forms.Control
	{
		private IControlBase _control;

		/// <summary>
		/// Initializes this class.
		/// </summary>
		/// <param name="control">The control to wrap.</param>
		public PreviewControlProxy(IControlBase control)
		{
			_control = control;
			// Painting is done entirely by the wrapped control into the full client area,
			// double-buffered and redrawn on resize.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// Exposes the OnPaint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			_control.Draw(new ComponentDrawArgs(e.Graphics, new Rectangle(0, 0, this.Width, this.Height)));
		}
	}
}
