/*
 * Binds the shared EnumObjectConverter base to ImageType by returning that type from
 * GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;
    using NationalInstruments.UI;

    internal class ImageTypeConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(ImageType);
        }
    }
}
