/*
 * Defines the editor node for a Chebyshev bandpass filter that works on one complex double value,
 * with a complex double signal input and filtered output. The constructor fixes the target path,
 * and the parser factory builds the node and calls Init. Init creates ten terminals in a fixed
 * order and lays out the call once all of them exist. AddParsedComponent lets terminals read from
 * a saved file replace the defaults by identifier. BuildDfirNode creates the matching compilation
 * node, and GetTerminalAliases lazily fills a static map from terminal identifiers to readable
 * names.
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
    /// Shares its overload key and export metadata with the other two Chebyshev bandpass classes;
    /// the complex scalar signal type sets this one apart.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"),
        PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilterCDBNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {                     
               
        /// <summary>
        /// Must match the literal in the XmlParserFactoryMethod attribute, since saving writes this
        /// name and loading looks up the factory by that literal.
        /// </summary>
        internal const string ElementName = "ChebyshevBandpassFilterCDB";  

        //constructor
        public ChebyshevBandpassFilterCDBNode()
        {
            
            // FunctionIdentifier further down holds the same path with single colons instead of
            // double colons.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Chebyshev Bandpass Filter (Scalar CDB).gvi".NotLocalized());
            
        }
               
        //XmlElementName
        public override XName XmlElementName
        {
            get
            {
                // The namespace string here must equal the one in the factory attribute for a
                // saved node to round-trip.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        [XmlParserFactoryMethod("ChebyshevBandpassFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ChebyshevBandpassFilterCDBNode();
            // Terminals are only created by Init, so a node returned without this call would have
            // none.
            element.Init(elementCreateInfo);
            return element;
        }


        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, and the terminal components are added after it.
            base.Init(elementCreateInfo); 
            

            
            //L0
            NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "L0", new SMPoint(0.0f, 5.0f));
            // Only the signal input is Required. All other terminals are Optional.
            nodeTerminal1.Usage = TerminalUsage.Required;
            // Identifiers such as L0 are the keys of the alias table, so the two must change
            // together.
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
            // The order input is the only Int32 terminal. Low and high cutoff, sampling frequency
            // and passband ripple are Double.
            nodeTerminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal4);
            
            //T0
            NodeTerminal nodeTerminal5 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            // T0 is the one terminal at y 0; B0 and B1 are at y 50, with the L terminals at x 0
            // and the R terminals at x 50.
            nodeTerminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal5);
            
            //R0
            NodeTerminal nodeTerminal6 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "R0", new SMPoint(50.0f, 5.0f));
            // The filtered output has the same complex double type as L0 and the same y of 5.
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
            // L4 takes an error value in and R4 below gives one out, both at y 45.
            nodeTerminal9.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal9);
            
            //R4
            NodeTerminal nodeTerminal10 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal10);

            // Runs after the last terminal is added, so layout sees all ten terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.None);


           


        }        

		/// <summary>
		/// Loading adds parsed components after Init has already created default terminals.
		/// Removing the default with the same TerminalIdentifier first keeps identifiers unique, so
		/// the parsed terminal takes its place. If nothing matches, the parsed terminal is only
		/// added. Elements that are not NodeTerminal skip the check.
		/// </summary>
		protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A null result means no default terminal has this identifier, so nothing is
                // removed.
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
            // The compilation-side class with the same name receives this node and the terminal
            // info; the helper argument is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilterCDBNode(this, null, terminalInfo);
        }


        internal readonly static string FunctionIdentifier = "NI:Analysis:Filtering:Chebyshev Bandpass Filter (Scalar CDB).gvi".NotLocalized();

        static private IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Fills the static dictionary the first time it is read; later reads return that same
        /// instance without rebuilding it.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            
            get
            {
                if (_terminalAliases == null) 
                {
                    _terminalAliases = new Dictionary<string, string>();
                        
                    // There are ten keys, one for each terminal identifier used in Init.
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
