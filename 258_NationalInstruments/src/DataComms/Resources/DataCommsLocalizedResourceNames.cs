using System.ComponentModel;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.DataComms.Resources
{
    /// <summary>
    /// Provides Localizable Strings
    /// </summary>
    public static class DataCommsLocalizedResourceNames
    {
        /// <summary>
        /// DataComms Tag Endpoint LongName.
        /// </summary>
        public static string TagEndpointLongName => LocalizedStrings.DataComms_TagEndpoint_LongName;

        /// <summary>
        /// DataComms Tag Configuration LongName.
        /// </summary>
        public static string TagConfigurationLongName => LocalizedStrings.DataComms_TagConfiguration_LongName;
    }
}
