/*
 * Names PointStyle as the target type for the conversion inherited from EnumObjectConverter.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    internal class PointStyleConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(PointStyle);
        }
    }
}
