/*
 * Declares the diagram node for the 1D double-array Map Ranges function. The constructor sets the
 * target function path. Init adds ten optional terminals at fixed positions and lays them out.
 * When the node is read from a file, AddParsedComponent removes a default terminal whose
 * identifier matches a parsed one. BuildDfirNode passes this node and its terminal info to the
 * compilation node of the same class name. A static table, built on first use and shared by all
 * instances, maps each terminal name to a readable label.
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

#pragma warning disable 0419

namespace NationalInstruments.Analysis.SourceModel
{
    #region MapRanges1DDBLNode
    
    /// <summary>
    /// Represents the source model element for the Map Ranges (1D DBL).
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Ranges")]
    public sealed class MapRanges1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute on Create, so changing it
        /// changes which saved elements are read through Create and the name this node reports.
        /// </summary>
        internal const string ElementName = "MapRanges1DDBL";
        
        /// <summary>
        /// A map of LabVIEW terminal names to their corresponding alias names.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    
        /// <summary>
        /// The constructor.
        /// </summary>
        public MapRanges1DDBLNode()
        {
            // Target is parsed from a path with double-colon separators, while FunctionIdentifier
            // below keeps the same path with single colons as a plain string.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Map Ranges (1D DBL).gvi"));
        }
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
    
        /// <summary>
        /// Creates a MapRanges1DDBLNode.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static MapRanges1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new MapRanges1DDBLNode();
            // Init runs here, before the parser adds any children, so the default terminals
            // already exist when AddParsedComponent checks for duplicates.
            node.Init(elementCreateInfo);
            return node;
        }
    
        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            //L0
            var l0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, (float)(10 / 2.0)))
            {
                Usage = TerminalUsage.Optional
            };
            // Left-edge terminals sit at x = 0 with y = 5 + 10 × row, so L0 (row 0) is at y = 5,
            // L1 at 15 and L2 at 25.
            AddComponent(l0);

            //L1
            var l1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, (float)(10 / 2.0) + 1 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            AddComponent(l1); 

            //L2
            var l2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, (float)(10 / 2.0) + 2 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            AddComponent(l2); 

            //R0
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, (float)(10 / 2.0)))
            { 
                Usage = TerminalUsage.Optional
            }; 
            // Outputs use the same row formula on the right edge at x = 50, so R0, R1 and R2 line
            // up with L0, L1 and L2.
            AddComponent(r0); 

            //R1
            var r1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, (float)(10 / 2.0) + 1 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            AddComponent(r1); 

            //R2
            var r2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, (float)(10 / 2.0) + 2 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            AddComponent(r2); 

            //B0
            var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)){ Usage = TerminalUsage.Optional};
            // B0 and B1 sit on the bottom edge at y = 50, at x = 15 and x = 25.
            AddComponent(b0);

            //B1
            var b1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50)){ Usage = TerminalUsage.Optional};
            AddComponent(b1);

            //L4
            var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, (float)(10 / 2.0) + 4 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            // L4 and R4 use row 4, y = 5 + 40 = 45; no terminal in this node uses row 3 at y = 35.
            AddComponent(l4); 

            //R4
            var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, (float)(10 / 2.0) + 4 * 10))
            { 
                Usage = TerminalUsage.Optional
            }; 
            // R4 is the last of the ten terminals, so the layout call that follows runs with all
            // of them in place.
            AddComponent(r4); 

            //Layout terminals
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // As we create default terminals in Init here we have to remove them if the terminal with the same identifier was
            // parsed from an existing file.
            var parsedTerminal = component as NodeTerminal;
            // Components that are not a NodeTerminal skip the lookup and go straight to the base
            // class.
            if (parsedTerminal != null)
            {
                // Only the first default with the same TerminalIdentifier is removed, and a parsed
                // terminal with no match is simply added beside the defaults.
                var terminalWithTheSameIdentifier =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Remove the hard-coded terminal that was just created
                if (terminalWithTheSameIdentifier != null)
                {
                    RemoveComponent(terminalWithTheSameIdentifier);
                }
            }

            // Runs for every component after any removal, so a matched parsed terminal takes the
            // place of its default.
            base.AddParsedComponent(component);
        }
        
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The source and compilation classes share a name, which is why the compilation type
            // is written out in full.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapRanges1DDBLNode(this, null, terminalInfo);
        }   
        
        /// <summary>
        /// Getter for mapping LabVIEW terminal names to their corresponding alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only create the dictionary once
                if (_terminalAliases == null)
                {
                    // Built on the first read and stored in a static field, so every instance and
                    // every later read gets this same dictionary.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "pre-scaled low";
                    _terminalAliases["L2"] = "pre-scaled high";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["B0"] = "scaled low";
                    _terminalAliases["B1"] = "scaled high";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
            
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Ranges (1D DBL).gvi");
    }
    #endregion
}

#pragma warning restore 0419
