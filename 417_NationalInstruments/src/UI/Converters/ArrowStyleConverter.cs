using System;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts <see cref="ArrowStyle"/>.
    /// </summary>
    /// <remarks>This calls <see cref="EnumObjectConverter"/> to provide the standard component values.</remarks>
    class ArrowStyleConverter : EnumObjectConverter
    {
        /// <summary>
        /// Returns the type of the underlying type of the <see cref="EnumObject"/>.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>The type of the underlying type of the <see cref="EnumObject"/>.</returns>
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            // This type's public static members supply the drop-down entries, the names accepted
            // when parsing text, and the member references emitted in generated code.
            return typeof(ArrowStyle);
        }
    }
}
