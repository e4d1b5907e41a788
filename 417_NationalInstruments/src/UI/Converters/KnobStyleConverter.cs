namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Binds KnobStyle as the enum type for EnumObjectConverter; the context argument is ignored.
    /// </summary>
    internal class KnobStyleConverter : EnumObjectConverter 
    {
        /// <summary>
        /// Target type of the object, in this case, KnobStyle.
        /// </summary>
        /// <param name="context">The context that the type is used in.</param>
        /// <returns>Type of KnobStyle.</returns>
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(KnobStyle);
        }
    }
}
