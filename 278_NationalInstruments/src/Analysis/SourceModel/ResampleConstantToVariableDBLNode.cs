/*
 * Models a single-channel resampling node in the editor, where every data terminal is a
 * one-dimensional double array. Create builds the node and runs Init, which adds nine required
 * terminals at fixed edge positions and then calls the layout method. During parsing,
 * AddParsedComponent drops an existing terminal whose identifier matches the one being parsed, so
 * the parsed terminal takes its place. BuildDfirNode turns the node into its compile-side
 * counterpart, and GetTerminalAliases supplies a readable label for each terminal identifier.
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
	#region ResampleConstantToVariableDBLNode class

	/// <summary>
	/// The overload string and part metadata match the 2D and complex classes. This variant differs
	/// from them in its terminal types, element name and target.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ResampleConstantToVariableDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Both XmlElementName and the parser factory attribute on Create use this name, so
		/// renaming it affects saving and parsing together.
		/// </summary>
		internal const string ElementName = "ResampleConstantToVariableDBL";
		/// <summary>
		/// This cache is filled lazily by GetTerminalAliases and shared by all instances because it
		/// is static.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// This is not the value the constructor parses. The constructor uses its own double-colon
		/// literal, so the two paths need separate edits.
		/// </summary>
		internal readonly static string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable, single-channel).gvi");
		
		public ResampleConstantToVariableDBLNode()
		{
			// The target is fixed in the constructor, so it is in place even before Init adds any
			// terminal.
			this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable, single-channel).gvi"));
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
		public static ResampleConstantToVariableDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			// A bare constructor call would leave the node without terminals. Create adds them by
			// calling Init right away.
			ResampleConstantToVariableDBLNode result = new ResampleConstantToVariableDBLNode();
			result.Init(elementCreateInfo);
			return result;
		}

		// Init
		// Add terminals which should always be on this node
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base runs before any terminal is added. Inputs then go on the left edge at x 0
			// and outputs on the right at x 50, at y 5, 15 and 45, with T0 on top and B0 and B1
			// below, all required.
			base.Init(elementCreateInfo);
			{
				// L0 and L1 share the 1D double type here, so only their identifiers and positions
				// tell signal and time apart.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint((float)0, (float)5));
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
				// T0 is a boolean on the top edge at x 15. B1, also a boolean, is on the bottom
				// edge at x 25.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15, (float)0));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint((float)50, (float)5));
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
				// B0 takes the filter specification typedef, the only terminal here that is not a
				// platform type.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint((float)15, (float)50));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				// After this ninth terminal, the layout call below runs with the full set in
				// place.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25, (float)50));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}

			// Re-layout using the layout method
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization); // Layout based on assumed future input values
		}
		

		protected override void AddParsedComponent(Element component)
		{
			// The replacement check runs only for terminals. Other parsed elements are added
			// unchanged.
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// Check if there is a terminal with the same identifier in the terminal collection,
				// this covers the case where the terminal exists but was edited on another version.
				NationalInstruments.SourceModel.Terminal terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				
				// If there is terminal to remove, last one wins and remove this one from the model
				if (terminalToRemove != null)
				{
					// Only the first terminal with the same identifier is removed. For example, if
					// Init added L1, a parsed L1 replaces it, leaving a single L1.
					RemoveComponent(terminalToRemove);
				}
			}						
			// Make sure that any components we add to this node get added to the NodeTerminal collection
			base.AddParsedComponent(component);
		}

        /// <summary>
        /// The compile-side node is made from this node and the terminal info, passing null as its
        /// second argument.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// The dictionary has one entry for each identifier used in Init. For example, "B1" yields
        /// "anti-aliasing".
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The null check means the entries are built on the first call only. Every later
                // call returns that same instance.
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
