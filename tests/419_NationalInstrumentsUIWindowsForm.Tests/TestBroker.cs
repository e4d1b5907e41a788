using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// The managers of the controls drawn into a bitmap of the given size: the broker the controls' own broker
	// stands for, without a control (the controls are refused their licence before they are made).
	internal sealed class TestBroker : ControlBroker
	{
		private readonly int width;
		private readonly int height;

		public TestBroker(int width, int height)
			: base(null)
		{
			this.width = width;
			this.height = height;
		}

		public override int Width { get { return width; } }
		public override int Height { get { return height; } }
		public override Rectangle Bounds { get { return new Rectangle(0, 0, width, height); } }
		public override Color BackColor { get { return Color.White; } }
		public override Color ForeColor { get { return Color.Black; } }
		public override bool Visible { get { return true; } }
		public override bool DrawBackground { get { return true; } }
		public override event EventHandler VisibleChanged { add { } remove { } }

		public override Graphics CreateGraphics()
		{
			return Graphics.FromImage(new Bitmap(width, height));
		}
	}
}
