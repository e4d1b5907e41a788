/*
 * Models a complex single-channel resampling node in the editor. Its signal input and its
 * resampled output are one-dimensional complex double arrays, and the time input and timestamps
 * output stay real 1D arrays. Create builds an instance and runs Init, which adds nine required
 * terminals and then lays the node out. While stored components are parsed, AddParsedComponent
 * lets a parsed terminal replace an existing one with the same identifier. BuildDfirNode hands the
 * node to its compile-side counterpart, and GetTerminalAliases gives readable labels keyed by
 * terminal identifier.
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
	#region ResampleConstantToVariableCDBNode class

	/// <summary>
	/// These two attributes carry the same values as in the 2D and single-channel classes. Only the
	/// terminal types, the element name and the target set this class apart.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ResampleConstantToVariableCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This name is read by XmlElementName and by the parser factory attribute on Create, so
		/// saved elements and the factory stay matched through this one constant.
		/// </summary>
		internal const string ElementName = "ResampleConstantToVariableCDB";
		/// <summary>
		/// The static field stays null until GetTerminalAliases first runs, and after that it is
		/// shared by every instance.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// The constructor parses a separate double-colon literal rather than this colon-separated
		/// field, so the two paths must be edited together.
		/// </summary>
		internal readonly static string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable, complex single-channel).gvi");
		
		public ResampleConstantToVariableCDBNode()
		{
			// The target is set before Init adds any terminal, so even a node made without Create
			// names the complex single-channel function.
			this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable, complex single-channel).gvi"));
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
		public static ResampleConstantToVariableCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Terminals are added only by the Init call that follows, because the constructor sets
			// nothing but the target.
			ResampleConstantToVariableCDBNode result = new ResampleConstantToVariableCDBNode();
			result.Init(elementCreateInfo);
			return result;
		}

		// Init
		// Add terminals which should always be on this node
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// After the base runs, inputs go on the left edge at x 0, outputs on the right at x
			// 50, T0 on the top and B0 and B1 on the bottom. Every terminal is marked required.
			base.Init(elementCreateInfo);
			{
				// L0 and R0 at y 5 are the only complex-typed terminals in this class. Every other
				// data terminal uses real doubles.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint((float)0, (float)5));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				// L1 is a real 1D array even though the signal is complex, and R1 below mirrors
				// it.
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
				// T0 at x 15 on the top edge is a boolean, and so is B1 at x 25 on the bottom
				// edge.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15, (float)0));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint((float)50, (float)5));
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
				// This is the last of the nine additions, which must all be complete before the
				// layout call below runs.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25, (float)50));
				terminal.Usage = TerminalUsage.Required;
				
				base.AddComponent(terminal);
			}

			// Re-layout using the layout method
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization); // Layout based on assumed future input values
		}
		

		protected override void AddParsedComponent(Element component)
		{
			// The duplicate check applies only to terminals. Any other parsed element passes
			// straight to the base.
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// Check if there is a terminal with the same identifier in the terminal collection,
				// this covers the case where the terminal exists but was edited on another version.
				NationalInstruments.SourceModel.Terminal terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				
				// If there is terminal to remove, last one wins and remove this one from the model
				if (terminalToRemove != null)
				{
					// Removing the earlier match keeps identifiers unique. For example, a parsed
					// R4 replaces the R4 that Init added, instead of sitting beside it.
					RemoveComponent(terminalToRemove);
				}
			}						
			// Make sure that any components we add to this node get added to the NodeTerminal collection
			base.AddParsedComponent(component);
		}

        /// <summary>
        /// The compile-side class of the same name is built from this node and the terminal info,
        /// with null as its second argument.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// This gives the same labels as the other two classes because the identifiers and their
        /// roles match. For example, "L0" gives "signal" even though it is complex here.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The null check means the nine entries are written once. Every later call returns
                // the stored dictionary.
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
