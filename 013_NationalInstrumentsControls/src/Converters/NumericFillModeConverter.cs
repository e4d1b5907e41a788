/*
 * Converts numeric values into NumericFillMode as well as everything the enum converter base
 * accepts. CanConvertFrom and ConvertFrom use the same numeric test, so any value accepted as
 * numeric becomes a to-value fill mode, and other values go to the base conversion.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Converters
{
    internal class NumericFillModeConverter : EnumObjectConverter<NumericFillMode>
    {
        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return IsNumeric(sourceType) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The type is read from the value itself, so a numeric value passes this test whatever
            // sourceType CanConvertFrom was asked about.
            if (!IsNumeric(ConversionUtility.GetType(value, false)))
            {
                return base.ConvertFrom(context, culture, value);
            }

            return NumericFillMode.CreateToValueMode(value);
        }

        [Pure]
        private static bool IsNumeric(Type dataType)
        {
            Type descriptorType = DataTypeDescriptors.GetDescriptorType(dataType);
            // A type counts as numeric when its data descriptor supplies at least one type
            // argument for IOpNumeric<>.
            return GenericMemberUtility.GetAssignedTypeArguments(typeof(IOpNumeric<>), descriptorType).Count > 0;
        }
    }
}
