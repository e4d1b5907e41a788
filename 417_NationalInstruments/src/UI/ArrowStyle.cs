using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The head or tail of an annotation arrow and of plot arrows: draws the shape at a point, pointing at an
	/// angle (degrees, counterclockwise on screen), and tells where the arrow line meets it (written new: declared
	/// nowhere in the tree; the members are those the annotation and plot elements call). The width of the size
	/// is the length of the shape along the arrow, its height the breadth across it.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ArrowStyleConverter))]
	public abstract class ArrowStyle : EnumObject
	{
		private static readonly ArrowStyle NoneStyle = new NoneArrowStyle();
		private static readonly ArrowStyle SolidTriangleStyle = new ShapeArrowStyle("SolidTriangle", false, true);
		private static readonly ArrowStyle EmptyStealthStyle = new ShapeArrowStyle("EmptyStealth", true, false);

		protected ArrowStyle()
		{
		}

		/// <summary>Draws the shape at the point of the arguments, pointing at the angle.</summary>
		public abstract void Draw(object context, ArrowStyleDrawArgs args, float angle);

		/// <summary>Where the arrow line ends for a shape of this style at the point: the back of the shape.</summary>
		public virtual PointF GetArrowLinePoint(PointF point, Size size, float angle)
		{
			return point;
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(ArrowStyle); }
		}

		public static ArrowStyle None { get { return NoneStyle; } }

		public static ArrowStyle SolidTriangle { get { return SolidTriangleStyle; } }

		public static ArrowStyle EmptyStealth { get { return EmptyStealthStyle; } }

		/// <summary>The unit vector of the angle on screen (Y grows downward).</summary>
		private static PointF Direction(float angle)
		{
			double radians = angle * Math.PI / 180.0;
			return new PointF((float)Math.Cos(radians), (float)-Math.Sin(radians));
		}

		private sealed class NoneArrowStyle : ArrowStyle
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override void Draw(object context, ArrowStyleDrawArgs args, float angle)
			{
			}
		}

		/// <summary>A triangle, or a stealth shape notched at its back, filled or outlined.</summary>
		private sealed class ShapeArrowStyle : ArrowStyle
		{
			private const float NotchRatio = 0.6f;

			private readonly string name;
			private readonly bool notched;
			private readonly bool filled;

			public ShapeArrowStyle(string name, bool notched, bool filled)
			{
				this.name = name;
				this.notched = notched;
				this.filled = filled;
			}

			public override string Name
			{
				get { return name; }
			}

			public override PointF GetArrowLinePoint(PointF point, Size size, float angle)
			{
				PointF direction = Direction(angle);
				float back = notched ? size.Width * NotchRatio : size.Width;
				return new PointF(point.X - direction.X * back, point.Y - direction.Y * back);
			}

			public override void Draw(object context, ArrowStyleDrawArgs args, float angle)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				PointF tip = args.Point;
				PointF direction = Direction(angle);
				PointF across = new PointF(-direction.Y, direction.X);
				float length = args.Size.Width;
				float half = args.Size.Height / 2f;
				PointF back = new PointF(tip.X - direction.X * length, tip.Y - direction.Y * length);
				PointF left = new PointF(back.X + across.X * half, back.Y + across.Y * half);
				PointF right = new PointF(back.X - across.X * half, back.Y - across.Y * half);
				PointF[] shape;
				if (notched)
				{
					PointF notch = new PointF(tip.X - direction.X * length * NotchRatio, tip.Y - direction.Y * length * NotchRatio);
					shape = new PointF[] { tip, left, notch, right };
				}
				else
				{
					shape = new PointF[] { tip, left, right };
				}
				SmoothingMode smoothing = args.Graphics.SmoothingMode;
				args.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				try
				{
					if (filled)
					{
						using (Brush brush = new SolidBrush(args.Color))
						{
							args.Graphics.FillPolygon(brush, shape);
						}
					}
					using (Pen pen = new Pen(args.Color, args.LineWidth))
					{
						args.Graphics.DrawPolygon(pen, shape);
					}
				}
				finally
				{
					args.Graphics.SmoothingMode = smoothing;
				}
			}
		}
	}
}
