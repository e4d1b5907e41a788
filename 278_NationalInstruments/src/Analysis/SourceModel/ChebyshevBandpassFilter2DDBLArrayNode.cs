/*
 * Defines the editor node for a Chebyshev bandpass filter whose signal input and filtered output
 * are 2D double arrays. It sets the call target and the XML element name used to save and load the
 * node. The parser factory constructs the node and then runs Init, which adds ten terminals and
 * lays out the call. While a saved diagram is read, AddParsedComponent swaps each default terminal
 * for the parsed one with the same identifier. BuildDfirNode hands the node to a compilation class
 * of the same name, and a static table gives each terminal identifier a readable alias.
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
    /// The overload key and export metadata are identical in all three Chebyshev bandpass node
    /// classes here. Only the signal data type and the target file differ between them.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"),
        PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilter2DDBLArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {                     
               
        /// <summary>
        /// The XmlElementName getter returns this value, and the parser factory attribute below
        /// repeats it as a literal. The two must stay equal, or a saved node will not map back to
        /// this class when it is loaded.
        /// </summary>
        internal const string ElementName = "ChebyshevBandpassFilter2DDBLArray";  

        //constructor
        public ChebyshevBandpassFilter2DDBLArrayNode()
        {
            
            // The Target path uses double-colon separators, while FunctionIdentifier below spells
            // the same path with single colons.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Chebyshev Bandpass Filter NChan (DBL).gvi".NotLocalized());
            
        }
               
        //XmlElementName
        public override XName XmlElementName
        {
            get
            {
                // Uses the same namespace string as the XmlParserFactoryMethod attribute, so
                // writing and reading agree on the element's full name.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        [XmlParserFactoryMethod("ChebyshevBandpassFilter2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ChebyshevBandpassFilter2DDBLArrayNode();
            // Init must run before the node is returned, because terminals are only created there
            // and not in the constructor.
            element.Init(elementCreateInfo);
            return element;
        }


        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs first, so the terminals below are added to a node that
            // is already set up.
            base.Init(elementCreateInfo); 
            

            
            //L0
            NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "L0", new SMPoint(0.0f, 5.0f));
            // The 2D signal input is the only Required terminal.
            nodeTerminal1.Usage = TerminalUsage.Required;
            // Each terminal's identifier string is also a key in GetTerminalAliases; renaming one
            // needs the matching alias entry changed.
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
            // The order terminal is Int32, while the other numeric inputs are Double.
            nodeTerminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal4);
            
            //T0
            NodeTerminal nodeTerminal5 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            // The Boolean reset input is placed at y 0 and the two B terminals at y 50, while the
            // L terminals sit at x 0 and the R terminals at x 50.
            nodeTerminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal5);
            
            //R0
            NodeTerminal nodeTerminal6 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "R0", new SMPoint(50.0f, 5.0f));
            // The output shares y 5 with L0 and has the same 2D double array type, so data passes
            // straight across.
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
            // The error input L4 and error output R4 share y 45, the lowest row of the L and R
            // terminals.
            nodeTerminal9.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal9);
            
            //R4
            NodeTerminal nodeTerminal10 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal10);

            // Layout runs once, after all ten terminals exist, so the positions set above are
            // final before it runs.
            LayoutMethodCall(MethodCallSignatureChangeReason.None);


           


        }        

		/// <summary>
		/// Replaces a terminal created in Init with the parsed copy from the saved file. Without
		/// the removal, a loaded node would hold two terminals with one identifier. A parsed
		/// terminal whose identifier matches none is simply added, and components that are not
		/// terminals pass straight to the base.
		/// </summary>
		protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // FirstOrDefault gives null when no terminal matches, so the removal is skipped.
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
            // Passes this source node and the terminal info to the compilation node; the helper
            // argument is not forwarded.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }


        internal readonly static string FunctionIdentifier = "NI:Analysis:Filtering:Chebyshev Bandpass Filter NChan (DBL).gvi".NotLocalized();

        static private IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Builds the alias table on the first get and returns the same static instance on every
        /// later call, shared by all nodes of this class.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            
            get
            {
                if (_terminalAliases == null) 
                {
                    _terminalAliases = new Dictionary<string, string>();
                        
                    // One entry for each of the ten terminals created in Init, keyed by the
                    // identifier given there.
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
