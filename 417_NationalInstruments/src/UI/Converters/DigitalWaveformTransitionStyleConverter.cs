/*
 * Binds the shared EnumObjectConverter base to DigitalWaveformSampleTransitionStyle by returning
 * that type from GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class DigitalWaveformTransitionStyleConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalWaveformSampleTransitionStyle);
        }
    }
}
