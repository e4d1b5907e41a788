using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Convert class for ColorGenerator
    /// </summary>
    class ColorGeneratorConverter : TypeConverter
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ColorGeneratorConverter()
        {
        }

        /// <summary>
        /// Returns whether this converter can convert from the specified type to ColorGenerator.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">The type you want to convert from.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are added here; the nested converter below decides which strings are
            // accepted.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to a ColorGenerator.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format 
        /// context. It cannot be null.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is 
        /// assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>An object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A new nested converter and name table are built on every call.
            TypeConverter converter = new FixedSetColorGeneratorConveter();
            object converted = converter.ConvertFrom(context, culture, value);
            // The nested converter returns null instead of throwing for non-strings and for text
            // it cannot map, so null means failure here.
            if(converted != null)
            {
                return converted;
            }
            else
            {
                if(converted == null)
                {
                    // Any input the nested converter cannot map, including non-string values, ends
                    // with this exception.
                    throw ExceptionBuilder.ConvertingStringToColorGeneratorFailed("value", "FixedSetColorGenerator");
                }
                else
                {
                    return base.ConvertFrom(context, culture, value);
                }
            }
        }

        /// <summary>
        /// Returns whether this converter can convert a ColorGenerator to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The type to convert the value parameter to.</param>
        /// <returns>An System.Object that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            TypeConverter converter = new FixedSetColorGeneratorConveter();
            // This gives a non-null result only for a FixedSetColorGenerator converted to string
            // or InstanceDescriptor.
            object converted = converter.ConvertTo(context, culture, value, destinationType);
            // An empty string from an unnamed generator is non-null, but it is not returned.
            if(converted != null && !(destinationType == typeof(string) && String.Empty.Equals(converted)))
            {
                return converted;
            }
            else
            {
                if(converted == null || (destinationType == typeof(string) && String.Empty.Equals(converted)))
                {
                    // Null here covers other value types, other destination types, and unnamed
                    // generators requested as InstanceDescriptor.
                    throw ExceptionBuilder.ConvertingColorGeneratorToStringFailed("value", "FixedSetColorGenerator");
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
        }

        /// <summary>
        /// Converter class for FixedSetColorGenerator.
        /// </summary>
        class FixedSetColorGeneratorConveter : TypeConverter
        {
            /// <summary>
            /// Prefix of the text form "FixedSet: &lt;name&gt;"; when parsing, it is compared
            /// without regard to case.
            /// </summary>
            private const string FixedSetGeneratorNameValue = "FixedSet";
            private const string GenNameStandard = "Standard";
            private const string GenNameDark = "Dark";
            private const string GenNameLight = "Light";

            /// <summary>
            /// The keys must spell public static property names on FixedSetColorGenerator exactly,
            /// because ConvertTo looks them up by reflection.
            /// </summary>
            private Hashtable generatorsNameDic = new Hashtable();

            /// <summary>
            /// Constructor.
            /// </summary>
            public FixedSetColorGeneratorConveter()
            {
                generatorsNameDic.Add(GenNameStandard, FixedSetColorGenerator.Standard);
                generatorsNameDic.Add(GenNameLight, FixedSetColorGenerator.Light);
                generatorsNameDic.Add(GenNameDark, FixedSetColorGenerator.Dark);
            }

            /// <summary>
            /// Converts the given object to a FixedSetColorGenerator.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format 
            /// context. It cannot be null.</param>
            /// <param name="culture">A CultureInfo. If null is passed, the current culture is 
            /// assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <returns>An Object that represents the converted value.</returns>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                string strFromValue = value as string;
                if(strFromValue != null)
                {
                    // Exactly one colon is required, so "FixedSet" alone or text with extra colons
                    // yields null. Both parts are trimmed, so "FixedSet: Light" from ConvertTo
                    // converts back.
                    string[] strings = strFromValue.Split(':'); // Like "FixedSet:Light", "FixedSet" is a property name with no nested search yet, and "Light" is the instance descriptor property name 
                    if(strings.Length == 2)
                    {
                        string propName = (strings[0]).Trim();
                        string instDescPropName = (strings[1]).Trim();
                        FixedSetColorGenerator fixedSetCG = GetPropertyValueFromName(instDescPropName);
                        // A valid generator name with a wrong prefix still yields null.
                        if((fixedSetCG != null) && String.Equals(FixedSetGeneratorNameValue, propName, StringComparison.OrdinalIgnoreCase))
                        {
                            return fixedSetCG;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The type to convert the value parameter to.</param>
            /// <returns>An System.Object that represents the converted value.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                FixedSetColorGenerator fixedSetCG = value as FixedSetColorGenerator;
                if(fixedSetCG != null)
                {
                    if(destinationType == typeof(string))
                    {
                        string generatorName = GetNameFromPropertyValue(fixedSetCG);
                        // For example, the Dark instance becomes "FixedSet: Dark"; an instance not
                        // in the table becomes an empty string.
                        return (generatorName != null) ? String.Format("{0}: {1}", FixedSetGeneratorNameValue, generatorName) : String.Empty;
                    }
                    else if(destinationType == typeof(InstanceDescriptor))
                    {
                        string generatorName = GetNameFromPropertyValue(fixedSetCG);
                        if(generatorName != null)
                        {
                            // GetProperty compares case-sensitively, so the table key must match
                            // the property name exactly.
                            PropertyInfo pi = typeof(FixedSetColorGenerator).GetProperty(generatorName);
                            // There are no arguments because the member is a static property; this
                            // constructor marks the descriptor complete.
                            return new InstanceDescriptor(pi, null);
                        }
                        // Returning null sends ColorGeneratorConverter to its failure exception.
                        return null;
                    }
                }
                return null;
            }

            /// <summary>
            /// Retrieves the corresponding <see cref="FixedSetColorGenerator"/> property 
            /// value (which is non-System.String type) by <paramref name="propNameString"/> 
            /// (which is a System.String type called <b>Property Names</b> in design 
            /// a <b>name</b> key).
            /// </summary>
            /// <param name="propNameString">The property name string.</param>
            /// <returns>The corresponding <see cref="FixedSetColorGenerator"/> property.</returns>
            private FixedSetColorGenerator GetPropertyValueFromName(string propNameString)
            {
                FixedSetColorGenerator propertyValue = null;
                foreach(string nameKey in generatorsNameDic.Keys)
                {
                    // Hashtable lookup would be case-sensitive, so the keys are scanned and
                    // compared in lower case using the current culture.
                    if(nameKey.ToLower(CultureInfo.CurrentCulture).Equals(propNameString.ToLower(CultureInfo.CurrentCulture)))
                    {
                        propertyValue = generatorsNameDic[nameKey] as FixedSetColorGenerator;
                        break;
                    }
                }
                return propertyValue;
            }

            /// <summary>
            /// Returns the property name that identifies a generator.
            /// </summary>
            /// <param name="generator">The generator to look up.</param>
            /// <returns>The name of the generator, or null if it is not found.</returns>
            private string GetNameFromPropertyValue(FixedSetColorGenerator generator)
            {
                string propNameString = null;
                foreach(string nameKey in generatorsNameDic.Keys)
                {
                    // Returns the first key whose stored instance compares equal with ==, or null
                    // when none does.
                    if(generator == generatorsNameDic[nameKey] as FixedSetColorGenerator)
                    {
                        propNameString = nameKey;
                        break;
                    }
                }
                return propNameString;
            }
        }
    }
}
