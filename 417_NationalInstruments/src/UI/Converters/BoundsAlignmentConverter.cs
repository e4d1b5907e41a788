using System;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts <see cref="BoundsAlignment"/>.
    /// </summary>
    /// <remarks>This calls <see cref="EnumObjectConverter"/> to provide the standard component values.</remarks>
    class BoundsAlignmentConverter : EnumObjectConverter
    {
        /// <summary>
        /// Returns the type of the underlying type of the <see cref="EnumObject"/>.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>Type</returns>
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            // BoundsAlignment's public static members supply the drop-down entries, the parsed
            // names, and the member references emitted in generated code.
            return typeof(BoundsAlignment);
        }
    }
}
