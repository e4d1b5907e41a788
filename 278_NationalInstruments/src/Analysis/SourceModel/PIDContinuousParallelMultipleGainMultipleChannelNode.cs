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
	/// Represents an instance of the Analysis PID Continuous Parallel (DBL Array).gvi VI.
	/// </summary>
	[ExportOverloadInformation("NI:Control:PID:PID:Parallel")]
	public sealed class PIDContinuousParallelMultipleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The element name for this node type.
		/// </summary>
		internal const string ElementName = "PIDContinuousParallelMultipleGainMultipleChannel";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PIDContinuousParallelMultipleGainMultipleChannelNode"/> class.
		/// </summary>
		public PIDContinuousParallelMultipleGainMultipleChannelNode()
			: base()
		{
			// Target uses "::" separators while FunctionIdentifier below uses ":"; both name the
			// same controller, so keep them in step if either is renamed.
			this.Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PID Continuous Parallel (DBL Array).gvi".NotLocalized());
		}
		
		/// <summary>
		/// Gets the function identifier for this type.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array).gvi".NotLocalized();
		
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
		/// Instantiates a new instance of the <see cref="PIDContinuousParallelMultipleGainMultipleChannelNode"/> 
		/// class based on the values in the <paramref name="elementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> to 
		/// use to create the new <see cref="PIDContinuousParallelMultipleGainMultipleChannelNode"/> instance.</param>
		/// <returns>A new instance of the <see cref="PIDContinuousParallelMultipleGainMultipleChannelNode"/> class.</returns>
		[XmlParserFactoryMethod("PIDContinuousParallelMultipleGainMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PIDContinuousParallelMultipleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init is separate from the constructor so the factory can supply the create info
			// before the default terminals are built.
			PIDContinuousParallelMultipleGainMultipleChannelNode node = new PIDContinuousParallelMultipleGainMultipleChannelNode();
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
			// Takes an array of gains, one entry per channel; this is what sets it apart from the
			// single-gain node, which takes one PIDGains value.
			var pIDGainsIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDGains, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required };
			var outputRangeIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
			var resetIn = new NodeTerminal(Direction.Input, DataTypes.PFTypes.BooleanArray1D, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
			var manualControlIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25, 0)) { Usage = TerminalUsage.Optional };
			var outputOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
			var errorOut = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional };
			var actionsOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional };
			// dt is a scalar shared by every channel and, like setpoint, process variable and
			// gains, must be wired.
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
			// Relays out the connector once, after all twelve terminals are added, rather than
			// after each one.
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
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousParallelMultipleGainMultipleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets the terminal aliases mapping.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built lazily on first read with no lock, so two threads reading at once could
				// each build the dictionary; the contents are the same either way.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
		
					// Keys must match the identifiers given to the terminals in Init.
					_terminalAliases["L0"] = "setpoint";
					_terminalAliases["L1"] = "process variable";
					_terminalAliases["L2"] = "PID gains";
					_terminalAliases["L3"] = "output range";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["T1"] = "manual control";
					_terminalAliases["R0"] = "output";
					_terminalAliases["R1"] = "error";
					_terminalAliases["R2"] = "actions";
					_terminalAliases["B0"] = "dt";
					_terminalAliases["B1"] = "setpoint weighting";
					_terminalAliases["T2"] = "feedforward input";
				}
		
				return _terminalAliases;
			}
		}
		/// <summary>
		/// Shared by all instances of this node type, and not shared with the other PID nodes,
		/// which keep their own copies.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
	}
}
