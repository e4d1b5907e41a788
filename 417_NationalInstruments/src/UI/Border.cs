using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The border drawn around a control or its plot area, and the room it takes from the bounds (written new:
	/// declared nowhere in the tree; the members are those the elements and the controls call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(BorderConverter))]
	public abstract class Border : EnumObject
	{
		private static readonly Border NoneBorder = new NoneStyle();
		private static readonly Border SolidBlackBorder = new SolidBlackStyle();
		private static readonly Border RaisedBorder = new Border3DStyleBorder("Raised", Border3DStyle.Raised, 2);
		private static readonly Border RaisedLiteBorder = new Border3DStyleBorder("RaisedLite", Border3DStyle.RaisedInner, 1);
		private static readonly Border SunkenBorder = new Border3DStyleBorder("Sunken", Border3DStyle.Sunken, 2);
		private static readonly Border SunkenLiteBorder = new Border3DStyleBorder("SunkenLite", Border3DStyle.SunkenOuter, 1);

		protected Border()
		{
		}

		/// <summary>Draws the border on the edge of the bounds of the arguments.</summary>
		public abstract void Draw(object context, BorderDrawArgs args);

		/// <summary>The width of the border on each side, in pixels.</summary>
		public abstract int Width { get; }

		public sealed override Type UnderlyingType
		{
			get { return typeof(Border); }
		}

		public static Border None { get { return NoneBorder; } }

		public static Border SolidBlack { get { return SolidBlackBorder; } }

		public static Border Raised { get { return RaisedBorder; } }

		public static Border RaisedLite { get { return RaisedLiteBorder; } }

		public static Border Sunken { get { return SunkenBorder; } }

		public static Border SunkenLite { get { return SunkenLiteBorder; } }

		/// <summary>The bounds less the border on each side (never negative in size).</summary>
		public Rectangle GetInnerRectangle(Rectangle bounds)
		{
			int width = Width;
			return new Rectangle(bounds.X + width, bounds.Y + width, Math.Max(0, bounds.Width - 2 * width), Math.Max(0, bounds.Height - 2 * width));
		}

		private sealed class NoneStyle : Border
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override int Width
			{
				get { return 0; }
			}

			public override void Draw(object context, BorderDrawArgs args)
			{
			}
		}

		private sealed class SolidBlackStyle : Border
		{
			public override string Name
			{
				get { return "SolidBlack"; }
			}

			public override int Width
			{
				get { return 1; }
			}

			public override void Draw(object context, BorderDrawArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				Rectangle bounds = args.Bounds;
				if (bounds.Width > 0 && bounds.Height > 0)
				{
					args.Graphics.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				}
			}
		}

		private sealed class Border3DStyleBorder : Border
		{
			private readonly string name;
			private readonly Border3DStyle style;
			private readonly int width;

			public Border3DStyleBorder(string name, Border3DStyle style, int width)
			{
				this.name = name;
				this.style = style;
				this.width = width;
			}

			public override string Name
			{
				get { return name; }
			}

			public override int Width
			{
				get { return width; }
			}

			public override void Draw(object context, BorderDrawArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				if (args.Bounds.Width > 0 && args.Bounds.Height > 0)
				{
					ControlPaint.DrawBorder3D(args.Graphics, args.Bounds, style);
				}
			}
		}
	}
}
