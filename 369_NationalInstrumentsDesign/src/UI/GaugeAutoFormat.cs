/*
 * Defines three gauge appearance presets, each exposed as a shared static instance. Each nested
 * preset supplies a display name, a description and a gauge-specific ApplyChanges. The sealed
 * override receives a general component, casts it to IGauge and forwards it to the preset's own
 * overload, so presets only ever work with gauges.
 */
using NationalInstruments.UI;
using System.Drawing;
using System.ComponentModel;

namespace NationalInstruments.Design.UI
{
	abstract internal class GaugeAutoFormat : ControlAutoFormat
	{
		#region Static Variables
		
		/// <summary>A bold gauge.</summary>
		public static readonly ComponentAutoFormat Bold = new BoldGaugeAutoFormat();

		/// <summary>A dark gauge.</summary>
		public static readonly ComponentAutoFormat Dark = new DarkGaugeAutoFormat();

		/// <summary>A gauge with default values.</summary>
		public static readonly ComponentAutoFormat Default = new DefaultAutoFormat();

		#endregion

		#region Helper Classes
		
		private class DarkGaugeAutoFormat : GaugeAutoFormat
		{
			public override string Name
			{
				get
				{
					return "Dark";
				}
			}

			public override string Description
			{
				get
				{
					return "Configures the gauge with a dark background and light ticks and labels.";
				}
			}
			
			protected override void ApplyChanges(IGauge gauge)
			{
				gauge.GaugeStyle = GaugeStyle.SunkenWithThickNeedle3D;
				gauge.DialColor = Color.Black;
				gauge.SpindleColor = Color.Black;
				gauge.PointerColor = Color.Red;
				gauge.MajorDivisions.LabelForeColor = Color.White;
				gauge.MajorDivisions.TickColor = Color.White;
				gauge.MinorDivisions.TickColor = Color.White;
			}
		}

		private class BoldGaugeAutoFormat : GaugeAutoFormat
		{
			public override string Name
			{
				get
				{
					return "Bold";
				}
			}

			public override string Description
			{
				get
				{
					return "Configures the gauge with bold major divisions and smaller minor divisions.";
				}
			}
			
			/// <summary>
			/// Sets fixed division sizes: a major tick every 1 unit and a minor tick every 0.2, so
			/// each major division holds five minor steps.
			/// </summary>
			protected override void ApplyChanges(IGauge gauge)
			{
				// Automatic spacing is switched off before the explicit intervals below are set.
				gauge.AutoDivisionSpacing = false;
				gauge.MajorDivisions.Interval = 1;
				gauge.MajorDivisions.LineWidth = 2;
				gauge.MajorDivisions.TickLength = 7;
				gauge.MinorDivisions.Interval = .2;
			}
		}

		private class DefaultAutoFormat : GaugeAutoFormat
		{
			public override string Name
			{
				get
				{
					return "Default";
				}
			}

			public override string Description
			{
				get
				{
					return "Resets the gauge to its default settings.";
				}
			}

			/// <summary>
			/// Makes no gauge-specific changes of its own.
			/// </summary>
			protected override void ApplyChanges(IGauge gauge) { }
		}

		#endregion

		/// <summary>
		/// Gauge-typed hook that each preset implements; it is reached through the sealed component
		/// overload below.
		/// </summary>
		protected abstract void ApplyChanges(IGauge gauge);

		protected sealed override void ApplyChanges(IComponent component)
		{
			// The `as` cast gives null when the component is not an IGauge, and that result is
			// passed on unchanged.
			IGauge gauge = component as IGauge;
			ApplyChanges(gauge);
		}
	}
}
