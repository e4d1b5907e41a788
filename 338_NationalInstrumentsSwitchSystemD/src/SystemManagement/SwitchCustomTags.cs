using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Custom tags extending the base set on <see cref="CustomTags"/>
    /// </summary>
    internal static class SwitchCustomTags
    {
        /// <summary>
        /// Type: STRING
        /// Tag represents the closed paths in a switch block.
        /// </summary>
        public static readonly AttributeTag ConfiguredTopologyTag = new AttributeTag(0x10004000, PropertyType.UnicodeString);

        /// <summary>
        /// Type: INT32
        /// Tag represents the number of channels that are in the ConfigurationChannelS attribute.
        /// </summary>
        public static readonly AttributeTag ConfigurationChannelCountTag = new AttributeTag(0x10005000, PropertyType.Int);

        /// <summary>
        /// Type: STRING
        /// The name of the first channel that composes the signal that is an end to a closed path testing a switch block.
        /// The name of the signal is the name of the channel with a superscript suffix denoting the specific expansion bus from which the signal originates.
        /// The second signal in the closed path is given by <see cref="SourceChannel0Tag"/> at the same index. 
        /// Example: Given the closed path "COM0&lt;*&gt;, CH0&lt;*&gt;", then 'Config Chan 0' = "COM0&lt;*&gt;" and 'Source Chan 0' = "CH0&lt;*&gt;". To enable this closed path, only 'COM0&lt;0&gt;' needs to be enabled on bus 0, so the direct/measurement signals are "com0&lt;0&gt;" and "ch0&lt;*&gt;" respectively. 
        /// </summary>
        public static readonly AttributeTag ConfigurationChannel0Tag = new AttributeTag(0x10006000, PropertyType.UnicodeString);

        /// <summary>
        /// Type: INT32
        /// Tag represents the number of channels that are in the SourceChannelS attribute.
        /// </summary>
        public static readonly AttributeTag SourceChannelCountTag = new AttributeTag(0x10007000, PropertyType.Int);

        /// <summary>
        /// Type: STRING
        /// The name of the second channel that composes the signal that is an end to a closed path testing a switch block.
        /// The name of the signal is the name of the channel with a superscript suffix denoting the specific expansion bus from which the signal originates.
        /// The first signal in the closed path is given by <see cref="ConfigurationChannel0Tag"/> at the same index. 
        /// Example: Given the closed path "COM0&lt;*&gt;, CH0&lt;*&gt;", then 'Config Chan 0' = "COM0&lt;*&gt;" and 'Source Chan 0' = "CH0&lt;*&gt;". To enable this closed path, only 'COM0&lt;0&gt;' needs to be enabled on bus 0, so the direct/measurement signals are "com0&lt;0&gt;" and "ch0&lt;*&gt;" respectively. 
        /// </summary>
        public static readonly AttributeTag SourceChannel0Tag = new AttributeTag(0x10008000, PropertyType.UnicodeString);

        /// <summary>
        /// Type: BOOL
        /// Indicates whether the Switch Block supports connectivity testing via the paths between the channels specified in the attributes returned from <see cref="ConfigurationChannel0Tag"/> and <see cref="SourceChannel0Tag"/>.
        /// </summary>
        public static readonly AttributeTag SupportsConnectivityTest = new AttributeTag(0x1000B000, PropertyType.Bool);

        /// <summary>
        /// Type: BOOL
        /// Indicates whether the Switch Block supports resistance testing via the paths between the channels specified in the attributes returned from <see cref="ConfigurationChannel0Tag"/> and <see cref="SourceChannel0Tag"/>.
        /// </summary>
        public static readonly AttributeTag SupportsResistanceTest = new AttributeTag(0x1000C000, PropertyType.Bool);

        /// <summary>
        /// Type: BOOL
        /// Indicates whether this Switch Block card has another Switch Block card connected to the left that allows this card to connect to Power Pin 0.
        /// </summary>
        public static readonly AttributeTag HasExpansionBridgeOnLeftTag = new AttributeTag(0x1000D000, PropertyType.Bool);

        /// <summary>
        /// Type: BOOL
        /// Indicates whether this Switch Block card has another Switch Block card connected to the right that allows this card to connect to Power Pin 0.
        /// </summary>
        public static readonly AttributeTag HasExpansionBridgeOnRightTag = new AttributeTag(0x1000E000, PropertyType.Bool);

        /// <summary>
        /// Type: INT32
        /// Tag represents the number of loads that are in the LoadChannelS attribute.
        /// </summary>
        public static readonly AttributeTag LoadChannelCountTag = new AttributeTag(0x1000F000, PropertyType.Int);

        /// <summary>
        /// Type: STRING
        /// The name of an internal load in a switch block.
        /// The name of the signal is the name of the load with a superscript suffix denoting the specific expansion bus from which the signal originates.
        /// Example: 'LOAD0&lt;0&gt;'. </summary>
        public static readonly AttributeTag LoadChannel0Tag = new AttributeTag(0x10010000, PropertyType.UnicodeString);
    }
}
