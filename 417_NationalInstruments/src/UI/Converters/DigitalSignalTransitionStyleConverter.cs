/*
 * Binds the shared EnumObjectConverter base to DigitalStateTransitionStyle by returning that type
 * from GetTargetType, whatever the context.
 */
using System;
using System.ComponentModel;


namespace NationalInstruments.UI.Converters
{
    internal class DigitalSignalTransitionStyleConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(DigitalStateTransitionStyle);
        }
    }
}
