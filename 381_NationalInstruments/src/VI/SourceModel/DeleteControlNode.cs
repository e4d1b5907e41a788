/*
 * Builds a fixed 40 by 40 node with control reference and error in inputs plus an error out
 * output, created from persisted XML by Create. Init makes the three terminals and registers each
 * one as a component, and Components yields them in that same order. At compile time the node
 * hands itself to the owning VI's front panel, which builds the matching DFIR node.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// DeleteControlNode source model for the front panel.
    /// </summary>
    public class DeleteControlNode : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "DeleteControl";

        /// <summary>
        /// These three fields are set only in Init, so Components yields them only after Create has
        /// run Init.
        /// </summary>
        private NodeTerminal _controlReferenceTerminal;
        private NodeTerminal _errorInTerminal;
        private NodeTerminal _errorOutTerminal;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlConstants.VINamespace);

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // The yield order of control reference, error in and then error out is the order
                // in which the terminals are enumerated as components.
                yield return _controlReferenceTerminal;
                yield return _errorInTerminal;
                yield return _errorOutTerminal;
            }
        }

        /// <summary>
        /// Creates an instance of DeleteControlNode.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A new DeleteControlNode.</returns>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public static DeleteControlNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newDeleteControl = new DeleteControlNode();
            newDeleteControl.Init(elementCreateInfo);
            return newDeleteControl;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Width must be set before the error out terminal is made, because its hotspot is
            // placed from Width on the right edge.
            Width = 40f;
            Height = 40f;

            _controlReferenceTerminal = new NodeTerminal(
                Direction.Input,
                ControlReferenceProxyTypeInformation.DefaultProxyValriTor,
                "control reference",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default, 0));
            // Each terminal is passed to OnComponentInserted right after it is made, so the node
            // treats it as an inserted component.
            OnComponentInserted(_controlReferenceTerminal);

            _errorInTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default, 3));
            OnComponentInserted(_errorInTerminal);

            // The error out terminal uses the same hotspot index, 3, as error in, but on the
            // output side.
            _errorOutTerminal = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, Width, 3));
            OnComponentInserted(_errorOutTerminal);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The cast throws InvalidCastException if Definition is not a VirtualInstrument.
            return ((VirtualInstrument)Definition).FrontPanel.BuildDeleteControlDfirNode(this, terminalInfo);
        }
    }
}
