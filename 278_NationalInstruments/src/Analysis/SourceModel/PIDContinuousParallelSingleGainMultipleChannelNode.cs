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
	/// Represents an instance of the Analysis PID Continuous Parallel (DBL Array Single Gain).gvi VI.
	/// </summary>
	[ExportOverloadInformation("NI:Control:PID:PID:Parallel")]
	public sealed class PIDContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The element name for this node type.
		/// </summary>
		internal const string ElementName = "PIDContinuousParallelSingleGainMultipleChannel";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PIDContinuousParallelSingleGainMultipleChannelNode"/> class.
		/// </summary>
		public PIDContinuousParallelSingleGainMultipleChannelNode()
			: base()
		{
			// Target uses "::" separators while FunctionIdentifier below uses ":"; both name the
			// same controller, so keep them in step if either is renamed.
			this.Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PID Continuous Parallel (DBL Array Single Gain).gvi".NotLocalized());
		}
		
		/// <summary>
		/// Gets the function identifier for this type.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array Single Gain).gvi".NotLocalized();
		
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
		/// Instantiates a new instance of the <see cref="PIDContinuousParallelSingleGainMultipleChannelNode"/> 
		/// class based on the values in the <paramref name="elementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> to 
		/// use to create the new <see cref="PIDContinuousParallelSingleGainMultipleChannelNode"/> instance.</param>
		/// <returns>A new instance of the <see cref="PIDContinuousParallelSingleGainMultipleChannelNode"/> class.</returns>
		[XmlParserFactoryMethod("PIDContinuousParallelSingleGainMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PIDContinuousParallelSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init is separate from the constructor so the factory can supply the create info
			// before the default terminals are built.
			PIDContinuousParallelSingleGainMultipleChannelNode node = new PIDContinuousParallelSingleGainMultipleChannelNode();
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
			var setpointIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
			// Terminal identifiers (L0, L1, ...) are what AddParsedComponent and
			// GetTerminalAliases match on, so they must stay stable across saved files.
			var processVariableIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required };
			// Takes a single PIDGains value applied to every channel, while the other inputs stay
			// arrays; this is the only terminal type that differs from the multiple-gain node.
			var pIDGainsIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDGains, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required };
			var outputRangeIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
			var resetIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.BooleanArray1D, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
			var manualControlIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25, 0)) { Usage = TerminalUsage.Optional };
			var outputOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
			var errorOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional };
			var actionsOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional };
			// dt is a scalar shared by every channel and must be wired.
			var dtIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Required };
			var setpointWeightingIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Optional };
			var feedforwardInputIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, "T2", new SMPoint(35, 0)) { Usage = TerminalUsage.Optional };
	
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
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousParallelSingleGainMultipleChannelNode(this, null, terminalInfo);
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
					var aliases = new Dictionary<string, string>();
		
					// Keys must match the identifiers given to the terminals in Init.
					aliases["L0"] = "setpoint";
					aliases["L1"] = "process variable";
					aliases["L2"] = "PID gains";
					aliases["L3"] = "output range";
					aliases["T0"] = "reset";
					aliases["T1"] = "manual control";
					aliases["R0"] = "output";
					aliases["R1"] = "error";
					aliases["R2"] = "actions";
					aliases["B0"] = "dt";
					aliases["B1"] = "setpoint weighting";
					aliases["T2"] = "feedforward input";
					_terminalAliases = aliases;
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
