/*
 * Declares a waveform overload of the is-less-or-equal comparison node and links the XML source
 * model to the compiler graph. The parser calls Create for elements with this element name in the
 * LabVIEW.VI namespace. Create builds the node through the protected constructor, which passes the
 * element name and output label to WaveformBinaryComparisonOperation, and then applies the create
 * info. BuildDfirNode reads the inherited ComparisonMode when the graph is built, so the mode set
 * on the node at that time decides the flag handed to WaveformIsLessOrEqualNode.
 */
namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Xml.Linq; // for XName

    using NationalInstruments.CommonModel; // for Direction enum
    using NationalInstruments.Core; // for SMPoint
    using NationalInstruments.VI.Dfir; // for custom node DFIR types
    using NationalInstruments.SourceModel; // for Node
    using NationalInstruments.SourceModel.Persistence; // for XmlParserFactoryMethod
	using NationalInstruments.Compiler; // for IDfirBuilderNodeProvider
    using NationalInstruments.Dfir.Plugin; // for PluginNodeTerminalInfo

    #endregion
    // This will be discovered as an overload of the expand/collapse Numeric Comparison scalable node.
    [ExportOverloadInformation ("NI:IsLessOrEqual")]
    public class WaveformIsLessOrEqual : WaveformBinaryComparisonOperation, IDfirBuilderNodeProvider
    {
        #region Public Constants

        /// <summary>
        /// Used as the XML element name, the parser factory key and the base constructor argument,
        /// so changing it renames all three together.
        /// </summary>
        private const string ElementName = "WaveformOverloadIsLessOrEqual";
		/// <summary>
		/// Label of the result terminal, passed to the base constructor.
		/// </summary>
		private const string OutputTerminalIdentifier = "x <= y?";        

        #endregion

        #region Public Properties

        public override XName XmlElementName
        {
            get
            {
                // Uses the same name and namespace pair as the factory attribute on Create, so the
                // element name this node reports matches the one the parser registers.
                return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion

        #region Construction

		/// <summary>
		/// Protected so that instances come from Create, which also runs Initialize.
		/// </summary>
		protected WaveformIsLessOrEqual() : base(ElementName, OutputTerminalIdentifier)
		{
        }

        #endregion

        #region Class Methods

        [XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformIsLessOrEqual Create (IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformIsLessOrEqual();
            // Runs after construction, once the base has built the terminals from the element name
            // and output label.
            element.Initialize (elementCreateInfo);

           return element;
        }


        #region IDfirBuilderNodeProvider implementation

        public virtual NationalInstruments.Dfir.Node BuildDfirNode (
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The second argument is true only when ComparisonMode is CompareAggregates, and false
            // for any other mode. The terminal info and helper are not used.
            return WaveformIsLessOrEqualNode.Create
            (null,ComparisonMode == ComparisonMode.CompareAggregates);
        }

        #endregion

        #region Properties

        public override ComparisonNodeKind Kind
        {
            get
            {
                return ComparisonNodeKind.IsLessOrEqual;
            }
        }

        #endregion

        #endregion
    }
}
