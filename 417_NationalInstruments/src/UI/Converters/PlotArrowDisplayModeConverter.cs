/*
 * Converts PlotArrowDisplayMode values to and from text, and into InstanceDescriptors, using a
 * PlotArrowDisplayModeDescriptor taken from the value as an IServiceProvider. Fixed mode carries
 * one integer, the arrow count, written as "Fixed: 5"; Automatic and None are written as their
 * bare names. Incoming text is split by the inherited ParseStringValue, the name is matched
 * case-insensitively to PlotArrowDisplayModeType, and the matching PlotArrowDisplayMode factory is
 * called.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Text;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    internal class PlotArrowDisplayModeConverter : FactoryObjectConverter
    {
        /// <summary>
        /// Factory names on PlotArrowDisplayMode for the InstanceDescriptors; the same factories
        /// are called directly when text is read.
        /// </summary>
        private const string FactoryMethodFixed = "CreateFixedMode";
        private const string FactoryMethodAutomatic = "CreateAutomaticMode";
        private const string FactoryMethodNone = "CreateNoneMode";

        protected override Type ObjectType
        {
            get { return typeof(PlotArrowDisplayMode); }
        }
        /// <summary>
        /// Parameters are ignored for Automatic and None, while Fixed needs one. An unknown name
        /// throws from GetPlotArrowDisplayModeType, and a parsed value outside the three cases
        /// leaves null.
        /// </summary>
        protected override object ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object convertedObject = null;
            string typeText;
            string[] parameters;
            ParseStringValue(value, culture, out typeText, out parameters);
            switch (GetPlotArrowDisplayModeType(typeText))
            {
                case PlotArrowDisplayModeType.Fixed:
                    convertedObject = ConvertStringToFixedMode(culture, parameters);
                    break;
                case PlotArrowDisplayModeType.Automatic:
                    convertedObject = ConvertStringToAutomaticMode();
                    break;
                case PlotArrowDisplayModeType.None:
                    convertedObject = ConvertStringToNoneMode();
                    break;
            }
            return convertedObject;
        }
        /// <summary>
        /// Only Fixed appends a value, so ArrowCount 5 gives "Fixed: 5" and the other modes give
        /// just their enum name; a value without a descriptor gives null.
        /// </summary>
        protected override string ConvertObjectToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string convertedText = null;
            PlotArrowDisplayModeDescriptor descriptor = GetDescriptor(value);
            if (descriptor != null)
            {
                StringBuilder text = new StringBuilder();
                text.Append(Enum.GetName(typeof(PlotArrowDisplayModeType), descriptor.Type));
                switch (descriptor.Type)
                {
                    case PlotArrowDisplayModeType.Fixed:
                        text.AppendFormat(culture, ": {0}", descriptor.ArrowCount);
                        break;
                    case PlotArrowDisplayModeType.None:
                        break;
                    case PlotArrowDisplayModeType.Automatic:
                        break;
                }
                convertedText = text.ToString();
            }
            return convertedText;
        }
        /// <summary>
        /// Fixed maps to CreateFixedMode(int) with the arrow count, and the other two modes map to
        /// their parameterless factories; a value without a descriptor gives null.
        /// </summary>
        protected override InstanceDescriptor ConvertObjectToInstanceDescriptor(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            InstanceDescriptor instanceDescriptor = null;
            PlotArrowDisplayModeDescriptor descriptor = GetDescriptor(value);
            if (descriptor != null)
            {
                switch (descriptor.Type)
                {
                    case PlotArrowDisplayModeType.Fixed:
                        instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodFixed, typeof(int), descriptor.ArrowCount);
                        break;
                    case PlotArrowDisplayModeType.Automatic:
                        instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodAutomatic);
                        break;
                    case PlotArrowDisplayModeType.None:
                        instanceDescriptor = CreateStaticMethodDescriptor(FactoryMethodNone);
                        break;
                }
            }
            return instanceDescriptor;
        }

        /// <summary>
        /// Without a parameter the result is null, not a default mode. The first parameter is
        /// parsed as an int through the culture and extra ones are ignored, so a parameter of "3"
        /// gives CreateFixedMode(3), while non-numeric text throws.
        /// </summary>
        private static PlotArrowDisplayMode ConvertStringToFixedMode(IFormatProvider provider, string[] parameters)
        {
            PlotArrowDisplayMode displayMode = null;
            if (parameters != null && parameters.Length >= 1)
            {
                displayMode = PlotArrowDisplayMode.CreateFixedMode(int.Parse(parameters[0], provider));
            }
            return displayMode;
        }
        private static PlotArrowDisplayMode ConvertStringToAutomaticMode()
        {
            return PlotArrowDisplayMode.CreateAutomaticMode();

        }
        private static PlotArrowDisplayMode ConvertStringToNoneMode()
        {
            return PlotArrowDisplayMode.CreateNoneMode();

        }
        /// <summary>
        /// Values that are not IServiceProvider, or that return no PlotArrowDisplayModeDescriptor,
        /// yield null, which makes both outgoing conversions return null.
        /// </summary>
        private static PlotArrowDisplayModeDescriptor GetDescriptor(object value)
        {
            PlotArrowDisplayModeDescriptor descriptor = null;
            IServiceProvider provider = value as IServiceProvider;
            if (provider != null)
            {
                descriptor = provider.GetService(typeof(PlotArrowDisplayModeDescriptor)) as PlotArrowDisplayModeDescriptor;
            }
            return descriptor;
        }
        /// <summary>
        /// Matching ignores case, so "fixed" selects Fixed. An unknown, empty or null name is
        /// rethrown as the exception built by ExceptionBuilderBase.NotSupported.
        /// </summary>
        private static PlotArrowDisplayModeType GetPlotArrowDisplayModeType(string value)
        {
            try
            {
                return (PlotArrowDisplayModeType)Enum.Parse(typeof(PlotArrowDisplayModeType), value, true);
            }
            catch (ArgumentException)
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }
    }
}
