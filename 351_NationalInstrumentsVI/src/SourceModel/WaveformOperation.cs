namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Collections.Generic; // for List<>
    using System.Linq; // for ToArray
    using System.Xml.Linq; // for XName

    using NationalInstruments.Core; // for SMRect
    using NationalInstruments.DynamicProperties; // for DynamicTypeDescriptor
    using NationalInstruments.CommonModel; // for Direction enum
    using NationalInstruments.DataTypes; // for SolvaNia.
    using NationalInstruments.VI.Dfir; // for custom node DFIR types
    using NationalInstruments.SourceModel; // for Node
    using NationalInstruments.SourceModel.Persistence; // for XmlParserFactoryMethod
    using NationalInstruments.Compiler; // for IDfirBuilderNodeProvider
    using NationalInstruments.Dfir.Plugin; // for PluginNodeTerminalInfo

    #endregion

    /// <summary>
    /// This is the common base for the waveform nodes here. Subclasses supply RootElementName for
    /// help lookup and must build their compiled node.
    /// </summary>
    public abstract class WaveformOperation : Node, IDfirBuilderNodeProvider
    {
        #region Public Properties

        /// <summary>
        /// This is the prefix for terminal help resource keys. It is not the XML element name that
        /// is saved to file.
        /// </summary>
        protected abstract string RootElementName
        {
            get;
        }

        #endregion
		
		#region Documentation

        /// <summary>
        /// The key is RootElementName, an underscore, and the terminal identifier. For example,
        /// Reciprocal with "1/x" gives "Reciprocal_1/x".
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return ResourceBasedDocumentation.Retrieve(Host, this, $"{RootElementName}_{terminal.TerminalIdentifier}");
        }

		#endregion

        #region IDfirBuilderNodeProvider implementation

        // If some/all overloads of this node do not need to use IDfirBuilderNodeProvider, remove this
        // implementation from those overloads Otherwise, any overloads that inherit from this node must
        // also be IDfirBuilderNodeProviders and override BuildDfirNode.

        public abstract NationalInstruments.Dfir.Node BuildDfirNode (
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper);

        #endregion

        #region DynamicType implementation

        /// <summary>
        /// This exposes the fixed terminal set so that it is saved with connection references.
        /// Subclasses such as WaveformMultiply register their own copy.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformOperation>(
            NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
