namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    using NationalInstruments;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using NationalInstruments.UI.Internal;

    /// <summary>
    /// Converts an object made up of a factory method and list of parameters to its constituents.
    /// Also the reverse to be used at design time.
    /// </summary>
    internal abstract class FactoryObjectConverter : TypeConverter
    {
        #region Private Fields

        /// <summary>
        /// Only public static members are looked up, so a factory property or field must be public
        /// and static to appear in generated code.
        /// </summary>
        private const BindingFlags StaticMemberBindingFlags =
            BindingFlags.Static |
            BindingFlags.Public;

        #endregion

        #region Protected Fields

        /// <summary>
        /// The field separator of the parameters.
        /// </summary>
        protected const string FieldSeparator = ":";

        #endregion

        #region Public Methods

        /// <summary>
        /// Whether this converter is capable of converting and object of type sourceType.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="sourceType">The type of the object to convert.</param>
        /// <returns>True if object of the source type can be converted. Otherwise false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are the only extra source type; everything else is left to the base
            // converter.
            bool result = false;

            if (sourceType == typeof(string))
            {
                result = true;
            }
            else
            {
                result = base.CanConvertFrom(context, sourceType);
            }

            return result;
        }

        /// <summary>
        /// Converts value to object defined by this converter.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific format dependency.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted object.</returns>
        /// <exception cref="FormatException">If the format of the string cannot be converted to the object.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            if (value is string)
            {
                // A recognised factory name with unusable parameters comes back as null here.
                // Example: "Constant" with no colon produces no offsets and so no object.
                result = this.ConvertStringToObject(context, culture, (string)value);

                if (result == null)
                {
                    // A null result is reported as a format error, never returned, so callers of
                    // ConvertFrom never see null for string input.
                    throw ExceptionBuilder.InvalidFormatToConvertFrom();
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }

            return result;
        }

        /// <summary>
        /// Whether this converter is capable of converting and object to destinationType.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="destinationType">The target type of the conversion.</param>
        /// <returns>True if the object can be converted to the destination type. Otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Strings and InstanceDescriptor are added on top of whatever the base supports.
            // InstanceDescriptor is what the designer serializer asks for when it generates setup
            // code.
            bool result = false;

            if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            {
                result = true;
            }
            else
            {
                result = base.CanConvertTo(context, destinationType);
            }

            return result;
        }

        /// <summary>
        /// Converts value to its factory name and parameters or an istance descriptor.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">Culture specific formatting information.</param>
        /// <param name="value">The object to convert.</param>
        /// <param name="destinationType">The target of the conversion, null, or an instance descriptor.</param>
        /// <returns>Returns a string of the form 'FactoryName(param1, ... paramN)' if destinationType is a string. Otherwise, an InstanceDescriptor.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;

            // Only instances of ObjectType (including derived types) are converted here. Null and
            // foreign values skip straight to the base conversion.
            if ((value != null) && this.FactoryObjectType.IsInstanceOfType(value))
            {
                if (destinationType == typeof(string))
                {
                    result = this.ConvertObjectToString(context, culture, value);
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    result = this.ConvertObjectToInstanceDescriptor(context, culture, value);
                }
            }

            // default conversions can always happen
            if (result == null)
            {
                // This also runs when a subclass returns null for a value it cannot describe, so
                // such values get the base conversion instead of a null result.
                result = base.ConvertTo(context, culture, value, destinationType);
            }

            return result;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// The type supported by this converter.
        /// </summary>
        protected abstract System.Type ObjectType
        {
            get;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Converts a string to object.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns an instance of an <see cref="ErrorDataMode"/> derived class whose parameters were specified by value, or null if the conversion of invalid.</returns>
        protected abstract object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value);

        /// <summary>
        /// Converts an object to a string.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a string containing the factory name and parameters describing the object.</returns>
        protected abstract string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value);

        /// <summary>
        /// Converts an object to an instance descriptor.
        /// </summary>
        /// <param name="context">Ignored.</param>
        /// <param name="culture">The culture specific formatting information.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>Returns an <see cref="InstanceDescriptor"/> describing the object.</returns>
        protected abstract InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value);

        /// <summary>
        /// Helped method for creating a <see cref="InstanceDescriptor"/> to get a static field or to call a static method with no parameters.
        /// </summary>
        /// <param name="memberName">The name of the static member or method to create an <see cref="InstanceDescriptor"/> to.</param>
        /// <returns>An <see cref="InstanceDescriptor"/> to the member.</returns>
        protected InstanceDescriptor CreateStaticMemberDescriptor(string memberName)
        {
            // Properties are tried before fields, so a static property shadows a static field of
            // the same name.
            MemberInfo member = this.FactoryObjectType.GetProperty(memberName, StaticMemberBindingFlags);

            if (member == null)
            {
                member = this.FactoryObjectType.GetField(memberName, StaticMemberBindingFlags);
            }

            // The descriptor is marked complete, so the member access alone recreates the value
            // and no further property assignments are emitted.
            return new InstanceDescriptor(member, null, true);
        }

        /// <summary>
        /// Helped method for creating a <see cref="InstanceDescriptor"/> for static methods with no parameters.
        /// </summary>
        /// <param name="methodName">The name of the static method to create an <see cref="InstanceDescriptor"/> to.</param>
        /// <returns>An <see cref="InstanceDescriptor"/> to the static method.</returns>
        protected InstanceDescriptor CreateStaticMethodDescriptor(string methodName)
        {
            // Type.EmptyTypes restricts the lookup to the parameterless overload, even when
            // overloads with parameters share the name.
            MethodInfo method = this.FactoryObjectType.GetMethod(
                methodName,
                BindingFlags.Static | BindingFlags.Public,
                null,
                Type.EmptyTypes,
                null);
            return new InstanceDescriptor(method, null, true);
        }

        /// <summary>
        /// Helped method for creating a <see cref="InstanceDescriptor"/> for static methods with no parameters.
        /// </summary>
        /// <param name="methodName">The name of the static method to create an <see cref="InstanceDescriptor"/> to.</param>
        /// <param name="parameterType">The type of parameter that the method takes.</param>
        /// <param name="parameter">The value of the parameter.</param>
        /// <returns>An <see cref="InstanceDescriptor"/> to the static method.</returns>
        protected InstanceDescriptor CreateStaticMethodDescriptor(string methodName, Type parameterType, object parameter)
        {
            // Wraps the single parameter and its type into one-element arrays for the general
            // overload.
            return CreateStaticMethodDescriptor(methodName, new Type[] { parameterType }, new object[] { parameter });
        }

        /// <summary>
        /// Helped method for creating a <see cref="InstanceDescriptor"/> for static methods with no parameters.
        /// </summary>
        /// <param name="methodName">The name of the static method to create an <see cref="InstanceDescriptor"/> to.</param>
        /// <param name="parameterTypes">An array of types that describe the method's parameters.</param>
        /// <param name="parameters">An array of objects whose value and types are consitent with parameterTypes.</param>
        /// <returns>An <see cref="InstanceDescriptor"/> to the static method.</returns>
        protected InstanceDescriptor CreateStaticMethodDescriptor(string methodName, Type[] parameterTypes, object[] parameters)
        {
            // The overload is matched on the exact parameter types. The parameters array must line
            // up with them in count, order and type, because the descriptor invokes the method
            // with it.
            MethodInfo method = this.FactoryObjectType.GetMethod(
                methodName,
                BindingFlags.Static | BindingFlags.Public,
                null,
                parameterTypes,
                null);
            return new InstanceDescriptor(method, parameters, true);
        }

        /// <summary>
        /// Helped method for parsing the string into the factory name and factory parameters.
        /// </summary>
        /// <param name="value">The string value to parse.</param>
        /// <param name="culture">The current culture, used for parsing.</param>
        /// <param name="factoryType">The string value for the factory type.</param>
        /// <param name="factoryParameters">The array of string parameters that were passed to the factory.</param>
        protected static void ParseStringValue(string value, CultureInfo culture, out string factoryType, out string[] factoryParameters)
        {
            // replace all blanks (before and after the token in the string
            value = Regex.Replace(value, @"\s+", string.Empty);

            factoryType = null;
            factoryParameters = null;

            // Whitespace was already removed above, so "Constant: +2, -1" is split as
            // "Constant:+2,-1". Only the first two tokens are used; text after a second colon is
            // ignored.
            string[] tokens = Regex.Split(value, FieldSeparator);

            // first element should be the factory type
            factoryType = tokens[0];

            // second can either not exist or it should containt the list of factory parameters
            if (tokens.Length > 1)
            {
                // With a "," list separator this gives ["+2", "-1"]. When the input has no colon,
                // factoryParameters stays null rather than becoming an empty array.
                factoryParameters = Regex.Split(tokens[1], GetListSeparator(culture));
            }
        }

        /// <summary>
        /// Gets the current list separator based on the culture passed in or CurrentCulture thread local storage.
        /// </summary>
        /// <param name="culture">The culture to get the list separator from.</param>
        /// <returns>The list separator in the culture is not null. Otherwise the current thread culture's list separator.</returns>
        protected static string GetListSeparator(CultureInfo culture)
        {
            // Without a culture, the list separator comes from the calling thread's current
            // culture, so the same text can split differently on machines with other regional
            // settings.
            if (culture == null)
            {
                culture = Thread.CurrentThread.CurrentCulture;
            }

            return culture.TextInfo.ListSeparator;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Every reflection lookup in this class goes through this property, so it determines where
        /// factory members are searched.
        /// </summary>
        private Type FactoryObjectType
        {
            get
            {
                Type objectType = this.ObjectType;

                return objectType;
            }
        }
        #endregion
    }

    /// <summary>
    /// Converter for the ErrorDataMode type.
    /// </summary>
    internal abstract class ErrorDataModeConverter : FactoryObjectConverter
    {
        #region Private Fields

        /// <summary>
        /// {0} is the mode name. {1} is "Error" for every mode except the one with value 0. So
        /// Constant gives "CreateConstantErrorMode", and the value-0 mode gives
        /// "Create&lt;name&gt;Mode".
        /// </summary>
        private const string FactorMethodTemplate = "Create{0}{1}Mode";

        /// <summary>
        /// Selects the (high, low) overload of the asymmetric factory methods.
        /// </summary>
        private static Type[] DoubleTypeArray = new Type[] { typeof(double), typeof(double) };
        #endregion

        #region Protected Methods

        /// <summary>
        /// Converts the given value to the object.
        /// </summary>
        /// <param name="context">Supplies the context for this conversion.</param>
        /// <param name="culture">Supplies the culture that would be respected during the conversion.</param>
        /// <param name="value">The value that is to be converted.</param>
        /// <returns>The converted object.</returns>
        protected override object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object result = null;

            string factoryType;
            string[] factoryParameters;

            ParseStringValue(value, culture, out factoryType, out factoryParameters);

            // An unknown mode name throws NotSupported here instead of returning null. A known
            // mode without a case below leaves the result null, which ConvertFrom reports as a
            // format error.
            switch (GetErrorDataModeType(factoryType))
            {
                case ErrorDataModeType.None:
                    {
                        // Any parameters given with this mode are ignored.
                        result = this.ConvertStringToNoneMode();
                        break;
                    }
                case ErrorDataModeType.Constant:
                    {
                        result = this.ConvertStringToConstantMode(factoryParameters, culture);
                        break;
                    }
                case ErrorDataModeType.Percent:
                    {
                        result = this.ConvertStringToPercentMode(factoryParameters, culture);
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Converts the object to its string representation.
        /// </summary>
        /// <param name="context">Supplies the context for this conversion.</param>
        /// <param name="culture">Supplies the culture that would be respected during the conversion.</param>
        /// <param name="value">The value that is to be converted.</param>
        /// <returns>The string representation of the command.</returns>
        protected override string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string result = null;

            // Null when the value is not an IServiceProvider or does not supply an
            // ErrorDataModeDescriptor. The string result is then null and the base conversion
            // runs.
            ErrorDataModeDescriptor descriptor = GetDescriptor(value);

            if (descriptor != null)
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                StringBuilder builder = new StringBuilder();
                // The mode name always comes first. Modes other than Constant and Percent get
                // nothing after it.
                builder.Append(Enum.GetName(typeof(ErrorDataModeType), descriptor.ModeType));

                NumberFormatInfo numberFormat = culture.NumberFormat;

                switch (descriptor.ModeType)
                {
                    case ErrorDataModeType.Constant:
                    case ErrorDataModeType.Percent:
                        if (descriptor.IsSymmetric)
                        {
                            // Written as a magnitude with no sign. Example, "Percent: 5".
                            double symmetricOffset = Math.Abs(descriptor.SymmetricOffset);
                            builder.AppendFormat(culture, "{0} {1}", FieldSeparator, symmetricOffset);
                        }
                        else
                        {
                            // Both offsets are written as magnitudes with decorative signs. With
                            // en-US, high 2 and low 1 give "Constant: +2, -1". The parser trims
                            // the signs again, so the text reads back as high 2, low 1.
                            double highOffset = Math.Abs(descriptor.HighOffset);
                            double lowOffset = Math.Abs(descriptor.LowOffset);

                            builder.AppendFormat(culture,
                                "{0} {1}{2}{3} {4}{5}",
                                 FieldSeparator,
                                 numberFormat.PositiveSign,
                                 highOffset,
                                 GetListSeparator(culture),
                                 numberFormat.NegativeSign,
                                 lowOffset);
                        }
                        break;
                }

                result = builder.ToString();
            }

            return result;
        }

        /// <summary>
        /// Converts the object to its instance descriptor.
        /// </summary>
        /// <param name="context">Supplies the context for this conversion.</param>
        /// <param name="culture">Supplies the culture that would be respected during the conversion.</param>
        /// <param name="value">The value that is to be converted.</param>
        /// <returns>The descirptor of the object.</returns>
        protected override InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            InstanceDescriptor result = null;

            ErrorDataModeDescriptor descriptor = GetDescriptor(value);

            if (descriptor != null)
            {
                // The factory name is derived from the enum name, so renaming an ErrorDataModeType
                // member also changes which factory method the generated code calls.
                string methodName = GetMethodName(descriptor.ModeType);

                switch (descriptor.ModeType)
                {
                    case ErrorDataModeType.None:
                        result = this.CreateStaticMethodDescriptor(methodName);
                        break;
                    case ErrorDataModeType.Constant:
                    case ErrorDataModeType.Percent:
                        if (descriptor.IsSymmetric)
                        {
                            // Unlike the string form, the offset is passed as stored, without
                            // Math.Abs.
                            result = this.CreateStaticMethodDescriptor(methodName, typeof(double), descriptor.SymmetricOffset);
                        }
                        else
                        {
                            // High comes before low, matching the factory parameter order.
                            result = this.CreateStaticMethodDescriptor(methodName, DoubleTypeArray, new object[] { descriptor.HighOffset, descriptor.LowOffset });
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the mode that represents no error.
        /// </summary>
        /// <returns>The mode that represents no error.</returns>
        protected abstract IServiceProvider CreateNoneMode();

        /// <summary>
        /// Creates a mode with constant symmetric error.
        /// </summary>
        /// <param name="symmetricOffset">The symmetric offset (high and low) of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected abstract IServiceProvider CreateConstantErrorMode(double symmetricOffset);

        /// <summary>
        /// Creates a mode with constant non symmetric error.
        /// </summary>
        /// <param name="highOffset">The high offset of the error.</param>
        /// <param name="lowOffset">The low offset of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected abstract IServiceProvider CreateConstantErrorMode(double highOffset, double lowOffset);

        /// <summary>
        /// Creates a mode with percentage based symmetric error.
        /// </summary>
        /// <param name="symmetricOffset">The symmetric percentage (high and low) of the error.</param>
        /// <returns>The mode with percentage based error.</returns>
        protected abstract IServiceProvider CreatePercentErrorMode(double symmetricOffset);

        /// <summary>
        /// Creates a mode with constant non symmetric error.
        /// </summary>
        /// <param name="highOffset">The high percentage of the error.</param>
        /// <param name="lowOffset">The low percentage of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected abstract IServiceProvider CreatePercentErrorMode(double highOffset, double lowOffset);

        #endregion

        #region Private Methods

        /// <summary>
        /// Needs no parameters; the None mode is always built the same way.
        /// </summary>
        private IServiceProvider ConvertStringToNoneMode()
        {
            return this.CreateNoneMode();
        }

        /// <summary>
        /// Converts the factory parameters to the constant error mode.
        /// </summary>
        /// <param name="factoryParameters">The list of factory parameters.</param>
        /// <param name="culture">The culture that defines the number format.</param>
        /// <returns>The parameter object.</returns>
        protected IServiceProvider ConvertStringToConstantMode(string[] factoryParameters, CultureInfo culture)
        {
            IServiceProvider result = null;

            // Yields zero, one or two values; any parameters after the second are never parsed.
            double[] offsets = ParseDoubleParameters(factoryParameters, culture);

            // One value gives a symmetric error mode. Two values give high then low. No values
            // leave the result null, which ends in a format error.
            if (offsets.Length == 1)
            {
                double symmetricOffset = offsets[0];

                result = this.CreateConstantErrorMode(symmetricOffset);
            }
            else if (offsets.Length > 1)
            {
                double highOffset = offsets[0];
                double lowOffset = offsets[1];

                result = this.CreateConstantErrorMode(highOffset, lowOffset);
            }

            return result;
        }

        /// <summary>
        /// Converts the factory parameters to the percentage error mode.
        /// </summary>
        /// <param name="factoryParameters">The list of factory parameters.</param>
        /// <param name="culture">The culture that defines the number format.</param>
        /// <returns>The parameter object.</returns>
        protected IServiceProvider ConvertStringToPercentMode(string[] factoryParameters, CultureInfo culture)
        {
            IServiceProvider result = null;

            // Same arity rules as for constant mode: one value is symmetric, two are high then
            // low, none gives null.
            double[] percents = ParseDoubleParameters(factoryParameters, culture);

            if (percents.Length == 1)
            {
                double symmetricPercent = percents[0];

                result = this.CreatePercentErrorMode(symmetricPercent);
            }
            else if (percents.Length > 1)
            {
                double highPercent = percents[0];
                double lowPercent = percents[1];

                result = this.CreatePercentErrorMode(highPercent, lowPercent);
            }

            return result;
        }

        /// <summary>
        /// Matching ignores case. Enum.Parse also accepts numeric text, so "1" selects the mode
        /// with that value.
        /// </summary>
        private static ErrorDataModeType GetErrorDataModeType(string value)
        {
            try
            {
                return (ErrorDataModeType)Enum.Parse(typeof(ErrorDataModeType), value, true);
            }
            catch (ArgumentException)
            {
                // The unrecognised name is included in the message; the ArgumentException itself
                // is not passed on.
                throw ExceptionBuilderBase.NotSupported(string.Format(
                    CultureInfo.InvariantCulture,
                    "The ErrorDataMode type '{0}' was not recognized.",
                    value));
            }
        }

        private static string GetMethodName(ErrorDataModeType modeType)
        {
            // The name comes from the enum, not from the type's members. A missing method
            // therefore shows up only when the descriptor is built.
            return string.Format(
                CultureInfo.InvariantCulture,
                FactorMethodTemplate,
                Enum.GetName(typeof(ErrorDataModeType), modeType),
                (int)modeType == 0 ? string.Empty : "Error");
        }

        private static ErrorDataModeDescriptor GetDescriptor(object value)
        {
            ErrorDataModeDescriptor descriptor = null;

            IServiceProvider provider = value as IServiceProvider;

            if (provider != null)
            {
                // The mode object describes itself through GetService, so this converter needs no
                // access to its internal fields.
                descriptor = provider.GetService(typeof(ErrorDataModeDescriptor)) as ErrorDataModeDescriptor;
            }

            return descriptor;
        }

        /// <summary>
        /// The result length is always 0, 1 or 2.
        /// </summary>
        private static double[] ParseDoubleParameters(string[] factoryParameters, CultureInfo culture)
        {
            double[] result = new double[0];

            if (factoryParameters != null)
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                NumberFormatInfo numberFormat = culture.NumberFormat;

                // Remove the sign char from the string if there is one.
                char[] separators = (numberFormat.PositiveSign + numberFormat.NegativeSign).ToCharArray();                

                // Trim removes sign characters only at the ends: "+2" becomes "2" and "-1" becomes
                // "1". Parsed values are therefore never negative. An empty parameter, as in
                // "Constant:", reaches Double.Parse as "" and throws FormatException.
                if (factoryParameters.Length == 1)
                {
                    result = new double[1];
                    result[0] = Double.Parse(factoryParameters[0].Trim(separators), culture);
                }
                else if (factoryParameters.Length > 1)
                {
                    // Any parameters after the second are dropped.
                    result = new double[2];
                    result[0] = Double.Parse(factoryParameters[0].Trim(separators), culture);
                    result[1] = Double.Parse(factoryParameters[1].Trim(separators), culture);
                }
            }

            return result;
        }

        #endregion
    }
}
