/*
 * Binds the shared EnumObjectConverter base to DigitalPlotLabelMode by returning that type from
 * GetTargetType, whatever the context.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class DigitalPlotLabelModeConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalPlotLabelMode);
        }
    }
}
