/*
 * Binds the shared EnumObjectConverter base to DigitalWaveformSampleFormat by returning that type
 * from GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class DigitalLabelFormatConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalWaveformSampleFormat);
        }
    }
}
