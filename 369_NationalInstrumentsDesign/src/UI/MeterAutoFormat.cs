/*
 * Provides four ready-made meter layouts, Top, Left, Bottom and Right, as shared
 * ComponentAutoFormat instances. Each layout sets the raised thick-needle meter style and a scale
 * arc, then swaps width and height when the control's shape does not suit its orientation. The
 * sealed ApplyChanges(IComponent) casts the component to IMeter and passes it to the
 * layout-specific overload.
 */
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	abstract class MeterAutoFormat : ControlAutoFormat
	{
		/// <summary>
		/// Stateless shared instances; each applies its layout only through ApplyChanges.
		/// </summary>
		public static readonly ComponentAutoFormat Top = new TopMeterAutoFormat();
		public static readonly ComponentAutoFormat Left = new LeftMeterAutoFormat();
		public static readonly ComponentAutoFormat Bottom = new BottomMeterAutoFormat();
		public static readonly ComponentAutoFormat Right = new RightMeterAutoFormat();

		protected abstract void ApplyChanges(IMeter meter);

		protected sealed override void ApplyChanges(IComponent component)
		{
			IMeter meter = component as IMeter;
			ApplyChanges(meter);
		}

		/// <summary>
		/// Used by Top and Bottom to make the meter at least as wide as it is tall; for example 100
		/// wide by 150 high becomes 150 by 100. A square meter is left unchanged.
		/// </summary>
		protected void AdjustVerticalOrientation(IMeter meter)
		{
			if (meter.Height > meter.Width)
				InvertOrientation(meter);
		}

		/// <summary>
		/// Used by Left and Right to make the meter at least as tall as it is wide; equal sides are
		/// left unchanged.
		/// </summary>
		protected void AdjustHorizontalOrientation(IMeter meter)
		{
			if (meter.Width > meter.Height)
				InvertOrientation(meter);
		}

		void InvertOrientation(IMeter meter)
		{
			// Both sides are read before either is written, because setting Width first would lose
			// the old width needed for Height.
			int h = meter.Height;
			int w = meter.Width;
			meter.Width = h;
			meter.Height = w;
		}

		sealed class TopMeterAutoFormat : MeterAutoFormat
		{
			public override string Name
			{
				get { return "Top"; }
			}

			public override string Description
			{
				get { return "Configures the meter with the scale oriented toward the top of the control."; }
			}

			protected override void ApplyChanges(IMeter meter)
			{
				meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
				meter.ScaleArc = new Arc(135, -90);
				AdjustVerticalOrientation(meter);
			}
		}

		sealed class LeftMeterAutoFormat : MeterAutoFormat
		{
			public override string Name
			{
				get { return "Left"; }
			}

			public override string Description
			{
				get { return "Configures the meter with the scale oriented toward the left of the control."; }
			}

			protected override void ApplyChanges(IMeter meter)
			{
				meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
				meter.ScaleArc = new Arc(225, -90);
				AdjustHorizontalOrientation(meter);
			}
		}

		sealed class BottomMeterAutoFormat : MeterAutoFormat
		{
			public override string Name
			{
				get { return "Bottom"; }
			}

			public override string Description
			{
				get { return "Configures the meter with the scale oriented toward the bottom of the control."; }
			}

			protected override void ApplyChanges(IMeter meter)
			{
				meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
				meter.ScaleArc = new Arc(225, 90);
				AdjustVerticalOrientation(meter);
			}
		}

		sealed class RightMeterAutoFormat : MeterAutoFormat
		{
			public override string Name
			{
				get { return "Right"; }
			}

			public override string Description
			{
				get { return "Configures the meter with the scale oriented toward the right of the control."; }
			}

			protected override void ApplyChanges(IMeter meter)
			{
				meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
				meter.ScaleArc = new Arc(45, -90);
				AdjustHorizontalOrientation(meter);
			}
		}
	}
}
