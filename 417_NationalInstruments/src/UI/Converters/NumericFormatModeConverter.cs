/*
 * Converts NumericFormatMode values to and from text such as "Scientific: 3", and into
 * InstanceDescriptors that call NumericFormatMode's static factories. Both outgoing directions
 * read a NumericFormatModeDescriptor obtained from the value as an IServiceProvider, switch on its
 * mode type, and include only the properties it reports as set. Incoming text is split by the
 * inherited ParseStringValue into a type name and a parameter array. The name is matched
 * case-insensitively to NumericFormatModeType, and a per-mode helper reads the parameters by
 * position and calls the matching factory overload. Parameter order therefore has to agree across
 * the text writer, the descriptor builder and the readers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Text;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    internal class NumericFormatModeConverter : FactoryObjectConverter
    {
        /// <summary>
        /// Factory names on NumericFormatMode used for the InstanceDescriptors; the reader helpers
        /// below call the same factories directly, so the names and overloads must stay in step.
        /// </summary>
        private const string FactoryMethodBinary = "CreateBinaryMode";
        private const string FactoryMethodScientific = "CreateScientificMode";
        private const string FactoryMethodEngineering = "CreateEngineeringMode";
        private const string FactoryMethodGeneric = "CreateGenericMode";
        private const string FactoryMethodHexadecimal = "CreateHexadecimalMode";
        private const string FactoryMethodSimpleDouble = "CreateSimpleDoubleMode";

        protected override Type ObjectType
        {
            get { return typeof(NumericFormatMode); }
        }
        /// <summary>
        /// An unknown type name throws from GetNumericFormatModeType, and malformed numbers or
        /// booleans throw from int.Parse or bool.Parse in the helpers. A parsed type that matches
        /// no case leaves the result null.
        /// </summary>
        protected override object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object convertedObject = null;
            string typeText;
            string[] parameters;
            ParseStringValue(value, culture, out typeText, out parameters);
            switch (GetNumericFormatModeType(typeText))
            {
                case NumericFormatModeType.Binary:
                    convertedObject = ConvertStringToBinaryMode(culture, parameters);
                    break;
                case NumericFormatModeType.Engineering:
                    convertedObject = ConvertStringToEngineeringMode(culture, parameters);
                    break;
                case NumericFormatModeType.Scientific:
                    convertedObject = ConvertStringToScientificMode(culture, parameters);
                    break;
                case NumericFormatModeType.Generic:
                    convertedObject = ConvertStringToGenericMode(culture, parameters);
                    break;
                case NumericFormatModeType.Hexadecimal:
                    convertedObject = ConvertStringToHexadecimalMode(culture, parameters);
                    break;
                case NumericFormatModeType.SimpleDouble:
                    convertedObject = ConvertStringToSimpleDoubleMode(culture, parameters);
                    break;
            }
            return convertedObject;
        }
        /// <summary>
        /// Writes the mode's enum name, then ": " and the set values in the order the readers
        /// expect. For example, a Binary mode with Padding 8 gives "Binary: 8", and one without
        /// Padding gives just "Binary". A value with no descriptor gives null.
        /// </summary>
        protected override string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string convertedText = null;
            NumericFormatModeDescriptor descriptor = GetDescriptor(value);
            if (descriptor != null)
            {
                StringBuilder text = new StringBuilder();
                text.Append(Enum.GetName(typeof(NumericFormatModeType), descriptor.Type));
                switch (descriptor.Type)
                {
                    case NumericFormatModeType.Binary:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                        {
                            text.AppendFormat(culture, ": {0}", descriptor.Padding);
                        }
                        break;
                    case NumericFormatModeType.Engineering:
                        // Format is always written, because ConvertStringToEngineeringMode returns
                        // null without a first parameter. WysiwygEditing is added as True or
                        // False, which bool.Parse reads back in any letter case.
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.WysiwygEditing))
                        {
                            text.AppendFormat(culture, ": {0}{1} {2}", descriptor.Format, GetListSeparator(culture), (descriptor.WysiwygEditing ? true.ToString() : false.ToString()));
                        }
                        else
                        {
                            text.AppendFormat(culture, ": {0}", descriptor.Format);
                        }
                        break;
                    case NumericFormatModeType.Scientific:
                        // When Uppercase is set, Precision is written as well even if its own flag
                        // is not, because the reader takes the boolean only from the second
                        // position. With neither flag set the text is the bare name, and the
                        // reader turns an empty parameter list into CreateScientificMode().
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                        {
                            text.AppendFormat(": {0}{1} {2}", descriptor.Precision, GetListSeparator(culture), (descriptor.Uppercase ? true.ToString() : false.ToString()));
                        }
                        else if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                        {
                            text.AppendFormat(culture, ": {0}", descriptor.Precision);
                        }
                        break;
                    case NumericFormatModeType.Generic:
                        // Format is written unconditionally, since the Generic reader has no
                        // default and returns null without a parameter.
                        text.AppendFormat(culture, ": {0}", descriptor.Format);
                        break;
                    case NumericFormatModeType.Hexadecimal:
                        // Same shape as Scientific, with Padding in the first position.
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                        {
                            text.AppendFormat(": {0}{1} {2}", descriptor.Padding, GetListSeparator(culture), (descriptor.Uppercase ? true.ToString() : false.ToString()));
                        }
                        else if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                        {
                            text.AppendFormat(culture, ": {0}", descriptor.Padding);
                        }
                        break;
                    case NumericFormatModeType.SimpleDouble:
                        // Precision is optional here; without it the reader falls back to
                        // CreateSimpleDoubleMode().
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                        {
                            text.AppendFormat(culture, ": {0}", descriptor.Precision);
                        }
                        break;
                }
                convertedText = text.ToString();
            }
            return convertedText;
        }
        /// <summary>
        /// Picks the factory overload from the same flags as the string form. A mode with no
        /// optional values set is described by the parameterless factory, such as
        /// CreateHexadecimalMode(), while one with Padding 4 and Uppercase true becomes
        /// CreateHexadecimalMode(4, true). A value with no descriptor gives null.
        /// </summary>
        protected override InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            InstanceDescriptor instanceDescriptor = null;
            NumericFormatModeDescriptor descriptor = GetDescriptor(value);
            if (descriptor != null)
            {
                switch (descriptor.Type)
                {
                    case NumericFormatModeType.Binary:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodBinary, typeof(int), descriptor.Padding);
                        }
                        else
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodBinary);
                        }
                        break;
                    case NumericFormatModeType.Engineering:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.WysiwygEditing))
                        {
                            // Engineering always passes Format; there is no parameterless branch
                            // here, matching the string form.
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodEngineering, new Type[] { typeof(string), typeof(bool) }, new object[] { descriptor.Format, descriptor.WysiwygEditing });
                        }
                        else
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodEngineering, typeof(string), descriptor.Format);
                        }
                        break;
                    case NumericFormatModeType.Scientific:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodScientific, new Type[] { typeof(int), typeof(bool) }, new object[] { descriptor.Precision, descriptor.Uppercase });
                        }
                        else if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodScientific, typeof(int), descriptor.Precision);
                        }
                        else
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodScientific);
                        }
                        break;
                    case NumericFormatModeType.Generic:
                        instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodGeneric, typeof(string), descriptor.Format);
                        break;
                    case NumericFormatModeType.Hexadecimal:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodHexadecimal, new Type[] { typeof(int), typeof(bool) }, new object[] { descriptor.Padding, descriptor.Uppercase });
                        }
                        else if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodHexadecimal, typeof(int), descriptor.Padding);
                        }
                        else
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodHexadecimal);
                        }
                        break;
                    case NumericFormatModeType.SimpleDouble:
                        if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodSimpleDouble, typeof(int), descriptor.Precision);
                        }
                        else
                        {
                            instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodSimpleDouble);
                        }
                        break;
                }
            }
            return instanceDescriptor;
        }

        /// <summary>
        /// Only the first parameter is read, as an int parsed through the given culture; extra
        /// parameters are ignored, and a null or empty array gives the default binary mode.
        /// Non-numeric text raises FormatException, and values beyond the int range raise
        /// OverflowException.
        /// </summary>
        private static NumericFormatMode ConvertStringToBinaryMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null && parameters.Length >= 1)
            {
                formatMode = NumericFormatMode.CreateBinaryMode(int.Parse(parameters[0], provider));
            }
            else
            {
                formatMode = NumericFormatMode.CreateBinaryMode();
            }
            return formatMode;
        }
        /// <summary>
        /// The format string is passed with the culture to CreateEngineeringMode. A second
        /// parameter must be True or False in any letter case, or bool.Parse throws. No parameters
        /// at all give null rather than a default mode.
        /// </summary>
        private static NumericFormatMode ConvertStringToEngineeringMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null && parameters.Length >= 1)
            {
                if (parameters.Length >= 2)
                {
                    formatMode = NumericFormatMode.CreateEngineeringMode(parameters[0], provider, bool.Parse(parameters[1]));
                }
                else
                {
                    formatMode = NumericFormatMode.CreateEngineeringMode(parameters[0], provider);
                }
            }
            return formatMode;
        }
        /// <summary>
        /// Two or more parameters give precision and uppercase, one gives precision only, and none
        /// or a null array give the parameterless factory; parameters past the second are ignored.
        /// </summary>
        private static NumericFormatMode ConvertStringToScientificMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null)
            {
                if (parameters.Length >= 2)
                {
                    formatMode = NumericFormatMode.CreateScientificMode(int.Parse(parameters[0], provider), bool.Parse(parameters[1]));
                }
                else if (parameters.Length == 1)
                {
                    formatMode = NumericFormatMode.CreateScientificMode(int.Parse(parameters[0], provider));
                }
                else
                {
                    formatMode = NumericFormatMode.CreateScientificMode();
                }
            }
            else
            {
                formatMode = NumericFormatMode.CreateScientificMode();
            }
            return formatMode;
        }
        /// <summary>
        /// Takes the first parameter as the format exactly as given; without one the result is
        /// null.
        /// </summary>
        private static NumericFormatMode ConvertStringToGenericMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null && parameters.Length >= 1)
            {
                formatMode = NumericFormatMode.CreateGenericMode(parameters[0]);
            }
            return formatMode;
        }
        /// <summary>
        /// Same arity rules as ConvertStringToScientificMode, with the integer read as padding.
        /// </summary>
        private static NumericFormatMode ConvertStringToHexadecimalMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null)
            {
                if (parameters.Length >= 2)
                {
                    formatMode = NumericFormatMode.CreateHexadecimalMode(int.Parse(parameters[0], provider), bool.Parse(parameters[1]));
                }
                else if (parameters.Length == 1)
                {
                    formatMode = NumericFormatMode.CreateHexadecimalMode(int.Parse(parameters[0], provider));
                }
                else
                {
                    formatMode = NumericFormatMode.CreateHexadecimalMode();
                }
            }
            else
            {
                formatMode = NumericFormatMode.CreateHexadecimalMode();
            }
            return formatMode;
        }
        /// <summary>
        /// Like ConvertStringToBinaryMode, but the single integer is the precision.
        /// </summary>
        private static NumericFormatMode ConvertStringToSimpleDoubleMode(IFormatProvider provider, string[] parameters)
        {
            NumericFormatMode formatMode = null;
            if (parameters != null && parameters.Length >= 1)
            {
                formatMode = NumericFormatMode.CreateSimpleDoubleMode(int.Parse(parameters[0], provider));
            }
            else
            {
                formatMode = NumericFormatMode.CreateSimpleDoubleMode();
            }
            return formatMode;
        }
        /// <summary>
        /// Values that are not IServiceProvider, or that return no NumericFormatModeDescriptor,
        /// yield null, which makes both outgoing conversions return null.
        /// </summary>
        private static NumericFormatModeDescriptor GetDescriptor(object value)
        {
            NumericFormatModeDescriptor descriptor = null;
            IServiceProvider provider = value as IServiceProvider;
            if (provider != null)
            {
                descriptor = provider.GetService(typeof(NumericFormatModeDescriptor)) as NumericFormatModeDescriptor;
            }
            return descriptor;
        }
        /// <summary>
        /// Matching ignores case, so "scientific" and "SCIENTIFIC" both select Scientific. An
        /// unknown or empty name, and also null because ArgumentNullException derives from
        /// ArgumentException, is rethrown as the exception built by
        /// ExceptionBuilderBase.NotSupported.
        /// </summary>
        private static NumericFormatModeType GetNumericFormatModeType(string value)
        {
            try
            {
                return (NumericFormatModeType)Enum.Parse(typeof(NumericFormatModeType), value, true);
            }
            catch (ArgumentException)
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }
    }
}
