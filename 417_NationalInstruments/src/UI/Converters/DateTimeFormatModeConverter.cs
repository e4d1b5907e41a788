namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Converter for the DateTimeFormatMode type.
    /// </summary>
    internal class DateTimeFormatModeConverter : FactoryObjectConverter
    {
        #region Private Fields

        /// <summary>
        /// These must name public static parameterless methods on DateTimeFormatMode, because
        /// CreateStaticMethodDescriptor looks them up with Type.EmptyTypes.
        /// </summary>
        private const string FactoryMethodShortTime = "CreateShortTimeMode";
        private const string FactoryMethodLongTime = "CreateLongTimeMode";

        #endregion

        #region Protected Properties

        /// <summary>
        /// The type supported by this converter.
        /// </summary>
        protected override Type ObjectType
        {
            get
            {
                return typeof(DateTimeFormatMode);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Converts a string to object.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns an instance of <see cref="DateTimeFormatMode"/> specified by value, or null if the conversion of invalid.</returns>
        protected override object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object result = null;

            string factoryType;
            // Parameters are parsed but never used; text after a colon has no effect.
            string[] factoryParameters = null;

            ParseStringValue(value, culture, out factoryType, out factoryParameters);

            // An unknown name throws NotSupported with no message. A known name without a case
            // below leaves null, which becomes a format error.
            switch (GetDateTimeFormatModeType(factoryType))
            {
                case DateTimeFormatModeType.ShortTime:
                    {
                        // The string path passes the culture to the factory, while generated code
                        // calls the parameterless overload. Both go through the same factory name.
                        result = ConvertStringToShortTime(culture);
                        break;
                    }
                case DateTimeFormatModeType.LongTime:
                    {
                        result = ConvertStringToLongTime(culture);
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Converts an object to a string.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a string containing the factory name and parameters describing the object.</returns>
        protected override string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string result = null;

            DateTimeFormatModeDescriptor descriptor = GetDescriptor(value);

            if (descriptor != null)
            {
                // The string form is only the enum name, such as "LongTime", with no separator or
                // parameters.
                result = Enum.GetName(typeof(DateTimeFormatModeType), descriptor.Type);
            }

            return result;
        }

        /// <summary>
        /// Converts an object to an instance descriptor.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>Returns an <see cref="InstanceDescriptor"/> describing the object.</returns>
        protected override InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            InstanceDescriptor result = null;

            DateTimeFormatModeDescriptor descriptor = GetDescriptor(value);

            if (descriptor != null)
            {
                // A type without a case leaves the result null, so base ConvertTo handles the
                // value.
                switch (descriptor.Type)
                {
                    case DateTimeFormatModeType.ShortTime:
                        {
                            result = CreateStaticMethodDescriptor(FactoryMethodShortTime);
                            break;
                        }
                    case DateTimeFormatModeType.LongTime:
                        {
                            result = CreateStaticMethodDescriptor(FactoryMethodLongTime);
                            break;
                        }
                }
            }

            return result;
        }

        #endregion

        #region Private Methods

        private static DateTimeFormatMode ConvertStringToShortTime(IFormatProvider provider)
        {
            return DateTimeFormatMode.CreateShortTimeMode(provider);
        }

        private static DateTimeFormatMode ConvertStringToLongTime(IFormatProvider provider)
        {
            return DateTimeFormatMode.CreateLongTimeMode(provider);
        }

        private static DateTimeFormatModeDescriptor GetDescriptor(object value)
        {
            DateTimeFormatModeDescriptor descriptor = null;

            IServiceProvider provider = value as IServiceProvider;

            if (provider != null)
            {
                // Null when the value does not supply a DateTimeFormatModeDescriptor.
                descriptor = provider.GetService(typeof(DateTimeFormatModeDescriptor)) as DateTimeFormatModeDescriptor;
            }

            return descriptor;
        }

        private static DateTimeFormatModeType GetDateTimeFormatModeType(string value)
        {
            try
            {
                // Matching ignores case; numeric text is also accepted by Enum.Parse.
                return (DateTimeFormatModeType)Enum.Parse(typeof(DateTimeFormatModeType), value, true);
            }
            catch (ArgumentException)
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }

        #endregion
    }
}
