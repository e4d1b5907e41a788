/*
 * Offers two gauge styles as shared instances of one private subclass, and the two differ only in
 * whether the dial gets a 3D drawing routine. Every hit-test and drawing call forwards to
 * RadialStyleImpl with the dial and pointer kinds fixed at construction. The style therefore holds
 * no per-gauge state; the context and arguments of each call carry it.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The styles of a gauge (written new: declared nowhere in the tree): a sunken dial with a thick needle on a spindle. Each draws its dial, scale and
	/// pointer through RadialStyleImpl.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(NationalInstruments.UI.Converters.GaugeStyleConverter))]
	public abstract class GaugeStyle : RadialNumericPointerStyle
	{
		/// <summary>
		/// Both styles use a sunken dial and a thick needle; only the name and the 3D flag differ.
		/// A new look needs another Impl instance here and a static property that returns it.
		/// </summary>
		private static readonly GaugeStyle sunkenWithThickNeedle = new Impl("SunkenWithThickNeedle", false, RadialDialKind.Sunken, RadialPointerKind.ThickNeedle);
		private static readonly GaugeStyle sunkenWithThickNeedle3D = new Impl("SunkenWithThickNeedle3D", true, RadialDialKind.Sunken, RadialPointerKind.ThickNeedle);

		public static GaugeStyle SunkenWithThickNeedle
		{
			// Each call returns the same shared instance, so every gauge using this style shares
			// one object.
			get { return sunkenWithThickNeedle; }
		}

		public static GaugeStyle SunkenWithThickNeedle3D
		{
			get { return sunkenWithThickNeedle3D; }
		}

		/// <summary>
		/// Both instances report GaugeStyle rather than the private Impl type.
		/// </summary>
		public override Type UnderlyingType
		{
			get { return typeof(GaugeStyle); }
		}

		private sealed class Impl : GaugeStyle
		{
			private readonly string name;
			private readonly bool is3D;
			private readonly RadialDialKind dial;
			private readonly RadialPointerKind pointer;

			public Impl(string name, bool is3D, RadialDialKind dial, RadialPointerKind pointer)
			{
				this.name = name;
				this.is3D = is3D;
				this.dial = dial;
				this.pointer = pointer;
			}

			public override string Name
			{
				get { return name; }
			}

			public override bool Is3D
			{
				get { return is3D; }
			}

			public override RadialNumericPointerHitTestInfo HitTest(IRadialNumericPointer context, Rectangle bounds, int x, int y)
			{
				return RadialStyleImpl.HitTest(this, context, bounds, x, y, pointer);
			}

			public override void DrawDial(IRadialNumericPointer context, RadialNumericPointerStyleDrawArgs args)
			{
				// Each branch is cast to the Action type because a method group and null have no
				// type of their own, and the conditional expression needs one. The 2D style passes
				// null.
				RadialStyleImpl.DrawDial(context, args, dial, is3D ? (Action<Graphics, Rectangle, Color>)Styles3D.DrawGaugeDial : (Action<Graphics, Rectangle, Color>)null);
			}

			public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
			{
				RadialStyleImpl.DrawPointer(context, args, value, pointer, true);
			}
		}
	}
}
