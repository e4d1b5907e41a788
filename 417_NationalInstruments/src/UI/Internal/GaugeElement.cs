/*
 * Gauge control element built on the radial pointer element, using a GaugeScaleElement as its
 * scale and a GaugeStyle as its style. It keeps the DialColor and GaugeStyle defaults in static
 * fields, assigns them in the constructor, and compares against the same values to decide
 * serialization and to reset.
 */
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	internal class GaugeElement : RadialNumericPointerElement
	{
		public GaugeElement(IGauge gauge)
			: base(gauge)
		{
			// Both defaults are assigned inside the scope from GenericScope.CreateEventLockScope
			// over Events, which the using block disposes after the two assignments.
			using (GenericScope.CreateEventLockScope(this.Events))
			{
				this.DialColor = DefaultDialColor;
				this.GaugeStyle = DefaultGaugeStyle;
			}
		}

		/// <inheritdoc/>
		protected override NationalInstruments.Restricted.ControlElement CreateClone()
		{
			// The clone is created with a null gauge.
			return new GaugeElement(null);
		}

		/// <include file='ComplexityDocs.xml' path="class[@name='RadialRangeIndicatorElement']/method[@name='CreateScale']/*" />
		protected override ScaleElement CreateScale()
		{
			return new GaugeScaleElement(NationalInstruments.Restricted.ControlElement.DefaultObject);
		}

		public GaugeStyle GaugeStyle
		{
			// Reads Style through "as", so a style that is not a GaugeStyle reads as null.
			get { return Style as GaugeStyle; }
			set { Style = value; }
		}

		/// <include file='ComplexityDocs.xml' path="class[@name='ControlElement']/method[@name='ShouldSerializeValue']/*" />
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyDialColor)
			{
				return !Equals(this.DialColor, DefaultDialColor);
			}
			if (propertyKey == PropertyStyle)
			{
				// The style is compared by reference, so only the exact DefaultGaugeStyle instance
				// is left out of serialization, while DialColor is compared by value with Equals.
				return !ReferenceEquals(this.GaugeStyle, DefaultGaugeStyle);
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		/// <include file='ComplexityDocs.xml' path="class[@name='ControlElement']/method[@name='ResetValue']/*" />
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyDialColor)
			{
				this.DialColor = DefaultDialColor;
				return;
			}
			if (propertyKey == PropertyStyle)
			{
				this.GaugeStyle = DefaultGaugeStyle;
				return;
			}
			base.ResetValue(propertyKey);
		}

		private static readonly Color DefaultDialColor = SystemColors.Window;
		private static readonly GaugeStyle DefaultGaugeStyle = GaugeStyle.SunkenWithThickNeedle3D;
	}
}
