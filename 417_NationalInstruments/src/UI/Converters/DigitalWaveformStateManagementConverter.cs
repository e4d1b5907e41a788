/*
 * Binds the shared EnumObjectConverter base to DigitalWaveformStateManagement by returning that
 * type from GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class DigitalWaveformStateManagementConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalWaveformStateManagement);
        }
    }
}
