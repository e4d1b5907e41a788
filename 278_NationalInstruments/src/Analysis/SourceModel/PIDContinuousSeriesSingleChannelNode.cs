using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents an instance of the Analysis PID Continuous Series (DBL).gvi VI.
	/// </summary>
	[ExportOverloadInformation("NI:Control:PID:PID:Series")]
	public sealed class PIDContinuousSeriesSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The element name for this node type.
		/// </summary>
		internal const string ElementName = "PIDContinuousSeriesSingleChannel";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Setpoint"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string SetpointTerminalName = "setpoint";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="ProcessVariable"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string ProcessVariableTerminalName = "process variable";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="PIDGains"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string PIDGainsTerminalName = "PID gains";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="OutputRange"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string OutputRangeTerminalName = "output range";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Reset"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string ResetTerminalName = "reset";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="ManualControl"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string ManualControlTerminalName = "manual control";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Output"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string OutputTerminalName = "output";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Error"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string ErrorTerminalName = "error";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Actions"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string ActionsTerminalName = "actions";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="Dt"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string DtTerminalName = "dt";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="SetpointWeighting"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string SetpointWeightingTerminalName = "setpoint weighting";
		
		/// <summary>
		/// The <see cref="IElement"/> name for the <see cref="FeedforwardInput"/> <see cref="IConnectable"/> port.
		/// </summary>
		public const string FeedforwardInputTerminalName = "feedforward input";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PIDContinuousSeriesSingleChannelNode"/> class.
		/// </summary>
		public PIDContinuousSeriesSingleChannelNode()
			: base()
		{
			// Target uses "::" separators while FunctionIdentifier below uses ":"; both name the
			// same controller, so keep them in step if either is renamed.
			this.Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PID Continuous Series (DBL).gvi".NotLocalized());
		}
		
		/// <summary>
		/// Gets the function identifier for this type.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PID Continuous Series (DBL).gvi".NotLocalized();
		
		/// <inheritdoc />
		public override XName XmlElementName
		{
			get
			{
				// Must match ElementName and the XmlParserFactoryMethod name on Create, or saved
				// files will not load back into this node type.
				return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <summary>
		/// Instantiates a new instance of the <see cref="PIDContinuousSeriesSingleChannelNode"/> 
		/// class based on the values in the <paramref name="elementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> to 
		/// use to create the new <see cref="PIDContinuousSeriesSingleChannelNode"/> instance.</param>
		/// <returns>A new instance of the <see cref="PIDContinuousSeriesSingleChannelNode"/> class.</returns>
		[XmlParserFactoryMethod("PIDContinuousSeriesSingleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PIDContinuousSeriesSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init is separate from the constructor so the factory can supply the create info
			// before the default terminals are built.
			PIDContinuousSeriesSingleChannelNode node = new PIDContinuousSeriesSingleChannelNode();
			node.Init(elementCreateInfo);
			return node;
		}
		
		/// <summary>
		/// Performs additional initialization (after <see cref="IElement.Init(IElementCreateInfo)"/>).
		/// </summary>
		/// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> defining the settings of the new element instance.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base initialization runs first so the default terminals are added to a fully set-up
			// node.
			base.Init(elementCreateInfo);
			
			// create default terminals
			var setpointIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
			// Single channel, so every terminal is a scalar or a single typedef value; the
			// identifiers and positions match the parallel nodes, so saved layouts line up.
			var processVariableIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required };
			var pIDGainsIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDGains, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required };
			var outputRangeIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
			var resetIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
			var manualControlIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint(25, 0)) { Usage = TerminalUsage.Optional };
			var outputOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
			var errorOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional };
			var actionsOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional };
			// dt is required here as on the parallel nodes.
			var dtIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Required };
			var setpointWeightingIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDSetpointWeighting, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Optional };
			var feedforwardInputIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "T2", new SMPoint(35, 0)) { Usage = TerminalUsage.Optional };
	
			// The add order sets the default terminal order; a parsed terminal that replaces one
			// of these goes through AddParsedComponent.
			AddComponent(setpointIn);
			AddComponent(processVariableIn);
			AddComponent(pIDGainsIn);
			AddComponent(outputRangeIn);
			AddComponent(resetIn);
			AddComponent(manualControlIn);
			AddComponent(outputOut);
			AddComponent(errorOut);
			AddComponent(actionsOut);
			AddComponent(dtIn);
			AddComponent(setpointWeightingIn);
			AddComponent(feedforwardInputIn);
			// Relays out the connector once, after all twelve terminals are added.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			// Non-terminal components skip the replacement step and go straight to the base class.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// The default terminal is ordered a certain way,but new client data could get ordered incorrectly.
				// Removing the terminal which will get replaced with the new client data will fix this. 
				Terminal updatedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				// No match means the saved terminal has no default counterpart, so it is added
				// without removing anything.
				if(updatedTerminal != null)
				{
					this.RemoveComponent(updatedTerminal);
				}
			}
			
			// This will add the parsed (or replacement default) component.
			base.AddParsedComponent(component);
		}
		
		/// <inheritdoc/>
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is not used, and null is passed as the second constructor
			// argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousSeriesSingleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets the terminal aliases mapping.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built lazily on first read with no lock, so concurrent first reads may each
				// build it; the contents are the same either way.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
		
					// Uses the public name constants, so renaming a constant changes the alias as
					// well; the parallel nodes use the same strings written out directly.
					_terminalAliases["L0"] = SetpointTerminalName;
					_terminalAliases["L1"] = ProcessVariableTerminalName;
					_terminalAliases["L2"] = PIDGainsTerminalName;
					_terminalAliases["L3"] = OutputRangeTerminalName;
					_terminalAliases["T0"] = ResetTerminalName;
					_terminalAliases["T1"] = ManualControlTerminalName;
					_terminalAliases["R0"] = OutputTerminalName;
					_terminalAliases["R1"] = ErrorTerminalName;
					_terminalAliases["R2"] = ActionsTerminalName;
					_terminalAliases["B0"] = DtTerminalName;
					_terminalAliases["B1"] = SetpointWeightingTerminalName;
					_terminalAliases["T2"] = FeedforwardInputTerminalName;
				}
		
				return _terminalAliases;
			}
		}
		/// <summary>
		/// Shared by all instances of this node type.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
	}
}
