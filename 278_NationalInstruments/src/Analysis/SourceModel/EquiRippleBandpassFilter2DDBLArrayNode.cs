/*
 * Defines a diagram node that wraps the filtering function named in Target, taking and returning a
 * 2D array of doubles. Create is the XML factory: the constructor sets the call target, then Init
 * adds eleven terminals at fixed positions and lays them out. When a saved diagram is read,
 * AddParsedComponent lets each parsed terminal replace the default terminal with the same
 * identifier. At compile time, BuildDfirNode passes this node and the terminal info to a separate
 * compilation node. GetTerminalAliases maps the short terminal identifiers to readable names.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using Math = System.Math;
using Restricted = NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
#endregion

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The other two node classes in this document use the same overload name and the same metadata
    /// identifier. They differ only in signal type and terminal set.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandpassFilter2DDBLArrayNode: Restricted::BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region GetTerminalAliases() implementation
        /// <summary>
        /// Stays null until the first read of GetTerminalAliases. After that, every read returns
        /// this same dictionary, so a change made by one caller is seen by all later callers.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Each key matches an identifier that Init passes to NodeTerminal. The prefix follows
        /// where Init places the terminal: L on the left edge (x 0), R on the right (x 50), T on
        /// the top (y 0) and B on the bottom (y 50).
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases {
            get {
                if (_terminalAliases == null) {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "lower passband frequency";
                    _terminalAliases["L2"] = "lower stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "higher passband frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "higher stopband frequency";
                }

                return _terminalAliases;
            }
        }
        #endregion

        #region XmlParserFactoryMethod

        /// <summary>XML element name for EquiRippleBandpassFilter2DDBLArrayNode.</summary>
        internal const string ElementName = "EquiRippleBandpassFilter2DDBLArray";

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName {
            // Uses the same name and namespace as the XmlParserFactoryMethod attribute on Create,
            // so an element saved under this name is read back through Create. Change both
            // together.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>Creates the EquiRippleBandpassFilter2DDBLArrayNode from the XmlParserFactoryMethod.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandpassFilter2DDBLArrayNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var element = new EquiRippleBandpassFilter2DDBLArrayNode();
            // Init has to follow construction; a node built only by the constructor has no
            // terminals.
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion


        #region LabVIEW Wrapping

        /// <summary>FunctionIdentifier for the function.</summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Equi-Ripple Bandpass Filter NChan (DBL).gvi".NotLocalized();

        /// <summary>Constructs new instance of EquiRippleBandpassFilter2DDBLArrayNode.</summary>
        public EquiRippleBandpassFilter2DDBLArrayNode():
            base()
        {
            // Every instance gets this Target in the constructor, whether it is built by Create or
            // directly.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Equi-Ripple Bandpass Filter NChan (DBL).gvi".NotLocalized());
        }

        /// <inheritdoc />
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
            {
                // Only the signal input is Required; all other terminals are Optional. Left-edge
                // inputs step down by 10 units, from y 5 (L0) to y 45 (L4). L0 and R0 share y 5,
                // and the error pair L4 and R4 shares y 45, on opposite edges.
                var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                // The bottom-edge inputs B0, B1 and B2 sit at x 15, 25 and 35.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

            }
            // Layout comes last, once all eleven terminals are in place.
            LayoutMethodCall();
        }

        /// <summary>
        /// This method filters out the parse representations of dynamic terminals. This is done so that
        /// XML node terminals called n0 do not show up next to GAIL terminals called n0.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // A component that is not a node terminal skips the lookup and goes straight to the
            // base.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already added a default terminal for each identifier, so without this
                // removal a parsed L0 would sit beside the default L0. Only the first match is
                // removed. A parsed terminal with an identifier Init never created is simply
                // added.
                Terminal match = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (match != null)
                {
                    RemoveComponent(match);
                }
            }

            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Uses the function name and input and output types to find the matching
        /// instance of a data processing function and creates the node.
        /// </summary>
        public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Create a new EquiRippleBandpassFilter2DDBLArrayNode
            return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        #endregion
    }
}
