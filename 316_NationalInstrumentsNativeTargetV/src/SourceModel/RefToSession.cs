/*
 * Defines a diagram node with two inputs and two outputs, drawn as a 40 by 40 icon. The inputs are
 * a reference, typed Void by default or by a caller-given ValriTor, and an error; the outputs are
 * a UInt64 reference and an error. Instances come from either Create overload, and both set icon
 * geometry before Init runs. EnsureView lays the terminals out again when the view template or
 * bounds change. BuildDfirNode passes the terminal info to a Dfir RefToSessionNode for
 * compilation.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using Dfir = NationalInstruments.NativeTarget.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;


namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    public class RefToSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        public const float TerminalWidth = 10.0f;
        public const float TerminalHeight = 10.0f;
        public const float NodeWidth = 40.0f;
        public const float NodeHeight = 40.0f;

        // Element names
        public const string ElementName = "RefToSessionNode";

        // Terminals

        /// <summary>
        /// Property symbol exposing the fixed terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<RefToSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Not readonly, unlike the other terminals, because the typed Create overload swaps this
        /// terminal out after construction.
        /// </summary>
        private NodeTerminal _sessionInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Void, "VI Reference In");
        private readonly NodeTerminal _errorInTerminal =
            new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "Error In");
        private readonly NodeTerminal _sessionOutTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.UInt64, "VI Reference Out");
        private readonly NodeTerminal _errorOutTerminal =
            new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "Error Out");

        /// <summary>
        /// The XML parser calls this for RefToSessionNode elements in the LabVIEW.VI namespace, so
        /// the input terminal keeps its default Void type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static RefToSession Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new RefToSession();
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        public static RefToSession Create(IElementCreateInfo elementCreateInfo, ValriTor refType)
        {
            var retVal = new RefToSession();
            // Replaces the default Void-typed input with one of the given type before Init, and
            // reapplies the icon geometry so the new terminal gets its hotspot.
            retVal._sessionInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, refType, "VI Reference In");
            retVal.SetIconViewGeometry();
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <summary>
        /// Private, so instances come only from the Create methods. Setting the geometry here gives
        /// Bounds and every hotspot a value before Init.
        /// </summary>
        private RefToSession()
        {
            this.SetIconViewGeometry();
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        public NodeTerminal SessionInTerminal
        {
            get { return this._sessionInTerminal; }
        }

        public NodeTerminal ErrorInTerminal
        {
            get { return _errorInTerminal; }
        }

        public NodeTerminal SessionOutTerminal
        {
            get { return this._sessionOutTerminal; }
        }

        public NodeTerminal ErrorOutTerminal
        {
            get { return _errorOutTerminal; }
        }

        /// <summary>
        /// Yields all four terminals in a fixed order: session in, error in, session out, error
        /// out.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get
            {
                yield return this._sessionInTerminal;
                yield return _errorInTerminal;
                yield return this._sessionOutTerminal;
                yield return _errorOutTerminal;
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence, so a bounds hint is handled only when no template
            // hint is present, and then only the outputs are rearranged.
            if (hints.HasTemplateHint())
            {
                // The Icon template restores the fixed 40 by 40 layout, and any other template
                // falls back to list arrangement.
                switch (this.Template)
                {
                    case ViewElementTemplate.Icon:
                        this.SetIconViewGeometry();
                        break;
                    default:
                        this.ArrangeListView();
                        break;
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets only the size, so any earlier resize is
            // discarded.
            this.Bounds = new SMRect(this.Left, this.Top, RefToSession.NodeWidth, RefToSession.NodeHeight);
            // Inputs sit at positions 0 and 3 on the left edge. Outputs use the same positions on
            // the right edge at x = NodeWidth (40), so each reference pair and each error pair
            // line up across the node.
            this._sessionInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            this._errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            this._sessionOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, RefToSession.NodeWidth, 0);
            this._errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, RefToSession.NodeWidth, 3);
        }

        /// <summary>
        /// Returns the Dfir node that represents this node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for constructing the Dfir node.</param>
        /// <param name="helper">Dfir builder.</param>
        /// <returns>The Dfir node representing this node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the Dfir node from terminalInfo alone, with null as the first argument. The
            // helper parameter is not used.
            return new Dfir.RefToSessionNode(null, terminalInfo);
        }
    }
}
