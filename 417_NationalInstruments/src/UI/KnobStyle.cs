/*
 * Offers five shared knob styles. Each is an instance of the private Impl that fixes a name, a 3D
 * flag, a dial kind and a pointer kind. Impl forwards hit testing and drawing to RadialStyleImpl
 * with its own dial and pointer kinds. For the 3D styles, the 3D knob picture stands in for the
 * GDI+ shaded dial. Knob pointers are drawn without a spindle.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The styles of a knob (written new: declared nowhere in the tree): a flat or raised dial turned by a needle or a thumb. Each draws its dial, scale and
	/// pointer through RadialStyleImpl.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(NationalInstruments.UI.Converters.KnobStyleConverter))]
	public abstract class KnobStyle : RadialNumericPointerStyle
	{
		/// <summary>
		/// Only this style is flat; the other four are raised, and none uses a sunken dial or a
		/// thick needle.
		/// </summary>
		private static readonly KnobStyle flatWithThinNeedle = new Impl("FlatWithThinNeedle", false, RadialDialKind.Flat, RadialPointerKind.ThinNeedle);
		private static readonly KnobStyle raisedWithThinNeedle = new Impl("RaisedWithThinNeedle", false, RadialDialKind.Raised, RadialPointerKind.ThinNeedle);
		private static readonly KnobStyle raisedWithThinNeedle3D = new Impl("RaisedWithThinNeedle3D", true, RadialDialKind.Raised, RadialPointerKind.ThinNeedle);
		private static readonly KnobStyle raisedWithThumb = new Impl("RaisedWithThumb", false, RadialDialKind.Raised, RadialPointerKind.Thumb);
		private static readonly KnobStyle raisedWithThumb3D = new Impl("RaisedWithThumb3D", true, RadialDialKind.Raised, RadialPointerKind.Thumb);

		public static KnobStyle FlatWithThinNeedle
		{
			get { return flatWithThinNeedle; }
		}

		public static KnobStyle RaisedWithThinNeedle
		{
			get { return raisedWithThinNeedle; }
		}

		public static KnobStyle RaisedWithThinNeedle3D
		{
			get { return raisedWithThinNeedle3D; }
		}

		public static KnobStyle RaisedWithThumb
		{
			get { return raisedWithThumb; }
		}

		public static KnobStyle RaisedWithThumb3D
		{
			get { return raisedWithThumb3D; }
		}

		/// <summary>
		/// Every instance reports KnobStyle, so the five share one underlying type.
		/// </summary>
		public override Type UnderlyingType
		{
			get { return typeof(KnobStyle); }
		}

		private sealed class Impl : KnobStyle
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
				// Passing this lets the scale-area test use this style's own scale hit testing.
				return RadialStyleImpl.HitTest(this, context, bounds, x, y, pointer);
			}

			public override void DrawDial(IRadialNumericPointer context, RadialNumericPointerStyleDrawArgs args)
			{
				// The casts give both branches one delegate type. A null callback makes
				// RadialStyleImpl shade the dial by its kind.
				RadialStyleImpl.DrawDial(context, args, dial, is3D ? (Action<Graphics, Rectangle, Color>)Styles3D.DrawKnobOuterDial : (Action<Graphics, Rectangle, Color>)null);
			}

			public override void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value)
			{
				// false leaves out the spindle for every knob style.
				RadialStyleImpl.DrawPointer(context, args, value, pointer, false);
			}
		}
	}
}
