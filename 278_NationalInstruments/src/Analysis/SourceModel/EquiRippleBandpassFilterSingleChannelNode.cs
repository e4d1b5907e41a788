/*
 * Defines a diagram node that wraps the filtering function named in Target for a single analog
 * waveform in and out. Construction sets Target, and Init, called from the XML factory Create,
 * adds ten terminals at fixed positions before laying them out. During loading, AddParsedComponent
 * removes the default terminal with the same identifier as each parsed terminal, so the saved one
 * takes its place. BuildDfirNode turns the node into a compilation node from this node and the
 * terminal info. Public name constants feed GetTerminalAliases, so other code can refer to
 * terminals by the same strings.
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
    /// Shares its overload name and metadata identifier with the 2D array and waveform array nodes
    /// in this document. This one handles a single waveform.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandpassFilterSingleChannelNode: Restricted::BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region GetTerminalAliases() implementation
        /// <summary>
        /// Null until the first read of GetTerminalAliases fills it. The same dictionary is
        /// returned on every later read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// These constants are the readable terminal names. Any code that looks a terminal up by
        /// name must use exactly these strings, since the alias table is built from them.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string LowerPassbandFrequencyTerminalName = "lower passband frequency";
        public const string LowerStopbandFrequencyTerminalName = "lower stopband frequency";
        public const string NumberOfTapsTerminalName = "number of taps";
        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string HigherPassbandFrequencyTerminalName = "higher passband frequency";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string HigherStopbandFrequencyTerminalName = "higher stopband frequency";

        /// <summary>
        /// Keys are the identifiers Init gives NodeTerminal, and values come from the constants
        /// above. For example, "L3" maps to NumberOfTapsTerminalName. There is no B0 key because
        /// Init creates no B0 terminal.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases {
            get {
                if (_terminalAliases == null) {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = LowerPassbandFrequencyTerminalName;
                    _terminalAliases["L2"] = LowerStopbandFrequencyTerminalName;
                    _terminalAliases["L3"] = NumberOfTapsTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["B1"] = HigherPassbandFrequencyTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = HigherStopbandFrequencyTerminalName;
                }

                return _terminalAliases;
            }
        }
        #endregion

        #region XmlParserFactoryMethod

        /// <summary>XML element name for EquiRippleBandpassFilterSingleChannelNode.</summary>
        internal const string ElementName = "EquiRippleBandpassFilterSingleChannel";

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName {
            // Keep this name and namespace equal to the XmlParserFactoryMethod attribute on
            // Create, so saved elements are routed back to that factory.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>Creates the EquiRippleBandpassFilterSingleChannelNode from the XmlParserFactoryMethod.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandpassFilterSingleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var element = new EquiRippleBandpassFilterSingleChannelNode();
            // Without this call, the node would have Target set but no terminals.
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion


        #region LabVIEW Wrapping

        /// <summary>FunctionIdentifier for the function.</summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Equi-Ripple Bandpass Filter (Waveform).gvi".NotLocalized();

        /// <summary>Constructs new instance of EquiRippleBandpassFilterSingleChannelNode.</summary>
        public EquiRippleBandpassFilterSingleChannelNode():
            base()
        {
            // Target is fixed per class and set for every instance before Init.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Equi-Ripple Bandpass Filter (Waveform).gvi".NotLocalized());
        }

        /// <inheritdoc />
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
            {
                // The signal input is the only Required terminal. It and the R0 output both use
                // the single waveform type, so one waveform goes in and one comes out.
                var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required };
                AddComponent(terminal);

                // Left-edge inputs are spaced 10 units apart: L1 at y 15, L2 at y 25, L3 at y 35
                // and L4 at y 45.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                // T0 is the only top-edge terminal, at x 15.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                // B1 and B2 sit at x 25 and x 35 on the bottom edge (y 50), the same places they
                // take in the 2D array node.
                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                // The error pair sits at y 45 on both edges, with L4 on the left and R4 on the
                // right.
                terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage= TerminalUsage.Optional };
                AddComponent(terminal);

                terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f)) { Usage = TerminalUsage.Optional };
                AddComponent(terminal);

            }
            // Lays out the node after all ten terminals exist.
            LayoutMethodCall();
        }

        /// <summary>
        /// This method filters out the parse representations of dynamic terminals. This is done so that
        /// XML node terminals called n0 do not show up next to GAIL terminals called n0.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Anything that is not a NodeTerminal skips the lookup and is added unchanged.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A match means Init already made a terminal with this identifier. Removing it
                // keeps one terminal per identifier, with the parsed one replacing the default.
                // Only the first match is removed.
                Terminal match = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (match != null)
                {
                    RemoveComponent(match);
                }
            }

            // Runs in every case, so the parsed component is added whether or not a default was
            // removed.
            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Uses the function name and input and output types to find the matching
        /// instance of a data processing function and creates the node.
        /// </summary>
        public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Create a new EquiRippleBandpassFilterSingleChannelNode
            return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        #endregion
    }
}
