/*
 * Defines a sealed graph node whose target and terminal aliases describe a bandstop filter on
 * arrays of waveforms. The node is stored in XML under a fixed element name and namespace. Create
 * is the registered parser factory. It runs the constructor, which sets Target, and then Init,
 * which adds ten default terminals and lays them out once. When saved terminals are read back,
 * AddParsedComponent replaces any default terminal that has the same identifier. BuildDfirNode
 * produces the compile-time node, and GetTerminalAliases maps each identifier string to a readable
 * name that is shared by every instance.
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
    /// Represents the EquiRippleBandstopFilterMultipleChannel node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandstopFilterMultipleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name used by XmlElementName and repeated as a literal in the
        /// XmlParserFactoryMethod attribute on Create. The two must stay equal so that an element
        /// written under this name is parsed back into this class.
        /// </summary>
        internal const string ElementName = "EquiRippleBandstopFilterMultipleChannel";
        /// <summary>
        /// Initializes a new instance of the EquiRippleBandstopFilterMultipleChannelNode class.
        /// </summary>
        public EquiRippleBandstopFilterMultipleChannelNode()
        {
            // Target is parsed from a fixed qualified name that uses '::' separators and is marked
            // not localized, so it is the same in every culture. Because the constructor sets it,
            // Target already holds when Create goes on to call Init.
            this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Bandstop Filter NChan (Waveform).gvi"));
        }
        /// <summary>
        /// Identifies the function for this class.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandstop Filter NChan (Waveform).gvi");
        /// <summary>
        /// Override for defining the XML element name. This is used for parsing and serialization.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the fixed XML namespace. Changing either part changes the
                // name written to files, and files saved under the old name would no longer match
                // this element.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// Creates a new instance of the element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod("EquiRippleBandstopFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The node is built with the parameterless constructor and only then initialized. Init
            // therefore sees Target already set, and the returned node already carries its default
            // terminals.
            EquiRippleBandstopFilterMultipleChannelNode element = new EquiRippleBandstopFilterMultipleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Initializes the Element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class initializes first. The terminals below are then attached one by one
            // with AddComponent.
            base.Init(elementCreateInfo);
            // Each terminal gets a direction, a data type, an identifier string and a position.
            // The identifiers are the keys of GetTerminalAliases and the values AddParsedComponent
            // compares, so renaming one here means renaming it in both places. Inputs on x 0 step
            // down by 10, from y 5 to y 45.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
            // Only this signal input is marked Optional. Every other terminal of this node is
            // Normal.
            nodeTerminal1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(nodeTerminal1);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal2 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0f, 15f));
            nodeTerminal2.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal2);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal3 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new NationalInstruments.Core.SMPoint(0f, 25f));
            nodeTerminal3.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal3);
            // The tap count is the only Int32 terminal. The frequency inputs all use Double.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal4 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0f, 35f));
            nodeTerminal4.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal4);
            // Boolean input on the top edge at x 15, y 0.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal5 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
            nodeTerminal5.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal5);
            // This output carries the same waveform array type as the signal input at y 5. It sits
            // on the right edge at x 50, level with that input.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal6 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
            nodeTerminal6.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal6);
            // The two bottom-edge inputs sit at y 50, this one at x 25 and the one added last at x
            // 35.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal7 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new NationalInstruments.Core.SMPoint(25f, 50f));
            nodeTerminal7.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal7);
            // The error input and the error output both sit at y 45, so they face each other
            // across the node, at x 0 and x 50.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal8 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0f, 45f));
            nodeTerminal8.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal8);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal9 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50f, 45f));
            nodeTerminal9.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal9);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal10 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new NationalInstruments.Core.SMPoint(35f, 50f));
            nodeTerminal10.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal10);
            // Layout runs once, after all ten terminals exist, with Initialization as the reason.
            this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds the passed in component and merges terminals with the same identifier.
        /// </summary>
        /// <param name="component">The node component whose terminal will be added.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Only NodeTerminal components take part in merging. Any other element, or null, skips
            // straight to the base call.
            NationalInstruments.SourceModel.NodeTerminal parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finds the first existing terminal with the same identifier, such as one created
                // in Init, so the parsed terminal can take its place. Example: parsing a saved
                // "L1" removes the default "L1", then the base call adds the parsed one, so the
                // node still has one terminal per identifier.
                NationalInstruments.SourceModel.Terminal terminalElement = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalElement != null)
                {
                    this.RemoveComponent(terminalElement);
                }
            }
            // Runs for every component, after any removal, so the parsed component is always
            // handed to the base class.
            base.AddParsedComponent(component);
        }
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation-side node of the same class name from the Compilation
            // namespace. It passes this source node, null and the terminal info.
            return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilterMultipleChannelNode(this, null, terminalInfo);
        }
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
        ///<summary>
        ///Contains the terminal aliases for each corresponding node.
        ///</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first get only. Every later get returns the same dictionary
                // instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    
                    // One entry for each of the ten terminals added in Init, keyed by the
                    // identifier string used there.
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
    }
}
