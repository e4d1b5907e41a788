using System;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// An arg segment of the system object used in rendering.
    /// </summary>
    public class SysApiArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// A formatter that is used to for the value.
        /// </summary>
        public FormatInfo Formatter { get; internal set; }

        /// <summary>
        /// The name of the segment.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the system API attribute.
        /// </summary>
        public AttributeTag SysAttr { get; internal set; }

        /// <summary>
        /// The SystemAPI expert, if it is filled out then the index argument in the attribute refers to the index in the list of experts instead
        /// of the actual index number of the program file.
        /// </summary>
        public string PropertySysExpert { get; internal set; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the value of the segment.
        /// </summary>
        /// <param name="appID">The app ID.</param>
        /// <param name="bag">The bag.</param>
        /// <returns>The value of the segment.</returns>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // GetRawValue throws ArgumentException if the bag lookup fails, so this method never
            // returns a partial value.
            object rawValue = GetRawValue(bag);

            // Format it if we have a formatter.
            if (Formatter != null)
            {
                return Formatter.FormatValue(rawValue, true);
            }

            // Without a formatter the raw value's own ToString is used, so a null raw value would
            // throw here.
            return rawValue.ToString();
        }

        /// <summary>
        /// Gets the system API attribute with the index applied to it. This gets called when all the args need to be resolved.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <returns>The sys API attribute with the index applied to it.</returns>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            // If we have been setting the PropertySysExpert find the matching expert in the list of experts.
            if (!string.IsNullOrEmpty(PropertySysExpert))
            {
                // i holds the driver count, read from the bag once, and j walks the slots
                // DriverProgName0 to DriverProgName0 + i - 1.
                for (int i = (int)bag[AttributeTag.NumberOfDrivers], j = 0; j < i; j++)
                {
                    var currentExpertName = (string)bag[AttributeTag.DriverProgName0 + j];
                    // Names are compared case-insensitively. The first matching slot wins, and
                    // that slot number is used in place of Index.
                    if (PropertySysExpert.Equals(currentExpertName, StringComparison.OrdinalIgnoreCase))
                    {
                        // We found the index of the expert. Offset it from the base SysApiAttr.
                        return SysAttr + j;
                    }
                }
            }

            // Else just offset the base SysApiAttr by the index.
            return SysAttr + Index;
        }

        /// <summary>
        /// Gets the raw value of the tag in the bag.
        /// </summary>
        /// <param name="bag">The bag to get the value from.</param>
        /// <returns>The raw value.</returns>
        private object GetRawValue(PropertyBag bag)
        {
            var sysAttrWithIndex = GetSysAttrWithIndex(bag);
            try
            {
                // Only SysApiException is translated. Any other failure reaches the caller
                // unchanged.
                return bag[sysAttrWithIndex].Value;
            }
            catch (SysApiException)
            {
                // Intercept and rethow arg exception to coerse the dev team to build better error messages.
                throw new ArgumentException("System API look up for param failed.", Name);
            }
        }
    }
}
