/*
 * Defines the analog waveform variant of the Chebyshev highpass filter node, whose L0 input and R0
 * output carry DoubleAnalogWaveform values. Create runs the constructor, which sets Target, and
 * then Init, which adds eight terminals and lays them out. Unlike the array and scalar variants,
 * this node adds no B0 terminal, and its alias table has no B0 entry. The display names are public
 * constants, which GetTerminalAliases uses for its values. AddParsedComponent keeps one terminal
 * per identifier while parsing, and BuildDfirNode creates the compilation node of the same class
 * name.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Highpass Filter")]
    public sealed class ChebyshevHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Has to stay equal to the literal in the XmlParserFactoryMethod attribute on Create,
        /// which is how a saved element of this name is turned back into this node.
        /// </summary>
        internal const string ElementName = "ChebyshevHighpassFilterSingleChannel";
        /// <summary>
        /// The single-colon form of the path that the constructor parses into Target with double
        /// colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Highpass Filter (Waveform).gvi");

        public ChebyshevHighpassFilterSingleChannelNode()
        {
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Highpass Filter (Waveform).gvi"));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("ChebyshevHighpassFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevHighpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ChebyshevHighpassFilterSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// Display names for the terminals; GetTerminalAliases uses them as values, so changing one
        /// here changes the name it reports for that identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        public const string OrderTerminalName = "order";
        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string PassbandRippleTerminalName = "passband ripple";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
		
		/// <inheritdoc />
		protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // Each local variable name differs from the identifier string its terminal gets, and
            // the identifier string is what the alias table and the parse-time match use. L0 is
            // Required and all the others are Normal.
            var terminalx = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            terminalx.Usage = TerminalUsage.Required;
            this.AddComponent(terminalx);
            var terminalfc = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminalfc.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalfc);
            var terminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminalL3.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalL3);
            var terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminalT0.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalT0);
            var terminaly = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            terminaly.Usage = TerminalUsage.Normal;
            this.AddComponent(terminaly);
            // Only B1 is placed on the bottom edge, at the same position B1 has in the other
            // variants; no terminal is created at B0's spot.
            var terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminalB1.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalB1);
            var terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminalL4.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalL4);
            var terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalR4.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalR4);
            // Called after the eight terminals are added, so layout covers all of them.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
		
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal whose identifier matches one Init made, for example L3,
				// replaces it; otherwise both would share the identifier. A parsed terminal with
				// an identifier Init never made finds no match and is simply added.
				var conflictingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

				if (conflictingTerminal != null)
				{
					this.RemoveComponent(conflictingTerminal);
				}
			}

			base.AddParsedComponent(component);
		}

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node, null, and the terminal info to the compilation node constructor.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Null until GetTerminalAliases is first read, and shared by every instance of this class
        /// from then on.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Provides access to the terminal-to-friendly-name translations
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only on the first read. The eight keys match the identifiers from Init,
                // and there is no B0 key because this variant has no B0 terminal.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["B1"] = PassbandRippleTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
