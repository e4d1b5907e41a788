/*
 * Defines a diagram node that runs a single-tone measurement on an array of complex double
 * waveforms. It gives the node a fixed set of terminals, an XML element name, readable names for
 * its terminals and a hook that turns it into a compiler node. Create builds the node and then
 * calls Init, which adds eleven terminals and lays out the method call. Terminals added later
 * through AddParsedComponent replace any existing terminal with the same identifier rather than
 * sitting beside it. GetTerminalAliases maps those same eleven identifiers to readable names and
 * is shared by every instance.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.DataTypes;
using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Registers the node under the overload key shown, and tags it with export metadata.
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Single Tone Measurements")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    sealed public class ToneMeasurementsSingleToneMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local name of the XML element. XmlElementName and the parser attribute on Create both
        /// pair it with the LabVIEW.VI namespace, so all three must change together.
        /// </summary>
        internal const string ElementName = "ToneMeasurementsSingleToneMultipleChannelCDB";
        /// <summary>
        /// Colon-separated function name, kept separate from the double-colon form that the
        /// constructor parses into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Single Tone Measurements N Chan (CDB).gvi");
        /// <summary>
        /// Stays null until GetTerminalAliases first runs, then is shared by all instances.
        /// </summary>
        static private IDictionary<string, string> _terminalAliases;

        public ToneMeasurementsSingleToneMultipleChannelCDBNode()
        {
            // Points the node at the measurement function it calls, parsed from the double-colon
            // qualified name.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Single Tone Measurements N Chan (CDB).gvi"));
        }
        /// <summary>
        /// Gets the XML element name used when the Element is persisted.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Instantiates an instance of this Element using passed in Element info.
        /// </summary>
        /// <param name="elementCreateInfo">An elementCreateInfo structure that has all of the context information for parsing the Element from Xml.</param>
        [XmlParserFactoryMethod(ElementName,  "http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsSingleToneMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            ToneMeasurementsSingleToneMultipleChannelCDBNode element = new ToneMeasurementsSingleToneMultipleChannelCDBNode();
            // Init runs after the constructor, so Target is already set when the base
            // initialization and terminal creation happen.
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Called when a new Element is created.
        /// </summary>
        /// <param name="elementCreateInfo">An elementCreateInfo structure that has all of the context information for creating the new Element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs sit on the left edge (x 0) and outputs on the right (x 50), with matching
            // rows: L0 at y 5 faces R0 at y 5, and L1 at y 15 faces R1. T terminals sit on the top
            // edge (y 0) at x 15, 25 and 35. Only this signal input is Required; every other
            // terminal is Optional.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint((float)0 , (float)5 ));
            L0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal center_frequency_Hz_ = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint((float)0 , (float)15 ));
            center_frequency_Hz_.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(center_frequency_Hz_);
            NodeTerminal frequency_width_Hz_ = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint((float)0 , (float)25 ));
            frequency_width_Hz_.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(frequency_width_Hz_);
            // Although it is placed on the top edge with the T outputs, T0 is an input.
            NodeTerminal T0 = new NodeTerminal(Direction.Input, NationalInstruments.Analysis.SourceModel.TypedefsForAnalysisNodes.ExportMode, "T0", new SMPoint((float)15 , (float)0 ));
            T0.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(T0);
            // Array-typed output, matching the array-typed signal input; R0 to R2 below are
            // likewise one-dimensional double arrays rather than scalars.
            NodeTerminal T1 = new NodeTerminal(Direction.Output, NationalInstruments.Analysis.SourceModel.TypedefsForAnalysisNodes.ArrayOfSpectrum, "T1", new SMPoint((float)25 , (float)0 ));
            T1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(T1);
            NodeTerminal R0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint((float)50 , (float)5 ));
            R0.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R1 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint((float)50 , (float)15 ));
            R1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(R1);
            NodeTerminal R2 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint((float)50 , (float)25 ));
            R2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(R2);
            // The error pair uses row y 45, below the measurement rows at y 5 to 25.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint((float)0 , (float)45 ));
            L4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(L4);
            // The exported signal has the same type as the L0 input.
            NodeTerminal T2 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.ComplexDoubleAnalogWaveformArray1D, "T2", new SMPoint((float)35 , (float)0 ));
            T2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(T2);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50 , (float)45 ));
            R4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(R4);
            // Runs only after all eleven terminals exist, so the layout sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called by the framework when a component is added.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
        	// Only NodeTerminal components take part in the replacement; anything else goes
        	// straight to the base class.
        	NodeTerminal parsedTerminal = component as NodeTerminal;
        	if (parsedTerminal != null)
        	{
        		// Say Init has already made L1 and a parsed L1 then arrives. The existing L1 is
        		// removed first, so the node never holds two terminals with one identifier.
        		Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            // The base add runs in every case, including when no match was found.
            base.AddParsedComponent(component);
        }

         /// <summary>
        /// Gets the aliased names for each terminal.
        /// </summary>
        /// <returns>Dictionary with terminal ID as key and alias name as value</returns>
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read only. Later reads return the same
                // object, so any change a caller makes is seen by all callers.
                if (_terminalAliases == null)
                {
                    // The keys are exactly the eleven identifiers created in Init. The values are
                    // the names shown for them.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "center frequency";
                    _terminalAliases["L2"] = "frequency width";
                    _terminalAliases["T0"] = "export mode";
                    _terminalAliases["T1"] = "exported spectrum";
                    _terminalAliases["R0"] = "amplitude";
                    _terminalAliases["R1"] = "frequency";
                    _terminalAliases["R2"] = "phase";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "exported signal";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Builds the dfir node for this node.
        /// </summary>
         public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this source node, null as its second argument, and the
            // terminal info; the helper is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsSingleToneMultipleChannelCDBNode(this, null, terminalInfo);
        } 
    }
}
