/*
 * Defines the fixed integer codes for scan advanced output and trigger terminals, plus string and
 * character constants used for channel names, driver identification and channel-map text. The
 * other mapping classes in this namespace build their private enums by casting members of
 * ScanAdvanceOutputEnum, so renumbering a member here also changes the codes those mappings return
 * and accept.
 */
namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// The values are not contiguous. TTL lines run from 111 to 118, rear module connectors from
    /// 1021 to 1032 and front module connectors from 1041 to 1052, so module n sits at 1020 + n on
    /// the rear and 1040 + n on the front. For example, FrontConnectorModule7 is 1040 + 7 = 1047.
    /// </summary>
    internal enum ScanAdvanceOutputEnum
    {
        None = 0,
        External = 2,
        Ttl0 = 111,
        Ttl1 = 112,
        Ttl2 = 113,
        Ttl3 = 114,
        Ttl4 = 115,
        Ttl5 = 116,
        Ttl6 = 117,
        Ttl7 = 118,
        FrontConnector = 1001,
        RearConnector = 1000,
        RearConnectorModule1 = 1021,
        RearConnectorModule2 = 1022,
        RearConnectorModule3 = 1023,
        RearConnectorModule4 = 1024,
        RearConnectorModule5 = 1025,
        RearConnectorModule6 = 1026,
        RearConnectorModule7 = 1027,
        RearConnectorModule8 = 1028,
        RearConnectorModule9 = 1029,
        RearConnectorModule10 = 1030,
        RearConnectorModule11 = 1031,
        RearConnectorModule12 = 1032,
        FrontConnectorModule1 = 1041,
        FrontConnectorModule2 = 1042,
        FrontConnectorModule3 = 1043,
        FrontConnectorModule4 = 1044,
        FrontConnectorModule5 = 1045,
        FrontConnectorModule6 = 1046,
        FrontConnectorModule7 = 1047,
        FrontConnectorModule8 = 1048,
        FrontConnectorModule9 = 1049,
        FrontConnectorModule10 = 1050,
        FrontConnectorModule11 = 1051,
        FrontConnectorModule12 = 1052,
        PxiStar = 125
    }

    internal static class SwitchConstants
    {
        // Channel name
        internal const string DefaultChannelName = "";

        // Driver
        internal const string SpecificDriverPrefix = "galdaLor";
        internal const int SpecificationMinorVersion = 0;
        internal const int SpecificationMajorVersion = 4;
        // For offline support
        internal const string ComponentIdentifier = "GaldaLor";

        // Channel map connector
        internal const string Connector = "->";
        /// <summary>
        /// Comma and Connector are separators used in channel-map text, and Arrow is the last
        /// character of Connector, given as a char.
        /// </summary>
        internal const string Comma = ",";
        internal const char Arrow = '>';
    }
}
