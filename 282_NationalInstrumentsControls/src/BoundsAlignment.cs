using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Provides a set of alignment values used to adjust the position of an item relative to a specific point.
	/// </summary>
	[TypeConverter(typeof(EnumObjectConverter<BoundsAlignment>))]
	[SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
	public abstract class BoundsAlignment : EnumObject
	{
		/// <summary>
		/// Sealed so every alignment reports the same underlying type to the EnumObject conversion.
		/// </summary>
		public sealed override Type UnderlyingType => typeof (BoundsAlignment);

		/// <summary>
		/// Translates a <see cref="Point"/> defined by the alignement.
		/// </summary>
		/// <param name="args">Arguments for the translation.</param>
		/// <returns>The translated <see cref="Point"/>.</returns>
		public abstract Point AdjustPosition(AlignmentArgs args);

		#region Bounds Calculations
		/// <summary>
		/// Each helper returns the item's top-left coordinate on one axis, in the same space as
		/// ContextBounds.
		/// </summary>
		private static double Left(AlignmentArgs args)
		{
			return args.ContextBounds.Left;
		}

		private static double Right(AlignmentArgs args)
		{
			// Subtracts the item width so the item's right edge meets the bounds' right edge
			// rather than starting there.
			return args.ContextBounds.Right - args.ItemSize.Width;
		}


		private static double Center(AlignmentArgs args)
		{
			// Centres the item horizontally, e.g. bounds Left 10 and Width 100 with item width 20
			// gives 10 + 50 - 10 = 50.
			return args.ContextBounds.Left + args.ContextBounds.Width / 2d - args.ItemSize.Width / 2d;
		}

		private static double Top(AlignmentArgs args)
		{
			return args.ContextBounds.Top;
		}

		private static double Bottom(AlignmentArgs args)
		{
			// Subtracts the item height so the item's bottom edge sits on the bounds' bottom edge.
			return args.ContextBounds.Bottom - args.ItemSize.Height;
		}

		private static double Middle(AlignmentArgs args)
		{
			// Same centring as Center, on the vertical axis: Top 0, Height 40, item height 10
			// gives 15.
			return args.ContextBounds.Top + args.ContextBounds.Height / 2d - args.ItemSize.Height / 2d;
		}
		#endregion

		private sealed class BoundsAlignmentImpl : BoundsAlignment
		{
			/// <summary>
			/// The vertical function comes first here, while the Point built in AdjustPosition
			/// takes X first; keep the argument order when adding entries.
			/// </summary>
			public BoundsAlignmentImpl(string name, Func<AlignmentArgs, double> alignY, Func<AlignmentArgs, double> alignX)
			{
				Name = name;
				_alignY = alignY;
				_alignX = alignX;
			}

			public override string Name { get; }

			public override Point AdjustPosition(AlignmentArgs args)
			{
				var xBounds = _alignX.Invoke(args);
				var yBounds = _alignY.Invoke(args);

				// Offsets are added after alignment, so they shift the item relative to the
				// aligned spot; for None they shift it from ReferencePoint.
				return new Point(xBounds + args.XOffset, yBounds + args.YOffset);
			}

			private readonly Func<AlignmentArgs, double> _alignX;
			private readonly Func<AlignmentArgs, double> _alignY;
		}

		/// <summary>
		/// Bottom and centered of the bounds.
		/// </summary>
		public static BoundsAlignment BottomCenter { get; } =
			new BoundsAlignmentImpl("BottomCenter", Bottom, Center);

		/// <summary>
		/// Bottom and left of the bounds.
		/// </summary>
		public static BoundsAlignment BottomLeft { get; } =
			new BoundsAlignmentImpl("BottomLeft", Bottom, Left);

		/// <summary>
		/// Bottom and right of the bounds.
		/// </summary>
		public static BoundsAlignment BottomRight { get; } =
			new BoundsAlignmentImpl("BottomRight", Bottom, Right);

		/// <summary>
		/// Middle and centered of the bounds.
		/// </summary>
		public static BoundsAlignment MiddleCenter { get; } =
			new BoundsAlignmentImpl("MiddleCenter", Middle, Center);

		/// <summary>
		/// Middle and left of the bounds.
		/// </summary>
		public static BoundsAlignment MiddleLeft { get; } =
			new BoundsAlignmentImpl("MiddleLeft", Middle, Left);

		/// <summary>
		/// Middle and right of the bounds.
		/// </summary>
		public static BoundsAlignment MiddleRight { get; } =
			new BoundsAlignmentImpl("MiddleRight", Middle, Right);

		/// <summary>
		/// Top and centered of the bounds.
		/// </summary>
		public static BoundsAlignment TopCenter { get; } =
			new BoundsAlignmentImpl("TopCenter", Top, Center);

		/// <summary>
		/// Top and left of the bounds.
		/// </summary>
		public static BoundsAlignment TopLeft { get; } =
			new BoundsAlignmentImpl("TopLeft", Top, Left);

		/// <summary>
		/// Top and right of the bounds.
		/// </summary>
		public static BoundsAlignment TopRight { get; } =
			new BoundsAlignmentImpl("TopRight", Top, Right);

		/// <summary>
		/// No alignment adjustment at all.
		/// </summary>
		public static BoundsAlignment None { get; } =
			new BoundsAlignmentImpl("None", args => args.ReferencePoint.Y, args => args.ReferencePoint.X);
	}
}
