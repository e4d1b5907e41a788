/*
 * Defines the inverse Chebyshev bandpass filter as a diagram node that works on plain double
 * arrays. The node declares ten terminals, the XML element name it is saved under, how it is
 * rebuilt when a file is loaded, and which compile-time node it becomes. Loading goes through
 * Create, which runs Init to add the default terminals. AddParsedComponent then replaces each
 * default terminal with any saved terminal that has the same identifier. At compile time
 * BuildDfirNode hands the node to its compilation counterpart, and GetTerminalAliases gives
 * readable names for the terminal identifiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using AnalysisCompilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using SM = NationalInstruments.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Implementation for NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create both use this name, so the element
        /// written on save is the one that leads back to Create on load. Renaming it changes which
        /// saved elements load into this class.
        /// </summary>
        internal const string ElementName = "InverseChebyshevBandpassFilterDBLArray";
        /// <summary>
        /// This is the single-colon form of the function path; the constructor parses a
        /// double-colon form of the same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandpass Filter (DBL).gvi");
        /// <summary>
        /// This stays null until GetTerminalAliases is first read. Because it is static, every
        /// instance then shares the one dictionary.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Constructs an instance of <see cref="InverseChebyshevBandpassFilterDBLArrayNode"/>.
        /// </summary>
        public InverseChebyshevBandpassFilterDBLArrayNode()
        {
            // Every instance, whether built directly or through Create, starts with the same
            // qualified function name as its Target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandpass Filter (DBL).gvi"));
        }

        /// <summary>
        /// The name of the XML element when the <see cref="Element"/> is saved as XML.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of the <see cref="InverseChebyshevBandpassFilterDBLArrayNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Information for creating the node.</param>
        /// <returns>The created instance of <see cref="InverseChebyshevBandpassFilterDBLArrayNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevBandpassFilterDBLArrayNode Create(SM.IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target first, and Init then adds the terminals, so the returned
            // node already has its full default terminal set.
            var newNode = new InverseChebyshevBandpassFilterDBLArrayNode();
            newNode.Init(elementCreateInfo);
            return newNode;
        }

        /// <inheritdoc cref="SM.Element.Init"/>
        protected override void Init(SM.IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs before any terminal is added.
            base.Init(elementCreateInfo);
            {
                // Only this signal input is Required; every other terminal here is Optional. Each
                // identifier's letter matches where it sits: L terminals on the left edge at x 0,
                // stepping down by 10 from y 5; R terminals on the right edge at x 50; T on the
                // top edge at y 0; B on the bottom edge at y 50.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
                t.Usage = TerminalUsage.Required;
                AddComponent(t);
            }
            {
                // The low and high cutoff frequencies take the second and third left rows, at y 15
                // and y 25.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0f, 15f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0f, 25f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The filter order is an Int32 on the fourth left row, y 35.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0f, 35f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The filtered output sits at y 5, level with the signal input on the opposite
                // edge.
                var t = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The sampling frequency and stopband attenuation (B2) sit on the bottom edge at x
                // 15 and x 35.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15f, 50f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // Error in and error out share row y 45 on opposite edges, so the error wire runs
                // straight across the node.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0f, 45f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50f, 45f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35f, 50f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }

            // This runs only after all ten terminals exist, with Initialization as the reason, so
            // the layout step sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// During loading, a saved terminal replaces the default terminal that Init created under
        /// the same identifier, so the node does not hold both copies. A saved terminal with an
        /// unmatched identifier is simply added, and non-terminal components go straight to the
        /// base.
        /// </summary>
        protected override void AddParsedComponent(SM.Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // FirstOrDefault returns null when no existing terminal has this identifier, and
                // that skips the removal.
                var defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    RemoveComponent(defaultTerminal);
                }
            }
            // This runs for every parsed component, terminal or not, after any matching default
            // has been removed.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc cref="IDfirBuilderNodeProvider.BuildDfirNode"/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this source node and the terminal info, with null as
            // its second argument.
            return new AnalysisCompilation.InverseChebyshevBandpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>Dictionary that maps terminal internalNames to aliasNames.</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built once, on first use. Later reads return the same object,
                // so any change made through the returned reference is seen by every caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    // The keys are the ten identifiers created in Init; for example, "B2" reads as
                    // "stopband attenuation".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
    }
}
