/*
 * Defines the editor node for a Chebyshev bandpass filter on one double value, whose signal input
 * and filtered output are both Double. The parser factory calls the constructor, which sets the
 * target, and then Init, which adds ten terminals and lays out the call. When a saved diagram is
 * loaded, AddParsedComponent removes the default terminal with the parsed terminal's identifier,
 * so the parsed one replaces it. BuildDfirNode turns the node into its compilation counterpart,
 * and a lazily built static dictionary gives every terminal identifier a readable name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.VI;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{ 
    /// <summary>
    /// Carries the same overload key and export metadata as the 2D array and complex variants, so
    /// all three share one key.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"),
        PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilterDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {                     
               
        /// <summary>
        /// The factory attribute below repeats this name as a literal. Changing only one of them
        /// would stop saved nodes from loading as this class.
        /// </summary>
        internal const string ElementName = "ChebyshevBandpassFilterDBL";  

        //constructor
        public ChebyshevBandpassFilterDBLNode()
        {
            
            // Has the same path text as FunctionIdentifier, but with double-colon separators.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Chebyshev Bandpass Filter (Scalar DBL).gvi".NotLocalized());
            
        }
               
        //XmlElementName
        public override XName XmlElementName
        {
            get
            {
                // This namespace matches the one in the factory attribute, which reading depends
                // on.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        [XmlParserFactoryMethod("ChebyshevBandpassFilterDBL", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ChebyshevBandpassFilterDBLNode();
            // The constructor adds no terminals; Init, called here, adds all ten.
            element.Init(elementCreateInfo);
            return element;
        }


        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class initializes before any terminal is added.
            base.Init(elementCreateInfo); 
            

            
            //L0
            NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0.0f, 5.0f));
            // The signal input is the only terminal marked Required. Every other terminal is
            // Optional.
            nodeTerminal1.Usage = TerminalUsage.Required;
            // L0 and the other identifiers double as keys in GetTerminalAliases.
            this.AddComponent(nodeTerminal1);
            
            //L1
            NodeTerminal nodeTerminal2 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            nodeTerminal2.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal2);
            
            //L2
            NodeTerminal nodeTerminal3 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
            nodeTerminal3.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal3);
            
            //L3
            NodeTerminal nodeTerminal4 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            // The order terminal is Int32; every other numeric input here is Double, including the
            // signal.
            nodeTerminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal4);
            
            //T0
            NodeTerminal nodeTerminal5 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            // Coordinates: L terminals use x 0, R terminals x 50, T0 y 0, and B0 and B1 y 50.
            nodeTerminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal5);
            
            //R0
            NodeTerminal nodeTerminal6 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "R0", new SMPoint(50.0f, 5.0f));
            // The output matches L0 in type (Double) and in its y of 5.
            nodeTerminal6.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal6);
            
            //B0
            NodeTerminal nodeTerminal7 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            nodeTerminal7.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal7);
            
            //B1
            NodeTerminal nodeTerminal8 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f));
            nodeTerminal8.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal8);
            
            //L4
            NodeTerminal nodeTerminal9 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            // The error pair L4 and R4 both use y 45.
            nodeTerminal9.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal9);
            
            //R4
            NodeTerminal nodeTerminal10 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal10);

            // Called once, with all terminals already added and positioned.
            LayoutMethodCall(MethodCallSignatureChangeReason.None);


           


        }        

		/// <summary>
		/// A parsed terminal replaces the Init default with the same TerminalIdentifier; without
		/// the removal, loading would leave duplicate identifiers. Unmatched terminals are added as
		/// they are, and other elements go straight to the base.
		/// </summary>
		protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // When no terminal shares the identifier, FirstOrDefault returns null and the
                // removal is skipped.
                var terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    this.RemoveComponent(terminal);
                }
            }

            base.AddParsedComponent(component);
        }
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node from this source node and the terminal info, without
            // using the helper.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilterDBLNode(this, null, terminalInfo);
        }


        internal readonly static string FunctionIdentifier = "NI:Analysis:Filtering:Chebyshev Bandpass Filter (Scalar DBL).gvi".NotLocalized();

        static private IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Lazily creates the map on the first read and returns that one static instance to every
        /// caller afterwards.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            
            get
            {
                if (_terminalAliases == null) 
                {
                    _terminalAliases = new Dictionary<string, string>();
                        
                    // One entry for each of the ten terminals, keyed exactly as in Init.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }       
    }
}
