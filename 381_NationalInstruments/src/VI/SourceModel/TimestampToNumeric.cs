namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.CodeGeneration;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.VI.CommonModel;
    using NationalInstruments.VI.Dfir;

    #endregion

    /// <summary>
    /// This node represents the TimeStampToQuadInteger overload.
    /// </summary>
    [ExportOverloadInformation("NI:ToQuadInteger")]
    public sealed class TimeStampToQuadInteger : TimestampToNumericBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Parses a TimeStampToQuadInteger node from an element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A TimeStampToQuadInteger node.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
        public static TimeStampToQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the base constructor has set up the terminals for the Int64 output.
            TimeStampToQuadInteger node = new TimeStampToQuadInteger();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// The base constructor receives the element name, the output type and the output terminal
        /// label; the name must equal ElementName so that saving and parsing agree.
        /// </summary>
        private TimeStampToQuadInteger()
            : base("TimeStampToQuadInteger", PFTypes.Int64, "64bit integer")
        {
        }
        #region IDfirBuilderNodeProvider Members
        /// <summary>
        /// Creates a DfirNode for this source model element.
        /// </summary>
        /// <param name="terminalInfo">Description of the input and output terminals</param>
        /// <param name="helper">IPluginDfirBuilderHelper</param>
        /// <returns>A DFIR node representing the source model element.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive fixes the conversion, so the terminal info and helper are not used.
            return TimestampToQuadIntegerPrimitive.Create(null);
        }
        #endregion
       
        /// <summary>
        /// XML element name for this node.
        /// </summary>
        public const string ElementName = "TimeStampToQuadInteger";
    }

    /// <summary>
    /// This node represents the TimeStampToUnsignedLongInteger overload.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedLongInteger")]
    public sealed class TimeStampToUnsignedLongInteger : TimestampToNumericBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Parses a TimeStampToUnsignedLongInteger node from an element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A TimeStampToUnsignedLongInteger node.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
        public static TimeStampToUnsignedLongInteger Create(IElementCreateInfo elementCreateInfo)
        {
            TimeStampToUnsignedLongInteger node = new TimeStampToUnsignedLongInteger();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// The name says long integer, but the output type here is UInt32, a 32-bit value, which
        /// matches the terminal label.
        /// </summary>
        private TimeStampToUnsignedLongInteger()
            : base("TimeStampToUnsignedLongInteger", PFTypes.UInt32, "unsigned 32bit integer")
        {
        }
        #region IDfirBuilderNodeProvider Members
        /// <summary>
        /// Creates a DfirNode for this source model element.
        /// </summary>
        /// <param name="terminalInfo">Description of the input and output terminals</param>
        /// <param name="helper">IPluginDfirBuilderHelper</param>
        /// <returns>A DFIR node representing the source model element.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each conversion node maps to its own primitive; only the output type and the
            // primitive differ between these classes.
            return TimestampToUnsignedLongIntegerPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// XML element name for this node.
        /// </summary>
        public const string ElementName = "TimeStampToUnsignedLongInteger";
    }
    /// <summary>
    /// This node represents the TimeStampToUnsignedQuadInteger overload.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedQuadInteger")]
    public sealed class TimeStampToUnsignedQuadInteger : TimestampToNumericBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Parses a TimeStampToUnsignedQuadInteger node from an element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A TimeStampToUnsignedQuadInteger node.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
        public static TimeStampToUnsignedQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            TimeStampToUnsignedQuadInteger node = new TimeStampToUnsignedQuadInteger();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// UInt64 output: the same pattern as the signed 64-bit node, with an unsigned result.
        /// </summary>
        private TimeStampToUnsignedQuadInteger()
            : base("TimeStampToUnsignedQuadInteger", PFTypes.UInt64, "unsigned 64bit integer")
        {
        }
        #region IDfirBuilderNodeProvider Members
        /// <summary>
        /// Creates a DfirNode for this source model element.
        /// </summary>
        /// <param name="terminalInfo">Description of the input and output terminals</param>
        /// <param name="helper">IPluginDfirBuilderHelper</param>
        /// <returns>A DFIR node representing the source model element.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, as in the other conversions.
            return TimestampToUnsignedQuadIntegerPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// XML element name for this node.
        /// </summary>
        public const string ElementName = "TimeStampToUnsignedQuadInteger";
    }
}
