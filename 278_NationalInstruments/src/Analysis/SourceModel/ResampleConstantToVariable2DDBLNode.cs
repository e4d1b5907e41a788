/*
 * Models a multi-channel resampling node in the editor. Its signal input and its resampled output
 * are both two-dimensional double arrays. Create builds an instance and calls Init, which adds
 * nine required terminals at fixed positions and then lays out the node. When stored components
 * are read back, AddParsedComponent first removes any terminal that already holds the same
 * identifier. BuildDfirNode passes the node and its terminal info to a compile-side class of the
 * same name, and GetTerminalAliases maps each terminal identifier to a readable label.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	#region ResampleConstantToVariable2DDBLNode class

	/// <summary>
	/// The overload string and part metadata are the same in the complex and single-channel
	/// variants. The three classes differ in the data types of L0 and R0, in their element names
	/// and in their targets.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ResampleConstantToVariable2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This constant is both the XML local name returned by XmlElementName and the key of the
		/// parser factory attribute on Create, so the two stay in step only while both read it.
		/// </summary>
		internal const string ElementName = "ResampleConstantToVariable2DDBL";
		/// <summary>
		/// Because the field is static, it is filled on the first read of GetTerminalAliases and
		/// then shared by every instance of this class.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// This is the colon-separated form of the function path. The constructor parses its own
		/// double-colon literal instead of this field, so changing one string leaves the other as
		/// it was.
		/// </summary>
		internal readonly static string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable, multi-channel).gvi");
		
		public ResampleConstantToVariable2DDBLNode()
		{
			// Every instance points at the multi-channel function before any terminal exists,
			// whether it is built directly or through Create.
			this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable, multi-channel).gvi"));
		}

		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		// Create
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static ResampleConstantToVariable2DDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor does not call Init, so a node built here gets its terminals only
			// from the next call.
			ResampleConstantToVariable2DDBLNode result = new ResampleConstantToVariable2DDBLNode();
			result.Init(elementCreateInfo);
			return result;
		}

		// Init
		// Add terminals which should always be on this node
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base runs first so the terminal collection exists. Terminals are then placed on
			// four edges, each marked required: the left edge at x 0, the top at y 0, the right
			// edge at x 50 and the bottom at y 50.
			base.Init(elementCreateInfo);
			{
				// L0 takes a 2D double array. Its partner R0 sits on the right edge at the same y
				// of 5 and has the same type, while L1 and R1 at y 15 carry 1D arrays.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint((float)0, (float)5));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint((float)0, (float)15));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint((float)0, (float)45));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				// T0 is the only terminal on the top edge. B0 and B1 sit on the bottom edge at x
				// 15 and 25.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15, (float)0));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint((float)50, (float)5));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint((float)50, (float)15));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50, (float)45));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint((float)15, (float)50));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				// The layout call below runs only after all nine terminals are added, so it sees
				// the full set.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25, (float)50));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}

			// Re-layout using the layout method
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization); // Layout based on assumed future input values
		}
		

		protected override void AddParsedComponent(Element component)
		{
			// Components that are not terminals skip the identifier check and go straight to the
			// base.
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// Check if there is a terminal with the same identifier in the terminal collection,
				// this covers the case where the terminal exists but was edited on another version.
				NationalInstruments.SourceModel.Terminal terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				
				// If there is terminal to remove, last one wins and remove this one from the model
				if (terminalToRemove != null)
				{
					// Only the first match is removed, so one terminal is kept for each identifier
					// and the parsed one wins. For example, if Init already added L0, a parsed L0
					// replaces it.
					RemoveComponent(terminalToRemove);
				}
			}						
			// Make sure that any components we add to this node get added to the NodeTerminal collection
			base.AddParsedComponent(component);
		}

        /// <summary>
        /// The compile-side node is built from this source node and the given terminal info, with
        /// null as its second argument.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariable2DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// The keys are exactly the nine identifiers that Init assigns, so any terminal added or
        /// renamed there needs a matching entry here. For example, "R1" yields "timestamps".
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Entries are written only when the dictionary is first created, and later reads
                // return that same dictionary object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "time";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "resampled signal";
                    _terminalAliases["R1"] = "timestamps";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "FIR filter specifications";
                    _terminalAliases["B1"] = "anti-aliasing";
                }
                return _terminalAliases;
            }
        }
    }
	#endregion
}
