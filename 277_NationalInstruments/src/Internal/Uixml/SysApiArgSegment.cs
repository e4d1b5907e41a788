using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Defines a System API type launch segment
    /// </summary>
    public class SysApiArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// Gets the FormatInfo used with this ArgSegment
        /// </summary>
        public FormatInfo Formatter { get; internal set; }

        /// <summary>
        /// Gets the sysattr used with this ArgSegment
        /// </summary>
        public AttributeTag SysAttr { get; internal set; }

        /// <summary>
        /// Gets the propertysysexpert used with this ArgSegment
        /// </summary>
        public string PropertySysExpert { get; internal set; }

        /// <summary>
        /// Gets how far to offset from SysAttr based on the results of PropertySysExpert
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the value of this launch segment
        /// </summary>
        public override string GetValue(string appID, PropertyBag bag)
        {
            // Lookup failures come back as ArgumentException naming this segment, not as
            // SysApiException.
            object sysApiValue = GetRawValue(bag);

            if (Formatter != null)
            {
                // With no formatter the raw value's ToString is used, which depends on the current
                // culture for numbers.
                return Formatter.FormatValue(sysApiValue, true);
            }
            else
            {
                return sysApiValue.ToString();
            }
        }

        /// <summary>
        /// Gets the sysattr for the property accounting for any custom indexing
        /// </summary>
        public AttributeTag GetSysAttrWithIndex(PropertyBag bag)
        {
            if (!string.IsNullOrEmpty(PropertySysExpert))
            {
                int originalNum = (int)bag[AttributeTag.NumberOfDrivers];
                // The first driver slot whose ProgName matches ignoring case sets the offset from
                // SysAttr; with no match, Index is used instead.
                for (int i = 0; i < originalNum; ++i)
                {
                    if (PropertySysExpert.Equals((string)bag[AttributeTag.DriverProgName0 + i],
                        StringComparison.OrdinalIgnoreCase))
                    {
                        return SysAttr + i;
                    }
                }
            }

            return SysAttr + Index;
        }

        private object GetRawValue(PropertyBag bag)
        {
            AttributeTag finalAttr = GetSysAttrWithIndex(bag);

            try
            {
                return bag[finalAttr].Value;
            }
            catch (SysApiException)
            {
                // Only SysApiException is translated; any other exception from the bag passes
                // through unchanged.
                throw new System.ArgumentException("System API look up for param failed.", Name);
            }
        }
    }
}
