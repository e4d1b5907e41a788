/*
 * Describes the complex-valued elliptic lowpass filter as a source-model node. The constructor
 * points the node at its target .gvi. The XML factory Create builds an instance and runs Init,
 * which adds ten optional terminals at fixed positions and then lays out the node. While a stored
 * node is parsed, AddParsedComponent lets each stored terminal replace the default terminal with
 * the same identifier. BuildDfirNode hands the node to the compile-side class of the same name,
 * and a static alias table maps each terminal identifier to a readable name.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SourceModel;
    using System.Collections.Generic;
    using NationalInstruments.DataTypes;
    using Direction = NationalInstruments.SourceModel.Direction;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
    using PFTypes = NationalInstruments.DataTypes.PFTypes;


    #endregion

    /// <summary>
    /// Filters an input signal array using an elliptic filter, returning the filtered signal as an array.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata(@"ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of EllipticLowpassFilterCDBArrayNode.
        /// </summary>
        public EllipticLowpassFilterCDBArrayNode()
        {
            // Target is parsed from a "::"-separated name of the .gvi, while FunctionIdentifier
            // below spells the same .gvi with single colons; the two are separate literals, so
            // renaming the .gvi means editing both.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Lowpass Filter (CDB).gvi"));
        }

        #endregion

        #region Other Members

        /// <summary>
        /// XML element name for EllipticLowpassFilterCDBArrayNode.
        /// </summary>
        internal const string ElementName = @"EllipticLowpassFilterCDBArray";

        /// <summary>
        /// Function identifier for EllipticLowpassFilterCDBArrayNode.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Lowpass Filter (CDB).gvi");

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Factory method for XML parser.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel element creation information.</param>
        /// <returns>An instance of EllipticLowpassFilterCDBArrayNode.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create is registered for the same element name and namespace that XmlElementName
            // returns, so keep the attribute and the property in step; calling Init here means the
            // returned node already carries its default terminals and layout.
            var result = new EllipticLowpassFilterCDBArrayNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// SourceModel initializer for <see cref="EllipticLowpassFilterCDBArrayNode" />
        /// </summary>
        /// <param name="elementCreateInfo">The information from source mode used to create the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Positions are multiples of NormalWireStubLength. Terminals whose identifier starts
            // with L sit on the left edge (x = 0) at 1, 3, 7 and 9 stubs down, and no L2 is
            // declared, so the row at 5 stubs stays empty. The complex double array type is what
            // sets this overload apart from the DBL one.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, @"L0", new SMPoint(0, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(signalTerminal);
            NodeTerminal cutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, (NormalWireStubLength * 3))) { Usage = TerminalUsage.Optional };
            AddComponent(cutoffFrequencyTerminal);
            NodeTerminal orderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, (NormalWireStubLength * 7))) { Usage = TerminalUsage.Optional };
            AddComponent(orderTerminal);
            // T0 is the only terminal on the top edge (y = 0), three stubs in from the left.
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint((NormalWireStubLength * 3), 0)) { Usage = TerminalUsage.Optional };
            AddComponent(resetTerminal);
            // Outputs use a fixed x of 50, not a stub multiple, and share rows with their inputs:
            // R0 at 1 stub lines up with L0, and R4 at 9 stubs with L4.
            NodeTerminal filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, @"R0", new SMPoint(50, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignalTerminal);
            // Bottom terminals share y = 10 stubs and step across at x = 3, 5 and 7 stubs for B0,
            // B1 and B2.
            NodeTerminal samplingFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint((NormalWireStubLength * 3), (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(samplingFrequencyTerminal);
            NodeTerminal passbandRippleTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B1", new SMPoint((NormalWireStubLength * 5), (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(passbandRippleTerminal);
            // The error pair is typed PFTypes.Error and, like every terminal here, is marked
            // Optional.
            NodeTerminal errorTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, (NormalWireStubLength * 9))) { Usage = TerminalUsage.Optional };
            AddComponent(errorTerminal);
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, (NormalWireStubLength * 9))) { Usage = TerminalUsage.Optional };
            AddComponent(errorOutTerminal);
            NodeTerminal stopbandAttenuationTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B2", new SMPoint(NormalWireStubLength * 7, (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuationTerminal);
            
            // Layout runs once, after all ten terminals have been added, so it works on the full
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Checks if a new terminal is added and if this new terminal 
        /// is already present in the terminal collection
        /// remove it.
        /// </summary>
        /// <param name="component">Component that has to be added</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal children get the duplicate check; any other element goes straight
            // to the base class.
            if (component is NodeTerminal parsedTerminal)
            {
                // Init has already added a default terminal for every identifier, so without this
                // removal a stored L1, for example, would sit beside the default L1. Only the
                // first match is removed. An identifier with no match is added without removing
                // anything.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Creates a Dataflow IR Node.
        /// </summary>
        /// <param name="terminalInfo">Node terminal information for SubVI dataflow node.</param>
        /// <param name="helper">Helper interface for building a plugin node's DFIR.</param>
        /// <returns>EllipticLowpassFilterCDBArrayNode Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compile-side node has this class's name but lives in another namespace; it
            // receives this source node and the terminal info, with null as its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterCDBArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Stays null until GetTerminalAliases is first read, then holds one table shared by every
        /// instance of this class.
        /// </summary>
        private static IDictionary<string , string> _terminalAliases = null;
        /// <summary>
        /// Terminal Aliases of the Node we are creating.
        /// </summary> 
        public static System.Collections.Generic.IDictionary<string , string> GetTerminalAliases
        {
            get
            {
                // The table is built on first access, and the same dictionary instance is returned
                // afterwards, so a change made through it by one caller is seen by all. Its ten
                // keys are the identifiers Init assigns.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string , string>();
                     _terminalAliases[@"L0"] = @"signal";
                     _terminalAliases[@"L1"] = @"cutoff frequency";
                     _terminalAliases[@"L3"] = @"order";
                     _terminalAliases[@"T0"] = @"reset";
                     _terminalAliases[@"R0"] = @"filtered signal";
                     _terminalAliases[@"B0"] = @"sampling frequency";
                     _terminalAliases[@"B1"] = @"passband ripple";
                     _terminalAliases[@"L4"] = @"error in";
                     _terminalAliases[@"R4"] = @"error out";
                     _terminalAliases[@"B2"] = @"stopband attenuation";
                     
                }
                return _terminalAliases;
            }
        }

        #endregion
    }
}
