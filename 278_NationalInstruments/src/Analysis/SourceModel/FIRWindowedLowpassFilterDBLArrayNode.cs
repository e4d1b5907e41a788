/*
 * Defines a sealed graph node whose target and terminal aliases describe a windowed lowpass FIR
 * filter on a one-dimensional array of doubles. Apart from the types of the signal input and the
 * filtered output, its terminals match the complex-array lowpass node. The constructor sets
 * Target, Create initializes the node as the XML parser factory, and Init adds ten terminals
 * before one layout pass. AddParsedComponent replaces a default terminal when a saved one with the
 * same identifier arrives. BuildDfirNode hands off to the compiler-side node, and
 * GetTerminalAliases gives readable names for every identifier.
 */
#pragma warning disable 1591
#pragma warning disable 0108

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the FIRWindowedLowpassFilterDBLArray node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedLowpassFilterDBLArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Kept equal to the name in the XmlParserFactoryMethod attribute on Create so that reading
        /// and writing use the same element.
        /// </summary>
        internal const string ElementName = "FIRWindowedLowpassFilterDBLArray";
        /// <summary>
        /// Initializes a new instance of the FIRWindowedLowpassFilterDBLArrayNode class.
        /// </summary>
        public FIRWindowedLowpassFilterDBLArrayNode()
        {
            // Target comes from a fixed, not localized qualified name with '::' separators and is
            // set before Init runs.
            this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Lowpass Filter (DBL).gvi"));
        }
        /// <summary>
        /// Identifies the function for this class.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Lowpass Filter (DBL).gvi");
        /// <summary>
        /// Override for defining the XML element name. This is used for parsing and serialization.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The fixed namespace and ElementName together form the stored element name, so
                // changing either breaks matching of saved files.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// Creates a new instance of the element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod("FIRWindowedLowpassFilterDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is always called on the fresh instance before it is returned.
            FIRWindowedLowpassFilterDBLArrayNode element = new FIRWindowedLowpassFilterDBLArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Initializes the Element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class is initialized before any terminal is added.
            base.Init(elementCreateInfo);
            // The double array signal input is the only Optional terminal. All nine others are
            // Normal.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal11 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
            nodeTerminal11.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(nodeTerminal11);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal12 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0f, 15f));
            nodeTerminal12.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal12);
            // No "L2" terminal here either. "L3" keeps y 35, so the left-edge slot at y 25 stays
            // empty.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal13 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0f, 35f));
            nodeTerminal13.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal13);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal14 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0f, 45f));
            nodeTerminal14.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal14);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal15 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
            nodeTerminal15.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal15);
            // Window type is typed by the analysis typedef, not by a PFTypes member.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal16 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25f, 0f));
            nodeTerminal16.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal16);
            // Third top-edge input at x 35, after the Boolean at x 15 and the window type at x 25.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal23 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35f, 0f));
            nodeTerminal23.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal23);
            // The output matches the input's double array type and sits opposite it at y 5 on the
            // right edge.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal17 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
            nodeTerminal17.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal17);
            // Error output at y 45, level with the error input on the left edge.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal18 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50f, 45f));
            nodeTerminal18.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal18);
            // Only bottom-edge terminal, a Double input at x 15, y 50.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal19 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15f, 50f));
            nodeTerminal19.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal19);
            // A single layout pass runs once every terminal exists.
            this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds the passed in component and merges terminals with the same identifier.
        /// </summary>
        /// <param name="component">The node component whose terminal will be added.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Components that are not NodeTerminal, including null, are not checked for
            // duplicates.
            NationalInstruments.SourceModel.NodeTerminal parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // The first terminal with an equal identifier is removed so the parsed one
                // replaces it. Example: parsing a saved "B0" drops the default "B0" before the
                // base call adds the parsed "B0".
                NationalInstruments.SourceModel.Terminal terminalElement = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalElement != null)
                {
                    this.RemoveComponent(terminalElement);
                }
            }
            // Always runs, whether or not a terminal was removed.
            base.AddParsedComponent(component);
        }
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler node of the same class name from the Compilation namespace,
            // passing this node, null and the terminal info.
            return new Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterDBLArrayNode(this, null, terminalInfo);
        }
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
        ///<summary>
        ///Contains the terminal aliases for each corresponding node.
        ///</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on the first read only. Later reads return that same dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    
                    // Keys are the ten identifier strings used in Init, each mapped to one
                    // readable name.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
