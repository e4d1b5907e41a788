using System;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts <see cref="ComplexDoubleDataStateManagement"/>.
    /// </summary>
    class ComplexDoubleDataStateManagementConverter : EnumObjectConverter
    {
        /// <summary>
        /// Returns the type of the underlying type of the <see cref="EnumObject"/>.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>Type</returns>
        protected override Type GetTargetType(System.ComponentModel.ITypeDescriptorContext context)
        {
            // This type's public static members supply the drop-down entries, the parsed names,
            // and the member references in generated code.
            return typeof(ComplexDoubleDataStateManagement);
        }
    }
}
