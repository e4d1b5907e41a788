/*
 * Binds the shared EnumObjectConverter base to DigitalWaveformSampleStyle by returning that type
 * from GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class DigitalWaveformStateStyleConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalWaveformSampleStyle);
        }
    }
}
