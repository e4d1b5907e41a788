using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Places an item inside bounds: at one of the nine anchors of the bounds (corners, edge centers, center),
	/// at the reference point (None), or at the anchor closest to the reference point (Auto). The offsets move the
	/// item from its anchor toward the inside of the bounds; the result is the top-left corner of the item
	/// (written new: declared nowhere in the tree; modeled on PointAlignment, with the members the annotation
	/// elements and converters call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(BoundsAlignmentConverter))]
	public abstract class BoundsAlignment : Alignment
	{
		private enum XAnchor
		{
			Left,
			Center,
			Right
		}

		private enum YAnchor
		{
			Top,
			Middle,
			Bottom
		}

		private static readonly BoundsAlignment NoneValue = new NoneAlignment();
		private static readonly BoundsAlignment AutoValue = new AutoAlignment();
		private static readonly BoundsAlignment TopLeftValue = new AnchorAlignment("TopLeft", XAnchor.Left, YAnchor.Top);
		private static readonly BoundsAlignment TopCenterValue = new AnchorAlignment("TopCenter", XAnchor.Center, YAnchor.Top);
		private static readonly BoundsAlignment TopRightValue = new AnchorAlignment("TopRight", XAnchor.Right, YAnchor.Top);
		private static readonly BoundsAlignment MiddleLeftValue = new AnchorAlignment("MiddleLeft", XAnchor.Left, YAnchor.Middle);
		private static readonly BoundsAlignment MiddleCenterValue = new AnchorAlignment("MiddleCenter", XAnchor.Center, YAnchor.Middle);
		private static readonly BoundsAlignment MiddleRightValue = new AnchorAlignment("MiddleRight", XAnchor.Right, YAnchor.Middle);
		private static readonly BoundsAlignment BottomLeftValue = new AnchorAlignment("BottomLeft", XAnchor.Left, YAnchor.Bottom);
		private static readonly BoundsAlignment BottomCenterValue = new AnchorAlignment("BottomCenter", XAnchor.Center, YAnchor.Bottom);
		private static readonly BoundsAlignment BottomRightValue = new AnchorAlignment("BottomRight", XAnchor.Right, YAnchor.Bottom);

		protected BoundsAlignment()
		{
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(BoundsAlignment); }
		}

		public static BoundsAlignment None { get { return NoneValue; } }

		public static BoundsAlignment Auto { get { return AutoValue; } }

		public static BoundsAlignment TopLeft { get { return TopLeftValue; } }

		public static BoundsAlignment TopCenter { get { return TopCenterValue; } }

		public static BoundsAlignment TopRight { get { return TopRightValue; } }

		public static BoundsAlignment MiddleLeft { get { return MiddleLeftValue; } }

		public static BoundsAlignment MiddleCenter { get { return MiddleCenterValue; } }

		public static BoundsAlignment MiddleRight { get { return MiddleRightValue; } }

		public static BoundsAlignment BottomLeft { get { return BottomLeftValue; } }

		public static BoundsAlignment BottomCenter { get { return BottomCenterValue; } }

		public static BoundsAlignment BottomRight { get { return BottomRightValue; } }

		/// <summary>The item at the reference point, moved by the offsets.</summary>
		private sealed class NoneAlignment : BoundsAlignment
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override PointF AdjustPosition(object context, AlignmentArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				return new PointF(args.ReferencePoint.X + args.XOffset, args.ReferencePoint.Y + args.YOffset);
			}
		}

		/// <summary>The item at one of the nine anchors of the bounds.</summary>
		private sealed class AnchorAlignment : BoundsAlignment
		{
			private readonly string name;
			private readonly XAnchor x;
			private readonly YAnchor y;

			public AnchorAlignment(string name, XAnchor x, YAnchor y)
			{
				this.name = name;
				this.x = x;
				this.y = y;
			}

			public override string Name
			{
				get { return name; }
			}

			public PointF GetAnchor(RectangleF bounds)
			{
				float ax = x == XAnchor.Left ? bounds.Left : (x == XAnchor.Right ? bounds.Right : bounds.Left + bounds.Width / 2f);
				float ay = y == YAnchor.Top ? bounds.Top : (y == YAnchor.Bottom ? bounds.Bottom : bounds.Top + bounds.Height / 2f);
				return new PointF(ax, ay);
			}

			public override PointF AdjustPosition(object context, AlignmentArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				RectangleF bounds = args.ContextBounds;
				SizeF size = args.ItemSize;
				float left;
				switch (x)
				{
					case XAnchor.Left:
						left = bounds.Left + args.XOffset;
						break;
					case XAnchor.Right:
						left = bounds.Right - size.Width - args.XOffset;
						break;
					default:
						left = bounds.Left + (bounds.Width - size.Width) / 2f + args.XOffset;
						break;
				}
				float top;
				switch (y)
				{
					case YAnchor.Top:
						top = bounds.Top + args.YOffset;
						break;
					case YAnchor.Bottom:
						top = bounds.Bottom - size.Height - args.YOffset;
						break;
					default:
						top = bounds.Top + (bounds.Height - size.Height) / 2f + args.YOffset;
						break;
				}
				return new PointF(left, top);
			}
		}

		/// <summary>The item at the anchor of the bounds closest to the reference point.</summary>
		public sealed class AutoAlignment : BoundsAlignment
		{
			internal AutoAlignment()
			{
			}

			public override string Name
			{
				get { return "Auto"; }
			}

			public override PointF AdjustPosition(object context, AlignmentArgs args)
			{
				return GetClosestAlignmentToPoint(context, args).AdjustPosition(context, args);
			}

			/// <summary>The anchor alignment whose anchor on the bounds lies closest to the reference point.</summary>
			public static BoundsAlignment GetClosestAlignmentToPoint(object context, AlignmentArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				BoundsAlignment[] anchors = { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight };
				BoundsAlignment closest = MiddleCenter;
				double closestDistance = double.MaxValue;
				foreach (AnchorAlignment anchor in anchors)
				{
					PointF point = anchor.GetAnchor(args.ContextBounds);
					double dx = point.X - args.ReferencePoint.X;
					double dy = point.Y - args.ReferencePoint.Y;
					double distance = dx * dx + dy * dy;
					if (distance < closestDistance)
					{
						closestDistance = distance;
						closest = anchor;
					}
				}
				return closest;
			}
		}
	}
}
