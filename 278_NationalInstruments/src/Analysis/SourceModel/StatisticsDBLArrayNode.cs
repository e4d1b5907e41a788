using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Provides the source model for the "NI:Analysis:Math:Statistics"
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics")]
    public sealed class StatisticsDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "StatisticsDBLArray";
        /// <summary>
        /// Function identifier for the 1D double-array statistics function; the constructor's
        /// Target gives the same path with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Statistics (1D DBL).gvi");
    
        /// <summary>
        /// Gets the XML element name of the source model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticsDBLArrayNode"/> class.
        /// </summary>
        public StatisticsDBLArrayNode()
        {
            // Set the default target. This can be changed by the XML parser later.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Statistics (1D DBL).gvi"));
        }
        
        /// <summary>
        /// Maps the strings that uniquely identify terminals to the terminal names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Inputs are only L0 and L4; every other key names an output terminal.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "mean";
                    _terminalAliases["R1"] = "standard deviation";
                    _terminalAliases["R2"] = "variance";
                    // Median and mode sit on the top edge and range and IQR on the bottom edge
                    // even though they are outputs, which the T and B prefixes reflect.
                    _terminalAliases["T1"] = "median";
                    _terminalAliases["B1"] = "range";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "mode";
                    _terminalAliases["R4"] = "error out";
                    // The IQR alias is the only all-capitals name and must match how saved
                    // documents refer to this terminal.
                    _terminalAliases["B2"] = "IQR";
                }
                return _terminalAliases;
            }
        }
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Creates an instance of <see cref="StatisticsDBLArrayNode"/>, usually as a result of
        /// parsing an XML document.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        /// <returns>The newly created <see cref="StatisticsDBLArrayNode"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static StatisticsDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new StatisticsDBLArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticsDBLArrayNode"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Terminals are added in a mixed order here, with error in between range and mode, so
            // the add order is not grouped by direction.
            base.Init(elementCreateInfo);
            
            // L0: signal
            var signalTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.DoubleArray1D
                                              , "L0"
                                              , new SMPoint(0, 5))
            {
              Usage = TerminalUsage.Control
            };

            AddComponent(signalTerminal);
            

            // R0: mean
            var meanTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "R0"
                                              , new SMPoint(50, 5))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(meanTerminal);
            

            // R1: standard deviation
            var standardDeviationTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "R1"
                                              , new SMPoint(50, 15))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(standardDeviationTerminal);
            

            // R2: variance
            var varianceTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "R2"
                                              , new SMPoint(50, 25))
            {
              Usage = TerminalUsage.Optional
            };

            // Variance is a separate scalar output next to standard deviation, not derived from it
            // by this node.
            AddComponent(varianceTerminal);
            

            // T1: median
            var medianTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "T1"
                                              , new SMPoint(25, 0))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(medianTerminal);
            

            // B1: range
            var rangeTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "B1"
                                              , new SMPoint(25, 50))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(rangeTerminal);
            

            // L4: error in
            var errorInTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.Error
                                              , "L4"
                                              , new SMPoint(0, 45))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(errorInTerminal);
            

            // T2: mode
            var modeTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "T2"
                                              , new SMPoint(35, 0))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(modeTerminal);
            

            // R4: error out
            var errorOutTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Error
                                              , "R4"
                                              , new SMPoint(50, 45))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(errorOutTerminal);
            

            // B2: IQR
            var iQRTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.DoubleArray1D
                                              , "B2"
                                              , new SMPoint(35, 50))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(iQRTerminal);
            
            // Layout runs after all ten terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Provides the hook to add a parsed terminal to the node.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replacing by identifier keeps exactly one terminal per identifier after loading.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    RemoveComponent(existingComponent);
                }
            }
            
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler API node from the source model.
        /// </summary>
        /// <param name="terminalInfo">The terminal information from the source node.</param>
        /// <param name="helper">Provides information about the Watson graph.</param>
        /// <returns>The new compiler API node.</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second argument is null and the helper is not consulted.
            return new Restricted.LabVIEW.Analysis.Compilation.StatisticsDBLArrayNode(this, null, terminalInfo);
        }
    }
}
