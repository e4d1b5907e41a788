using System;
using System.ComponentModel;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
    /// Converts instances of SwitchStyle enum to and from strings.
	/// </summary>
    internal class SwitchStyleConverter : EnumObjectConverter
    {
        #region Protected methods
        
		/// <summary>
		/// Returns the type of the SwitchStyle enum.
		/// </summary>
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            // The property grid builds its drop-down list and parses text against this enum type,
            // so it must match the type of the property this converter is attached to.
            return typeof(SwitchStyle);
        }

		#endregion
    }
}
