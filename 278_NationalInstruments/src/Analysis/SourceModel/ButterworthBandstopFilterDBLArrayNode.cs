/*
 * Describes a diagram node that calls a Butterworth bandstop filter routine on a one-dimensional
 * array of doubles, and lets the node be saved to and read back from XML. When a node is loaded,
 * Create builds it and calls Init, which adds nine default terminals after base initialization.
 * AddParsedComponent then swaps each default for the parsed terminal with a matching identifier.
 * At compile time, BuildDfirNode passes this element and the terminal info to a compilation-side
 * node of the same class name. GetTerminalAliases supplies readable names for the terminal
 * identifiers set in Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{    
    /// <summary>
    /// Represents <see cref="NationalInstruments.Dfir.CallableNode"/>'s element in XML.
    /// </summary>
    /// <include file="AnalysisDocumentation.xml" path="doc/member[@name=&quot;ButterworthBandstopFilterDBLArrayNode&quot;]/*" />
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandstop Filter")]
    public sealed class ButterworthBandstopFilterDBLArrayNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, so the element name
        /// written on save and the name Create is registered under stay the same.
        /// </summary>
        internal const string ElementName = "ButterworthBandstopFilterDBLArray";
        
        
        /// <summary>
        /// Create an instance of <see cref="ButterworthBandstopFilterDBLArrayNode"/>.
        /// </summary>
        public ButterworthBandstopFilterDBLArrayNode() : base()
        {
            // Target is a QualifiedName parsed from a "::"-separated path to the called routine.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandstop Filter (DBL).gvi"));
        }
        
        ///<inheritdoc/>
        public override XName XmlElementName
        {
            // The namespace here is the same one passed to the factory attribute on Create, so
            // both places must be changed together.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// The "new" modifier hides the base Create and returns this concrete type; the default
        /// constructor sets only Target, and the Init call that follows adds the terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        /// <summary>
        /// Create a new instance of the <see cref="ButterworthBandstopFilterDBLArrayNode"/> class from xml.
        /// </summary>
        public static new ButterworthBandstopFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element  = new ButterworthBandstopFilterDBLArrayNode();
            // A node built without this call has no terminals, since all of them are created in
            // Init.
            element.Init(elementCreateInfo);
            return element;
        }

        ///<inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // L0
            NodeTerminal signalTerm = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0.0F, 5.0F));
            // Only the signal input is Required. The inputs run down the left edge at x = 0 in
            // steps of 10, from y = 5 to y = 45.
            signalTerm.Usage = TerminalUsage.Required;
            AddComponent(signalTerm);
            
            // L1
            NodeTerminal lowCutoffFrequencyTerm = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L1"), new SMPoint(0.0F, 15.0F));
            lowCutoffFrequencyTerm.Usage = TerminalUsage.Optional;
            AddComponent(lowCutoffFrequencyTerm);
            
            // L2
            NodeTerminal highCutoffFrequencyTerm = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L2"), new SMPoint(0.0F, 25.0F));
            highCutoffFrequencyTerm.Usage = TerminalUsage.Optional;
            AddComponent(highCutoffFrequencyTerm);
            
            // L3
            NodeTerminal orderTerm = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"), new SMPoint(0.0F, 35.0F));
            orderTerm.Usage = TerminalUsage.Optional;
            AddComponent(orderTerm);
            
            // L4
            NodeTerminal errorInTerm = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0.0F, 45.0F));
            errorInTerm.Usage = TerminalUsage.Optional;
            AddComponent(errorInTerm);
            
            // T0
            NodeTerminal resetTerm = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"), new SMPoint(15.0F, 0.0F));
            // Reset sits on the top edge at (15, 0) instead of in the left column.
            resetTerm.Usage = TerminalUsage.Optional;
            AddComponent(resetTerm);
            
            // R0
            NodeTerminal filteredSignalTerm = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50.0F, 5.0F));
            // The right-edge outputs at x = 50 line up with the inputs: R0 at y = 5 has the same
            // DoubleArray1D type as L0, and R4 at y = 45 faces L4.
            filteredSignalTerm.Usage = TerminalUsage.Optional;
            AddComponent(filteredSignalTerm);
            
            // R4
            NodeTerminal errorOutTerm = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50.0F, 45.0F));
            errorOutTerm.Usage = TerminalUsage.Optional;
            AddComponent(errorOutTerm);
            
            // B0
            NodeTerminal samplingFrequencyTerm = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15.0F, 50.0F));
            // Sampling frequency goes on the bottom edge at (15, 50), straight below reset. It is
            // the last terminal added before LayoutMethodCall.
            samplingFrequencyTerm.Usage = TerminalUsage.Optional;
            AddComponent(samplingFrequencyTerm);

            // Called only after all nine terminals have been added.
            LayoutMethodCall();
        }        
        
        /// <summary>
        /// Refers to the same routine as Target, written as a plain string with single ":"
        /// separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandstop Filter (DBL).gvi");

        /// <summary>
        /// Adds a parsed terminal to this element. When deserializing, child elements are added depth-first,
        /// so subclasses should add placeholder terminals during <see cref="Init"/> and override this method to replace
        /// the placeholders with the parsed version.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminals trigger a replacement. The existing terminal with the same
            // TerminalIdentifier is removed before the base adds the parsed one, so a parsed "L3"
            // takes the place of the default L3 instead of sitting beside it. If no identifier
            // matches, the parsed terminal is simply added.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                Terminal terminalToRemove = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalToRemove != null)
                {
                    RemoveComponent(terminalToRemove);
                }
            }
            base.AddParsedComponent(component);
        }
        
        ///<inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the node from the Restricted.LabVIEW.Analysis.Compilation namespace, passing
            // this element, null as the second argument, and the terminal info.
            return new Restricted.LabVIEW.Analysis.Compilation.ButterworthBandstopFilterDBLArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Because this field is static, a single alias dictionary serves every instance of the
        /// class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc/>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read, and the same instance is returned
                // afterwards. Its nine keys match the identifiers given in Init, B0 included.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
} 
