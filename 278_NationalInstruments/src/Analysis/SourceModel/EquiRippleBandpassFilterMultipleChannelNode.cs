/*
 * Defines a diagram node that wraps the filtering function named in Target, taking and returning a
 * one-dimensional array of analog waveforms. Create builds an instance: the constructor sets the
 * call target, then Init adds ten terminals and lays them out. AddParsedComponent swaps each
 * default terminal for the parsed terminal with the same identifier when a saved diagram is
 * loaded. BuildDfirNode hands this node and the terminal info to a compilation node.
 * GetTerminalAliases gives readable names for the terminal identifiers.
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
    /// Registered under the same overload name and metadata identifier as the other two bandpass
    /// node classes here. This class takes waveform arrays.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandpassFilterMultipleChannelNode: Restricted::BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region GetTerminalAliases() implementation
        /// <summary>
        /// Built lazily by GetTerminalAliases and then shared. All callers get the same dictionary
        /// object.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// There is no B0 entry, matching Init, which creates no B0 terminal. The bottom edge
        /// starts at B1, so B1 and B2 keep the same identifiers and positions as in the 2D array
        /// node.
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

        /// <summary>XML element name for EquiRippleBandpassFilterMultipleChannelNode.</summary>
        internal const string ElementName = "EquiRippleBandpassFilterMultipleChannel";

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName {
            // Must stay in step with the name and namespace on Create's XmlParserFactoryMethod
            // attribute, or saved elements of this node would not be routed to Create.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>Creates the EquiRippleBandpassFilterMultipleChannelNode from the XmlParserFactoryMethod.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandpassFilterMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var element = new EquiRippleBandpassFilterMultipleChannelNode();
            // Terminals exist only after Init. The factory therefore always calls it right after
            // construction.
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion


        #region LabVIEW Wrapping

        /// <summary>FunctionIdentifier for the function.</summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Equi-Ripple Bandpass Filter NChan (Waveform).gvi".NotLocalized();

        /// <summary>Constructs new instance of EquiRippleBandpassFilterMultipleChannelNode.</summary>
        public EquiRippleBandpassFilterMultipleChannelNode():
            base()
        {
            // Set in the constructor, so Target is in place before Init adds terminals.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Equi-Ripple Bandpass Filter NChan (Waveform).gvi".NotLocalized());
        }

        /// <inheritdoc />
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Base initialization first, then the ten terminals.
            base.Init(elementCreateInfo);
            {
                // The signal input is the only Required terminal. The input and output signal
                // terminals use the same waveform-array type, so data keeps its shape through the
                // node.
                var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                // The tap count is an Int32, while the frequency inputs are Double.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                // Bottom inputs sit at y 50, with B1 at x 25 and B2 at x 35; x 15 on this edge
                // stays empty.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

            }
            // Runs after all ten terminals have been added.
            LayoutMethodCall();
        }

        /// <summary>
        /// This method filters out the parse representations of dynamic terminals. This is done so that
        /// XML node terminals called n0 do not show up next to GAIL terminals called n0.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components take part in the replacement; any other element goes
            // directly to the base method.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on TerminalIdentifier alone, not type or direction. A parsed R4 replaces
                // the default R4 even if its type differs. Without the removal, a loaded diagram
                // would show each terminal twice.
                Terminal match = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (match != null)
                {
                    RemoveComponent(match);
                }
            }

            // The parsed component is always added, whether or not a default was removed.
            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Uses the function name and input and output types to find the matching
        /// instance of a data processing function and creates the node.
        /// </summary>
        public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Create a new EquiRippleBandpassFilterMultipleChannelNode
            return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        #endregion
    }
}
