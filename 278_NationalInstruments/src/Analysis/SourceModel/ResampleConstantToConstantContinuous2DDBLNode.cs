/*
 * Defines the diagram node for the multi-channel constant-to-constant resampling call, whose
 * signal input and resampled output are two-dimensional double arrays. The constructor sets the
 * call target. Create, the XML parser factory registered under ElementName, runs Init to add the
 * eleven terminals and lay them out. While a saved node is read, AddParsedComponent swaps each
 * default terminal for the parsed one with the same identifier. BuildDfirNode hands compilation to
 * the same-named class in the compilation namespace, and GetTerminalAliases serves one static map
 * from terminal identifiers to display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    // <summary>
    // A node on which a call to the Resample (constant to constant, multi-channel) function is placed.
    // </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous")]
    public sealed class ResampleConstantToConstantContinuous2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both as the element name written by XmlElementName and as the name the parser
        /// factory on Create is registered for, so a change here changes both at once and files
        /// saved under the old name would no longer reach Create.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuous2DDBL";

        // <inheritdoc/>
        public ResampleConstantToConstantContinuous2DDBLNode()
        {
            // Set in the constructor, so each instance has its target before Init adds terminals;
            // the text uses double-colon separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to constant, multi-channel).gvi"));
        }

        /// <suppdoc/>
        public override XName XmlElementName => XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Unlike the Target text, this string uses single colons, so it does not match the parsed
        /// target name.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to constant, multi-channel).gvi");

        /// <suppdoc/>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuous2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor alone adds no terminals; this factory is the path that calls Init
            // and so gives a parsed node its default terminals.
            var instance = new ResampleConstantToConstantContinuous2DDBLNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <suppdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Only this signal terminal is Required; every other terminal is Optional. Identifiers
            // follow the edge: L at x 0, R at x 50, T at y 0, B at y 50, and the left inputs step
            // down by 10 from y 5 (L0 at 5, L1 at 15, through L4 at 45). AddParsedComponent
            // matches on these identifiers and GetTerminalAliases keys on them.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(signal);

            var resampledDT = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledDT);

            var delay = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(delay);

            // Interpolation mode here and FIR filter specifications below take typedefs from
            // TypedefsForAnalysisNodes rather than a PFTypes primitive.
            var interpolationMode = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint(0.0f, 35.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(interpolationMode);

            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(errorIn);

            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(reset);

            // Outputs sit on the right edge at the same heights as the matching inputs, so the 2D
            // double array result lines up with the signal at y 5.
            var resampledSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledSignal);

            var t0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(t0);

            // Named R4 and placed at y 45 to sit opposite L4 error in; R2 and R3 are not used by
            // this node.
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(errorOut);

            // Bottom-edge inputs are spaced 10 apart from x 15: B0 at 15, B1 at 25.
            var FIRFilterSpecifications = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(FIRFilterSpecifications);

            var antiAliasing = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(antiAliasing);

            // Runs after all eleven terminals have been added, so the layout covers the full set.
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds a <see cref="NodeTerminal"/> to this node.
        /// </summary>
        /// <param name="component">Element to add to the node.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already added a default terminal for every identifier, so a parsed terminal
            // would otherwise be a second copy. Example: parsing L2 removes the Init-made L2 and
            // the base then adds the parsed one, leaving exactly one. Components that are not
            // terminals, and terminals whose identifier is not yet present, go straight to the
            // base.
            if (component is NodeTerminal parsedTerminal)
            {
                // FirstOrDefault yields at most one match, which is enough because Init creates
                // each identifier once.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Creates the Dfir node corresponding to this source node.
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo instance corresponding to the node terminals.</param>
        /// <param name="helper">This instance provides utilities to build Dfir nodes out of source nodes.</param>
        /// <returns>Dfir node corresponding to this source node.</returns>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The global:: qualification selects the compilation-side class; the short name would
            // resolve to this source-model class in the current namespace.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuous2DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static, so one dictionary is shared by every instance of this node; it stays null until
        /// GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Get the terminals for this node with their alias information 
        /// </summary>
        // Define a list of short names/whitespace aliases, which is used by the AliasComparer class and by the map from Terminals to their alias.
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first read fills the map; later reads return that same mutable
                // dictionary, so any change a caller makes is seen by all later callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers used in Init and values their display
                    // names; for example "L1" gives "resampled dt".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "resampled dt";
                    _terminalAliases["L2"] = "delay";
                    _terminalAliases["L3"] = "interpolation mode";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "resampled signal";
                    _terminalAliases["R1"] = "t0";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "FIR filter specifications";
                    _terminalAliases["B1"] = "anti-aliasing";
                }
                return _terminalAliases;
            }
        }
    }
}
