/*
 * Gives a meter two shared styles, one flat and one 3D, which differ only in the 3D flag; both use
 * a raised dial and a thick needle. Each style is a private Impl that passes its dial and pointer
 * kinds to RadialStyleImpl for hit testing, dial drawing and pointer drawing. The styles therefore
 * hold settings only and no geometry of their own.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The styles of a meter (written new: declared nowhere in the tree): a raised dial with a thick needle on a spindle. Each draws its dial, scale and
	/// pointer through RadialStyleImpl.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(NationalInstruments.UI.Converters.MeterStyleConverter))]
	public abstract class MeterStyle : RadialNumericPointerStyle
	{
		/// <summary>
		/// Impl is private and nested, so these two fields hold the only MeterStyle instances, and
		/// both public properties return the same objects on every call.
		/// </summary>
		private static readonly MeterStyle raisedWithThickNeedle = new Impl("RaisedWithThickNeedle", false, RadialDialKind.Raised, RadialPointerKind.ThickNeedle);
		private static readonly MeterStyle raisedWithThickNeedle3D = new Impl("RaisedWithThickNeedle3D", true, RadialDialKind.Raised, RadialPointerKind.ThickNeedle);

		public static MeterStyle RaisedWithThickNeedle
		{
			get { return raisedWithThickNeedle; }
		}

		public static MeterStyle RaisedWithThickNeedle3D
		{
			get { return raisedWithThickNeedle3D; }
		}

		public override Type UnderlyingType
		{
			get { return typeof(MeterStyle); }
		}

		private sealed class Impl : MeterStyle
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

			/// <summary>
			/// Hit testing uses the same pointer kind that DrawPointer draws, so clicks match the
			/// thick needle's shape.
			/// </summary>
			public override RadialNumericPointerHitTestInfo HitTest(IRadialNumericPointer context, Rectangle bounds, int x, int y)
			{
				return RadialStyleImpl.HitTest(this, context, bounds, x, y, pointer);
			}

			public override void DrawDial(IRadialNumericPointer context, RadialNumericPointerStyleDrawArgs args)
			{
				// The 3D style gives RadialStyleImpl a callback that draws the top of a 3D meter
				// in the given bounds and color. The flat style passes null instead.
				RadialStyleImpl.DrawDial(context, args, dial, is3D ? (Action<Graphics, Rectangle, Color>)((g, b, c) => Styles3D.DrawMeter(MeterStyle3D.Top, g, b, c)) : (Action<Graphics, Rectangle, Color>)null);
			}

			public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
			{
				RadialStyleImpl.DrawPointer(context, args, value, pointer, true);
			}
		}
	}
}
