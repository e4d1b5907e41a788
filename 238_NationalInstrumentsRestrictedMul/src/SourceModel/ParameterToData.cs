using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using Dfir = NationalInstruments.Dfir;
using Core = NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    #region Parameter To Data Node

    /// <summary>
    /// Node with one explicit param input terminal and one non-explicit data output terminal which converts node parameters to graph data.
    /// </summary>
    public class ParameterToData : BaseNode, IDspNodeDfirGenerator, IAdornerOptions
    {
        private const string ElementName = "ParameterToData";
        private const string ParameterTerminalId = "parameter";
        private const string DataTerminalId = "data";

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ParameterToData()
        {
            // The input accepts Int32 parameters and the output produces Double data. Terminal ids
            // tie them to saved connections.
            ParameterTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, ParameterTerminalId);

            DataTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, DataTerminalId);
        }

        /// <summary>
        /// Gets the terminal that accepts node parameter inputs.
        /// </summary>
        protected NodeTerminal ParameterTerminal { get; }

        /// <summary>
        /// Gets the terminal that outputs node parameter data.
        /// </summary>
        public NodeTerminal DataTerminal { get; }

        /// <summary>
        /// The components contained by this node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Components yields the parameter terminal first, then the data terminal.
                yield return ParameterTerminal;

                yield return DataTerminal;
            }
        }

        /// <summary>
        /// Create method
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>Created element</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static new ParameterToData Create(IElementCreateInfo elementCreateInfo)
        {
            ParameterToData paramToData = new ParameterToData();
            // Init fills the node from the saved element after the constructor has created both
            // terminals.
            paramToData.Init(elementCreateInfo);
            return paramToData;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace); }
        }

        /// <summary>
        /// Gets the width of the icon view.
        /// </summary>
        protected override float IconViewWidth => 30;

        /// <summary>
        /// Gets the height of the icon view.
        /// </summary>
        protected override float IconViewHeight => 20;

        #endregion

        #region IDspNodeDfirGenerator Interface Implementation

        /// <summary>
        /// Creates the Dfir Node.
        /// </summary>
        /// <param name="owningDiagram">The Dfir Diagram that we will create the Dfir Node inside.  It is typically the top-level diagram representing the enclosing VI also called Diagram0.</param>
        /// <returns>Created Dfir node</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The node is created inside owningDiagram.
            var paramToData = ParameterToDataNode.Create(owningDiagram);

            DspDiagramDfirUtilities.InitializeActorAttributes(paramToData, this, 1, 1);

            // One token per firing on both terminals. The same count instance is shared by the
            // input and the output.
            var count = StaticTokenCount.Create(1); // Token count is fixed at 1
            DspDiagramDfirUtilities.SetTokenCount(paramToData.InTerm, count);
            DspDiagramDfirUtilities.SetTokenCount(paramToData.OutTerm, count);

            return paramToData;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Determines whether the specified node terminal is the parameter terminal.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <returns>True if and only if the terminal is the parameter terminal.</returns>
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // This compares references: an equal but distinct terminal returns false.
            return ReferenceEquals(terminal, ParameterTerminal);
        }
        #endregion
    }
    #endregion
}
