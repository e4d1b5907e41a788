/*
 * Represents a diagram node for the complex-valued array form of an inverse Chebyshev highpass
 * filter. The constructor points Target at the filter's gvi. Create is the XML parser's factory:
 * it builds the node and runs Init, which adds nine default terminals and then lays the node out.
 * When a saved node is read, AddParsedComponent lets each saved terminal replace the default
 * terminal that has the same identifier, so the node never holds two. BuildDfirNode passes the
 * node and its terminal info to a compilation-side class of the same name, and GetTerminalAliases
 * maps each terminal identifier to its display name in a dictionary shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Inverse Chebyshev Highpass Filter (CDB).gvi VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevHighpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Initializes a new instance of the InverseChebyshevHighpassFilterCDBArrayNode element.
        /// </summary>
        public InverseChebyshevHighpassFilterCDBArrayNode()
        {
            // The double-colon path parsed here names the gvi this node calls, and the text is
            // marked not localized so it stays fixed.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Highpass Filter (CDB).gvi"));
        }

        /// <summary>
        /// Gets the XML element name of the VINode class.
        /// </summary>
        public override XName XmlElementName
        {
            // Uses the same ElementName and namespace string as the factory attribute on Create,
            // so a node saved under this name is read back through Create into this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method for creating an instance of the InverseChebyshevHighpassFilterCDBArrayNode.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        /// <returns>InverseChebyshevHighpassFilterCDBArrayNode.</returns>
        [XmlParserFactoryMethod(InverseChebyshevHighpassFilterCDBArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevHighpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            InverseChebyshevHighpassFilterCDBArrayNode createdItem = new InverseChebyshevHighpassFilterCDBArrayNode();
            // Init has to run here because only Init adds terminals; without it, saved terminals
            // would have no defaults to replace and a new node would have no terminals at all.
            createdItem.Init(elementCreateInfo);
            return createdItem;
        }

        /// <summary>
        /// Called to initialize a node when it is added to the diagram.
        /// </summary>
        /// <param name="elementCreateInfo">Initialization context information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
            
            // Each position follows from the identifier: L terminals sit at x 0, R at x 50, T at y
            // 0 and B at y 50, and the digit steps in 10-unit slots. For example, L3 is at y 5 + 3
            // × 10 = 35. No L2 or B1 is created. L0 is the only Required terminal, and every other
            // terminal is Recommended.
            NodeTerminal nodeTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0.0f, 5.0f));
            nodeTerminal0.Usage = TerminalUsage.Required;
            AddComponent(nodeTerminal0);
            
            NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            nodeTerminal1.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal1);
            
            NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            nodeTerminal2.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal2);
            
            NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            nodeTerminal3.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal3);
            
            // R0 sits opposite L0 at the same y of 5 and has the same complex array type as the
            // input signal.
            NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50.0f, 5.0f));
            nodeTerminal4.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal4);
            
            // Bottom terminals use x = 15 + 10 × digit, so B0 is at 15 and B2 is at 35.
            NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            nodeTerminal5.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal5);
            
            // The error input L4 and the error output R4 share y 45, so they mirror each other
            // across the node.
            NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            nodeTerminal6.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal6);
            
            NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal7.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal7);
            
            NodeTerminal nodeTerminal8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            nodeTerminal8.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal8);

            // Layout runs once, after all nine terminals exist, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds a component to the node. Should be called only from the Parser.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // A component that is not a NodeTerminal skips the check and goes straight to the base
            // method.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals match by TerminalIdentifier alone, and Init adds at most one terminal
                // per identifier. For example, a saved L1 finds the default L1 from Init, which is
                // removed before the saved L1 is added.
                Terminal overlappingTerminal = Terminals.FirstOrDefault((t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (overlappingTerminal != null)
                {
                    RemoveComponent(overlappingTerminal);
                }
            }
            // Because removal happens before this call, each identifier keeps one terminal; a
            // saved identifier that Init never creates is simply added.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for the current node instance.
        /// </summary>
        /// <param name="terminalInfo">Information about the terminals for this node.</param>
        /// <param name="helper">The node builder helper.</param>
        /// <returns>The DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // This source node and the caller's terminalInfo go straight to the compilation-side
            // constructor.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevHighpassFilterCDBArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary containing LabVIEW's names for the node's terminals.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read and kept in a static field, so every
                // instance and every later call get the same dictionary object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys match the identifiers that Init gives its terminals, with one entry per
                    // terminal and nine in all.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
        
        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create; changing it changes the
        /// name under which nodes are saved and looked up during parsing.
        /// </summary>
        internal const string ElementName = "InverseChebyshevHighpassFilterCDBArray";
        /// <summary>
        /// Names the filter function with single-colon separators, unlike the double-colon path
        /// parsed into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Highpass Filter (CDB).gvi");
        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    }
}
