/*
 * Describes a diagram node that bins scalar double values into a continuous histogram and passes
 * the work to a compilation node. The constructor sets the call target, and the parser factory
 * Create runs Init, which adds eleven terminals at fixed positions before layout.
 * AddParsedComponent replaces a default terminal when a parsed terminal has the same identifier.
 * GetTerminalAliases maps each identifier to a display name.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.Restricted.LabVIEW.Analysis;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Bins scalar values into a histogram.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramContinuous")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class HistogramContinuousDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The Element name for this type.
		/// </summary>
		internal const string ElementName = "HistogramContinuousDBL";

		/// <summary>
		/// Constructs a new HistogramContinuousDBLNode.
		/// </summary>
		public HistogramContinuousDBLNode() : base()
		{
			// This target uses double-colon separators, unlike the single-colon
			// FunctionIdentifier, and names the scalar double variant.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Histogram (continuous)(Scalar DBL).gvi"));
		}
 		/// <summary>
 		/// Identifies this methodcall.
 		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Histogram (continuous)(Scalar DBL).gvi");
		/// <summary>
		/// The XmlElementName for this type.
		/// </summary>
		public override XName XmlElementName
		{
			get {return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");}
		}
		
		/// <summary>
		/// Instantiate a HistogramContinuousDBLNode from the specified information.
		/// </summary>
		/// <param name="elementCreateInfo">The information required for deserializing a HistogramContinuousDBLNode.</param>
		/// <returns>The new HistogramContinuousDBLNode Element instance.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static HistogramContinuousDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			HistogramContinuousDBLNode node = new HistogramContinuousDBLNode();
			// Init adds the terminals, so Create is the path that yields a fully wired node; the
			// constructor alone only sets Target.
			node.Init(elementCreateInfo);
			return node;
		}
		
		/// <inheritdoc />
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
 			// call base init method
			base.Init(elementCreateInfo);
			
			// Three inputs are Control: the signal L0, the maximum L2 and the minimum L3. The bin
			// count L1, reset T0, output representation T1 and inclusion B0 are Optional.
			NodeTerminal leftTerminal_0 = new NodeTerminal(Direction.Input,PFTypes.Double,"L0",new SMPoint(0f,5f));
			leftTerminal_0.Usage = TerminalUsage.Control;
			AddComponent(leftTerminal_0);

			// The bin count is the only Int32 terminal, while signal, maximum and minimum are
			// doubles.
			NodeTerminal leftTerminal_1 = new NodeTerminal(Direction.Input,PFTypes.Int32,"L1",new SMPoint(0f,15f));
			leftTerminal_1.Usage = TerminalUsage.Optional;
			AddComponent(leftTerminal_1);

			NodeTerminal leftTerminal_2 = new NodeTerminal(Direction.Input,PFTypes.Double,"L2",new SMPoint(0f,25f));
			leftTerminal_2.Usage = TerminalUsage.Control;
			AddComponent(leftTerminal_2);

			NodeTerminal leftTerminal_3 = new NodeTerminal(Direction.Input,PFTypes.Double,"L3",new SMPoint(0f,35f));
			leftTerminal_3.Usage = TerminalUsage.Control;
			AddComponent(leftTerminal_3);

			NodeTerminal topTerminal_0 = new NodeTerminal(Direction.Input,PFTypes.Boolean,"T0",new SMPoint(15f,0f));
			topTerminal_0.Usage = TerminalUsage.Optional;
			AddComponent(topTerminal_0);

			NodeTerminal topTerminal_1 = new NodeTerminal(Direction.Input,TypedefsForAnalysisNodes.OutputRepresentation,"T1",new SMPoint(25f,0f));
			topTerminal_1.Usage = TerminalUsage.Optional;
			AddComponent(topTerminal_1);

			// The histogram output R0 and the samples-outside output B2 use analysis typedefs
			// rather than primitive types.
			NodeTerminal rightTerminal_0 = new NodeTerminal(Direction.Output,TypedefsForAnalysisNodes.Histogram,"R0",new SMPoint(50f,5f));
			rightTerminal_0.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_0);

			NodeTerminal bottomTerminal_0 = new NodeTerminal(Direction.Input,TypedefsForAnalysisNodes.Inclusion,"B0",new SMPoint(15f,50f));
			bottomTerminal_0.Usage = TerminalUsage.Optional;
			AddComponent(bottomTerminal_0);

			// The error terminals sit on the row at y 45, with L4 as the input on the left and R4
			// as the output on the right.
			NodeTerminal leftTerminal_4 = new NodeTerminal(Direction.Input,PFTypes.Error,"L4",new SMPoint(0f,45f));
			leftTerminal_4.Usage = TerminalUsage.Optional;
			AddComponent(leftTerminal_4);

			NodeTerminal rightTerminal_4 = new NodeTerminal(Direction.Output,PFTypes.Error,"R4",new SMPoint(50f,45f));
			rightTerminal_4.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_4);

			NodeTerminal bottomTerminal_2 = new NodeTerminal(Direction.Output,TypedefsForAnalysisNodes.SamplesOutside,"B2",new SMPoint(35f,50f));
			bottomTerminal_2.Usage = TerminalUsage.Optional;
			AddComponent(bottomTerminal_2);

			// Layout runs after all eleven terminals have been added.
			LayoutMethodCall();
		}

		/// <inheritdoc />
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal whose identifier matches one from Init replaces it, so each
			// identifier stays unique; for example, a parsed B2 removes the default B2 at (35,
			// 50). Components that are not terminals pass straight through.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				var foundTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (foundTerminal != null)
				{
					RemoveComponent(foundTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		
		#pragma warning disable 1591
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Returns a new compilation node bound to this source node and the given terminal info
			// on each call.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramContinuousDBLNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// This is a shared static table. It is filled on the first read, and the same mutable
		/// dictionary is returned after that.
		/// </summary>
		static IDictionary<string, string> _terminalAliases = null;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get 
			{ 
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// There are eleven keys, one per terminal created in Init. L2 is "maximum" at
					// y 25 and L3 is "minimum" at y 35, so maximum sits above minimum on the left
					// edge.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "number of bins";
					_terminalAliases["L2"] = "maximum";
					_terminalAliases["L3"] = "minimum";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["T1"] = "output representation";
					_terminalAliases["R0"] = "histogram";
					_terminalAliases["B0"] = "inclusion";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "samples outside";
				}
				return _terminalAliases;
			}
		}
 		#pragma warning restore 1591 
	}
}
