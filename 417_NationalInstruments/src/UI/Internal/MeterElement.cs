using System.ComponentModel.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// MeterElement inherits from RadialNumericPointerElement, and extends it by adding support for
	/// MeterStyle.
	/// </summary>
	internal class MeterElement : RadialNumericPointerElement
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of MeterElement.
		/// </summary>
		/// <param name="meter">The IMeter.</param>
		public MeterElement(IMeter meter)
			: base(meter)
		{
			// Defaults are applied inside the event-lock scope built from Events. The using block
			// disposes the scope even if one of the setters throws.
			using (GenericScope.CreateEventLockScope(Events))
			{
				PointerLengthMode = DefaultPointerLengthMode;
				ScaleArc = DefaultScaleArc;
				ScaleBaseLineVisible = true;
                MeterStyle = DefaultMeterStyle;
            }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="NationalInstruments.UI.MeterStyle"/> for this meter.
		/// </summary>
		public MeterStyle MeterStyle
		{
			// Returns null when Style holds a style that is not a MeterStyle, because the as cast
			// does not throw.
			get { return Style as MeterStyle; }
			set { Style = value; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Create the default MeterElement with a null IMeter object.
		/// </summary>
		/// <returns>The default MeterElement.</returns>
		protected override ControlElement CreateClone()
		{
			// The clone starts with no IMeter and gets the meter defaults from the constructor.
			return new MeterElement(null);
		}

		/// <summary>
		/// Creates the associated MeterScaleElement for.
		/// </summary>
		/// <returns>The MeterScaleElement.</returns>
		protected override ScaleElement CreateScale()
		{
			// Meters use MeterScaleElement so that spindle placement follows the meter arc rules.
			return new MeterScaleElement(DefaultObject);
		}


		#endregion

		/// <summary>
		/// Modifies the radius of the meter according to if the base line is visible or not.
		/// </summary>
		/// <param name="radius">The radius to modify.</param>
		/// <returns>The radius with the modified line thickness.</returns>
		internal override float GetScaleBaseRadius(float radius)
		{
			// The base line width is added to the radius only while the base line is shown.
			if (ScaleBaseLineVisible)
			{
				radius += ScaleBaseLineWidthInternal;
			}

			// Clamped to at least 1, so a radius of -3 with no base line comes back as 1.
			if (radius <= 0)
			{
				radius = 1;
			}
			return radius;
		}

        #region Default Values

        /// <summary>
        /// Determines if the scale is default.
        /// </summary>
        /// <param name="propertyKey">The property used to determine if the scale is default.</param>
        /// <returns>Whether the scale is default.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // These keys are judged against the meter defaults set in the constructor rather than
            // the base element's.
            if (propertyKey == RadialNumericPointerElement.PropertyScaleArc)
            {
                return ScaleArc != DefaultScaleArc;
            }
            if (propertyKey == NumericPointerElement.PropertyScaleBaseLineVisible)
            {
                // The base line defaults to visible, so only a hidden base line needs serializing.
                return !ScaleBaseLineVisible;
            }
            if (propertyKey == RadialNumericPointerElement.PropertyPointerLengthMode)
            {
                return PointerLengthMode != DefaultPointerLengthMode;
            }
            if (propertyKey == NumericPointerElement.PropertyStyle)
            {
                // This is a reference comparison, so an equal but distinct MeterStyle instance
                // still counts as changed.
                return !ReferenceEquals(MeterStyle, DefaultMeterStyle);
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value to its default state.
        /// </summary>
        /// <param name="propertyKey">The property used to find the default.</param>
        public override void ResetValue(object propertyKey)
        {
            // Each reset mirrors a check in ShouldSerializeValue, so the two sets of keys must
            // stay in step.
            if (propertyKey == PropertyScaleArc)
            {
                ScaleArc = DefaultScaleArc;
                return;
            }
            if (propertyKey == NumericPointerElement.PropertyScaleBaseLineVisible)
            {
                ScaleBaseLineVisible = true;
                return;
            }
            if (propertyKey == RadialNumericPointerElement.PropertyPointerLengthMode)
            {
                PointerLengthMode = DefaultPointerLengthMode;
                return;
            }
            if (propertyKey == NumericPointerElement.PropertyStyle)
            {
                MeterStyle = DefaultMeterStyle;
                return;
            }
            base.ResetValue(propertyKey);
        }

        #endregion

        // defaults
        private const bool DefaultScaleBaseLineVisible = true;
        private static readonly Arc DefaultScaleArc = new Arc(150.0, -120.0);
        /// <summary>
        /// This is a shared instance. ShouldSerializeValue compares against it by reference.
        /// </summary>
        private static readonly MeterStyle DefaultMeterStyle = MeterStyle.RaisedWithThickNeedle;
        private static readonly PointerLengthMode DefaultPointerLengthMode = PointerLengthMode.Near;
	}
}
