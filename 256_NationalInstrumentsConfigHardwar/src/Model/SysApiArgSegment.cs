using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;
using System;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// the ArgSegmentDefinition that are read from system API
    /// </summary>
    public class SysApiArgSegment : Config.Hardware.Model.UiXml.ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the value format info, for example, to append decimal points or change it to a rate.
        /// </summary>
        public FormatInfo Formatter { get; internal set; }

        /// <summary>
        /// Gets the name of the parameter (used for error info display)
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the system API tag
        /// </summary>
        public AttributeTag SysAttr { get; internal set; }

        /// <summary>
        /// Gets the system API propertySysExpert to get the driver program for this item.
        /// Please refer to PropertyDefinition.PropertySysExpert for description.
        /// </summary>
        public string PropertySysExpert { get; internal set; }

        /// <summary>
        /// Gets the system API Index. Please refer to PropertyDefinition.Index for description.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the value from system API, and format using formatter if there is one.
        /// </summary>
        /// <param name="appID">Not used here.</param>
        /// <param name="bag">Input bag.</param>
        /// <returns>the value in the string</returns>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // A failed attribute read surfaces as an ArgumentException named after Name.
            var val = GetRawValue(bag);
            if (Formatter != null)
            {
                // The formatter is always called with read-only set to true.
                return Formatter.FormatValue(val, true);
            }

            return val.ToString();
        }

        /// <summary>
        /// Gets the system attribute to access with this name calculated from the index and possibly the PropertySysExpert.
        /// </summary>
        /// <param name="bag">Container with properties.</param>
        /// <returns>The system attribute based on PropertySysExpert and SysAttr and Indexx.</returns>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            if (!string.IsNullOrEmpty(PropertySysExpert))
            {
                // Same lookup rule as PropertyDefinition.GetSysAttrWithIndex. Keep the two in step
                // so both resolve the same attribute.
                int numDrivers = (int)bag[AttributeTag.NumberOfDrivers];
                for (int i = 0; i < numDrivers; i++)
                {
                    if (PropertySysExpert.Equals((string)bag[AttributeTag.DriverProgName0 + i], StringComparison.OrdinalIgnoreCase))
                    {
                        return SysAttr + i;
                    }
                }
            }

            return SysAttr + Index;
        }

        /// <summary>
        /// Get the raw value of the arg segment from system API.
        /// </summary>
        /// <param name="bag">the system API</param>
        /// <returns>the value read from system API</returns>
        private object GetRawValue(PropertyBag bag)
        {
            // Resolved outside the try, so failures while reading the driver list are not
            // converted to ArgumentException.
            var sysAttr = GetSysAttrWithIndex(bag);
            try
            {
                // Only SysApiException is converted. The ArgumentException carries Name as its
                // parameter name for error display.
                return bag[sysAttr].Value;
            }
            catch (SysApiException)
            {
                // fall on error
                throw new ArgumentException("System API look up for param failed.", Name);
            }
        }
    }
}
