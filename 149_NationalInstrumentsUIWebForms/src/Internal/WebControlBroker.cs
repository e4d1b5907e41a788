using System;
using System.Drawing;
using NationalInstruments.Restricted;

// The broker between a Web Forms control and its manager (written new: declared nowhere in the tree; the Web Forms
// counterpart of 419's WindowsFormsControlBroker, with the members ControlBase and the managers call). A web control
// has no window: its size is its pixel size, and graphics to measure with come from a bitmap.
namespace NationalInstruments.UI.WebForms.Internal
{
	internal class WebControlBroker : ControlBroker
	{
		private static readonly object EventVisibleChanged = new object();
		private readonly ControlBase control;

		public WebControlBroker(ControlBase control)
			: base(control)
		{
			this.control = control;
		}

		public override int Width
		{
			get { return control.PixelWidth; }
		}

		public override int Height
		{
			get { return control.PixelHeight; }
		}

		public override Rectangle Bounds
		{
			get { return new Rectangle(0, 0, Width, Height); }
		}

		public override Color BackColor
		{
			get { return control.BackColor; }
		}

		public override Color ForeColor
		{
			get { return control.ForeColor; }
		}

		public override bool Visible
		{
			get { return control.Visible; }
		}

		/// <summary>The image is drawn whole, background included.</summary>
		public override bool DrawBackground
		{
			get { return true; }
		}

		/// <summary>The web control has no window to draw on: measuring graphics come from a bitmap of its size.</summary>
		public override Graphics CreateGraphics()
		{
			return Graphics.FromImage(new Bitmap(Math.Max(1, Width), Math.Max(1, Height)));
		}

		public override event EventHandler VisibleChanged
		{
			add { AddEventHandler(EventVisibleChanged, value); }
			remove { RemoveEventHandler(EventVisibleChanged, value); }
		}

		/// <summary>Raises the layout that the state restored from view state asks for, once events are unlocked.</summary>
		public void Flush()
		{
			OnLayout(EventArgs.Empty);
		}
	}
}
