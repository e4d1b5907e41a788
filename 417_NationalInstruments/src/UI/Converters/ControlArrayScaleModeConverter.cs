using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// A <see cref="FactoryObjectConverter"/> that provides special 
    /// conversion functionality for the <see cref="ControlArrayScaleMode"/> type.
    /// </summary>
    /// <remarks>This class converts <see cref="ControlArrayScaleMode"/> instances to and from strings 
    /// and instance descriptors that call its factory methods.</remarks>
    class ControlArrayScaleModeConverter : FactoryObjectConverter
    {
        /// <summary>
        /// The <see cref="ControlArrayScaleMode.CreateFixedMode"/> method is used as a 
        /// Factory method <see cref="FactoryObjectConverter.SetFactoryMethodDescriptors"/>.
        /// </summary>
        const string FactoryMethodFixed = "CreateFixedMode";
        /// <summary>
        /// The <see cref="ControlArrayScaleMode.CreateAutomaticMode"/> method is 
        /// used as a Factory method <see cref="FactoryObjectConverter.SetFactoryMethodDescriptors"/>.
        /// </summary>
        const string FactoryMethodAutomatic = "CreateAutomaticMode";

        #region ObjectType Property
        /// <summary>
        /// Gets the object type that <see cref="ControlArrayScaleModeConverter"/> converts.
        /// </summary>
        protected override Type ObjectType
        {
            get { return typeof(ControlArrayScaleMode); }
        }
        #endregion //ObjectType Property

        #region ConvertStringToObject Method
        /// <inheritdoc />
        /// <remarks>This custom ConvertStringToObject method implementation for the 
        /// <see cref="ControlArrayScaleModeConverter"/> uses the custom <see cref="ControlArrayScaleModeConverter.ConvertStringToFixed"/> 
        /// and <see cref="ControlArrayScaleModeConverter.ConvertStringToAutomatic"/> methods to convert the 
        /// <see cref="ControlArrayScaleMode"/> Fixed and Automatic instances from a string and then returns the new enumerated instance.</remarks>
        protected override object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object result = null;
            string factoryMethodName = null;
            string[] args = null;
            // The factory name must match a ControlArrayScaleModeType member exactly; a mismatch
            // raises NotSupported.
            ParseStringValue(value, culture, out factoryMethodName, out args);
            // A type that parses but has no case below leaves the result null.
            switch (GetScaleModeType(factoryMethodName))
            {
                case ControlArrayScaleModeType.Fixed:
                    result = ConvertStringToFixed(culture, args);
                    break;
                case ControlArrayScaleModeType.Automatic:
                    result = ConvertStringToAutomatic(culture, args);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Converts a System.String argument to <see cref="ControlArrayScaleModeType.Fixed"/>.
        /// </summary>
        /// <param name="provider">Culture specific information.</param>
        /// <param name="parameters">Additional parameters.<see cref="FactoryObjectConverter.ParseStringValue"/></param>
        /// <returns>A new <see cref="ControlArrayScaleMode"/> object initialized with the 
        /// corresponding fixed value or zero if a fixed value has not been identified.</returns>
        private static ControlArrayScaleMode ConvertStringToFixed(IFormatProvider provider, string[] parameters)
        {
            ControlArrayScaleMode result = null;
            // Only the first argument is used and extra ones are ignored. With no arguments the
            // count is 0. Non-integer or out-of-range text raises the int.Parse exception.
            if ((null != parameters) && (1 <= parameters.Length))
            {
                result = ControlArrayScaleMode.CreateFixedMode(int.Parse(parameters[0], provider));
            }
            else
            {
                result = ControlArrayScaleMode.CreateFixedMode(0);
            }
            return result;
        }

        /// <summary>
        /// Converts a System.String argument to <see cref="ControlArrayScaleModeType.Automatic"/>.
        /// </summary>
        /// <param name="provider">Culture specific information.</param>
        /// <param name="parameters">Additional parameters.<see cref="FactoryObjectConverter.ParseStringValue"/></param>
        /// <returns>A new automatic <see cref="ControlArrayScaleMode"/> object.</returns>
        private static ControlArrayScaleMode ConvertStringToAutomatic(IFormatProvider provider, string[] parameters)
        {
            // Arguments are ignored because automatic mode takes no parameters.
            return ControlArrayScaleMode.CreateAutomaticMode();
        }

        /// <summary>
        /// Converts a System.String argument to <see cref="ControlArrayScaleModeType"/>.
        /// </summary>
        /// <param name="value">The string value representing a <see cref="ControlArrayScaleModeType"/> value.</param>
        /// <returns>The ControlArrayScaleModeType.</returns>
        private static ControlArrayScaleModeType GetScaleModeType(string value)
        {
            try
            {
                // Case-sensitive match; numeric text also parses, for example "0" gives the member
                // with value 0.
                return (ControlArrayScaleModeType)Enum.Parse(typeof(ControlArrayScaleModeType), value);
            }
            catch (ArgumentException)
            {
                // Unknown names, empty text and null all end up as NotSupported, since
                // ArgumentNullException is an ArgumentException.
                throw ExceptionBuilderBase.NotSupported();
            }
        }
        #endregion //ConvertStringToObject Method

        #region ConvertObjectToString Method
        /// <summary>
        /// Converts a <see cref="ControlArrayScaleMode"/> object to a System.String.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that provides culture specific formatting.</param>
        /// <param name="value">The ControlArrayScaleMode object.</param>
        /// <remarks>This custom implementation creates a string initializer based on 
        /// the corresponding <see cref="ControlArrayScaleModeType.Fixed"/> or 
        /// <see cref="ControlArrayScaleModeType.Automatic"/> type.</remarks>
        protected override string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string result = null;
            StringBuilder format = new StringBuilder();
            ControlArrayScaleMode instance = value as ControlArrayScaleMode;
            // Callers must pass a ControlArrayScaleMode; the assert runs only in debug builds.
            Debug.Assert(instance != null);
            // For example, Fixed with FixedCount 3 gives "Fixed: 3", and Automatic gives just
            // "Automatic". The count uses the culture's number format so it parses back with the
            // same culture.
            format.Append(Enum.GetName(typeof(ControlArrayScaleModeType), instance.Type));
            switch (instance.Type)
            {
                case ControlArrayScaleModeType.Fixed:
                    format.AppendFormat(culture, ": {0}", instance.FixedCount.ToString(culture));
                    break;
                case ControlArrayScaleModeType.Automatic:
                    break;
            }
            result = format.ToString();
            return result;
        }
        #endregion //ConvertObjectToString

        #region ConvertObjectToInstanceDescriptor Method
        /// <summary>
        /// Converts a <see cref="ControlArrayScaleMode"/> object to a <see cref="InstanceDescriptor"/> object.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> that provides culture specific formatting.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>An instance descriptor as defined by the InstanceDescriptor class. The value parameter 
        /// can be cast to an InstanceDescriptor class.</returns>
        /// <remarks>This method converts a ControlArrayScaleMode object to an InstanceDescriptor object.
        /// The instance's Type is checked if it is Fixed or Automatic.  (Default - no conversion is needed).</remarks>
        protected override InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            InstanceDescriptor result = null;
            ControlArrayScaleMode instance = value as ControlArrayScaleMode;
            // Same precondition: value must be a ControlArrayScaleMode. A type without a case
            // below returns a null descriptor.
            switch (instance.Type)
            {
                case ControlArrayScaleModeType.Fixed:
                    // Names the CreateFixedMode factory with a single int argument set to the
                    // current count; the constant must match the method name.
                    result = CreateStaticMethodDescriptor(FactoryMethodFixed, typeof(int), instance.FixedCount);
                    break;
                case ControlArrayScaleModeType.Automatic:
                    // Names the parameterless CreateAutomaticMode factory, matching
                    // ConvertStringToAutomatic, which ignores any arguments.
                    result = CreateStaticMethodDescriptor(FactoryMethodAutomatic);
                    break;
            }
            return result;
        }
        #endregion //ConvertObjectToInstanceDescriptor Method
    }
}
