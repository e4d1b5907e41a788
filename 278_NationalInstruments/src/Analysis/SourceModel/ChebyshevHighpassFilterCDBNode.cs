/*
 * Defines the scalar complex-double variant of the Chebyshev highpass filter node, with terminals
 * L0 and R0 typed ComplexDouble. The constructor sets Target, and Create then calls Init, which
 * adds the same nine terminal identifiers and positions as the other variants before calling
 * layout. During parsing, AddParsedComponent swaps out any terminal whose identifier matches a
 * parsed one, so saved terminals take the place of the defaults. BuildDfirNode passes the node to
 * a compilation node of the same class name, and GetTerminalAliases lazily builds the
 * identifier-to-display-name table.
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
    public sealed class ChebyshevHighpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name given in the XmlParserFactoryMethod attribute below, since
        /// saving writes this name and parsing looks up the factory by that literal.
        /// </summary>
        internal const string ElementName = "ChebyshevHighpassFilterCDB";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Highpass Filter (Scalar CDB).gvi");

        public ChebyshevHighpassFilterCDBNode()
        {
            // Written with double colons, while FunctionIdentifier holds the single-colon form of
            // the same path.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Highpass Filter (Scalar CDB).gvi"));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("ChebyshevHighpassFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevHighpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ChebyshevHighpassFilterCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }
		
		/// <inheritdoc />
		protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added, and LayoutMethodCall runs
            // only after all nine are in place.
            base.Init(elementCreateInfo);
            
            // L0 is the only Required terminal. The complex signal enters at the left edge and
            // leaves at R0 on the right edge (x 50), and both use the same y of 5 so they line up.
            var terminalL0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5));
            terminalL0.Usage = TerminalUsage.Required;
            this.AddComponent(terminalL0);
            var terminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminalL1.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalL1);
            var terminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminalL3.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalL3);
            var terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminalT0.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalT0);
            var terminalR0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5));
            terminalR0.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalR0);
            // B0 and B1 share y 50 on the bottom edge and are 10 apart in x, which keeps them from
            // overlapping.
            var terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            terminalB0.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalB0);
            var terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminalB1.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalB1);
            var terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminalL4.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalL4);
            var terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalR4.Usage = TerminalUsage.Normal;
            this.AddComponent(terminalR4);
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
		
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Comparing by TerminalIdentifier, not by reference, is what catches the default
				// terminal from Init. For example, when a saved R4 is parsed, Init's R4 is removed
				// before the parsed one is added.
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
            // Builds a fresh compilation node on each call from this node and the terminal info,
            // with null as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevHighpassFilterCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static, so one table is shared by every instance of this class; it stays null until the
        /// first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Provides access to the terminal-to-friendly-name translations
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only when still null, so the entries are added once and later reads
                // return the cached dictionary unchanged.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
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
