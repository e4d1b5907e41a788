using System;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents an element displayed on a chart control that 
	/// specifies an X-axis with complex real and imaginary units,
	/// such as an impedance Z.
	/// </summary>
    internal class ComplexXAxisElement : XAxisElement, IPropertyValueFilterService
    {
		private static readonly Range DefaultValueImaginaryRange = new Range(-10.0, 10.0);
    	private const bool DefaultValueOriginLineVisible = true;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="NationalInstruments.UI.ComplexXAxisElement"/>
		/// class.
		/// </summary>
		/// <param name="creator">
		/// The user-defined control to which this element belongs.
		/// </param>
		public ComplexXAxisElement( object creator )
			: base( creator )
		{
			// The defaults are assigned inside an event lock scope, so setting them during
			// construction is kept apart from the element's event handling.
			using( GenericScope.CreateEventLockScope( Events ) )
			{
				// Complex axes start at -10 to 10 rather than the base default, so
				// ShouldSerializeValue and ResetValue below must compare against and restore this
				// same value.
				Range = DefaultValueImaginaryRange;
				OriginLineVisible = DefaultValueOriginLineVisible;
			}
		}
		#endregion

		#region Overrides
        /// <summary>
        /// Releases the unmanaged resources used by the object and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
		/// <summary>
		/// Creates a new object that is a copy of the current control element.
		/// </summary>
		/// <returns>
		/// An object that is a copy of this object.
		/// </returns>
		protected override ControlElement CreateClone()
		{
			// The clone is created without a creator. The state is expected to be copied in
			// afterwards by CopyTo.
			return new ComplexXAxisElement( null );
		}

		/// <summary>
		/// Indicates whether the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
		/// property should be persisted.
		/// </summary>
		/// <param name="propertyKey">The key of the property to query.</param>
		/// <returns>
		/// True if the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
		/// property differs from its default value; otherwise, false.
		/// </returns>
		public override bool ShouldSerializeValue( object propertyKey )
		{
			// Range and OriginLineVisible are persisted only when they differ from the complex
			// defaults, not the base defaults. Any other key falls through to the base class.
			if( propertyKey == PropertyRange )
				return !Range.Equals( DefaultValueImaginaryRange );
			else if( propertyKey == AxisBaseElement.PropertyOriginLineVisible )
				return( OriginLineVisible != DefaultValueOriginLineVisible );
			else
				return base.ShouldSerializeValue( propertyKey );
		}
		
        /// <summary>
		/// Resets the value of the specified <see cref="NationalInstruments.UI.ControlElement"/>
        /// property to its default value.
        /// </summary>
        /// <param name="propertyKey">
        /// The key of the property to reset to its default value.
        /// </param>
        public override void ResetValue( object propertyKey )
        {
			// This must restore the same defaults the constructor sets, or a reset would disagree
			// with ShouldSerializeValue.
			if( propertyKey == ScaleElement.PropertyRange )
				Range = DefaultValueImaginaryRange;
			else if( propertyKey == AxisBaseElement.PropertyOriginLineVisible )
				OriginLineVisible = DefaultValueOriginLineVisible;
			else
				base.ResetValue( propertyKey );
        }

        #endregion

        #region IPropertyValueFilterService implementation
        /// <summary>
        /// Indicates whether a property value should be filtered from a particular property grid, based on the value of a property.
        /// </summary>
        /// <remarks>
        /// This class only filters out datetime and elapsed time FormatMode values, because those formatmodes do not make sense for complex numbers.
        /// Filtering of other values should be accomplished using the ShouldSerializeProperty call on the various object models in this case complex axes, however
        /// that call filters properties, and not values.
        /// </remarks>
        /// <param name="propertyValue">The value for which you are requesting filtering information.</param>
        /// <returns>A value indicating whether the specified value should be filtered.</returns>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            // Only the DateTime and ElapsedTime format modes are hidden. Any other value,
            // including null or a value that is not a FormatStringMode, is never filtered.
            bool shouldFilter = false;
            //filter datetime and elapsed time format modes
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode mode = (FormatStringMode)propertyValue;
                if (mode == FormatStringMode.DateTime || mode == FormatStringMode.ElapsedTime)
                {
                    shouldFilter = true;
                }
            }
            return shouldFilter;
        }
        #endregion

	}

}
