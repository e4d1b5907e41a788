using System;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts objects of type <see cref="Border"/>.
    /// </summary>
    /// <remarks>This calls <see cref="EnumObjectConverter"/> to provide the standard component values.</remarks>
    class BorderConverter : EnumObjectConverter
    {
        /// <summary>
        /// Returns the type of the underlying type of the <see cref="EnumObject"/>.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>Border</returns>
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            // Border's public static members supply the drop-down entries, the names accepted when
            // parsing, and the member references in generated code.
            return typeof(Border);
        }
    }
}
