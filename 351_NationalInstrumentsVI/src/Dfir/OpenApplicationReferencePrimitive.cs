/*
 * Defines a primitive that opens an application reference: it declares six terminals and, after
 * semantic analysis, replaces itself with a call to a native method in the "LabVIEW" library. Type
 * propagation settles the type of the service identifier terminal, and that type later chooses
 * both the native entry point (service name or port number) and the matching parameter.
 * DecomposeAsync builds the method call, wires default constants into unwired inputs, maps each
 * node terminal onto a call terminal, merges the two error outputs and type-casts the UInt32
 * return value into the refnum type. The handlers look up call terminals by the parameter-name
 * constants, so those names must match the ones given to AddParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;

using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Open an application reference primitive
	/// </summary>
	[ShareableData(typeof(IPrimitiveNodesXmlProvider))]
	public sealed class OpenApplicationReferencePrimitive : PluginPrimitiveNode
	{
		#region private constructors
		/// <summary>
		/// Builds a node whose terminals come from _terminalData, so the terminal properties index
		/// into that array's order.
		/// </summary>
		private OpenApplicationReferencePrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy constructor used only by CopyNodeInto; the base class carries over the copied
		/// node's state.
		/// </summary>
		private OpenApplicationReferencePrimitive(Diagram newParentDiagram, OpenApplicationReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		#endregion

		#region static contructors called by the framework
		/// <summary>
		/// create a new node
		/// </summary>
		/// <param name="diagram">the diagram to contain the new node</param>
		/// <returns>a OpenApplicationReferencePrimitive node</returns>
		static public OpenApplicationReferencePrimitive Create(Diagram diagram)
		{
			// Framework entry point; callers go through this factory because both constructors are
			// private.
			return new OpenApplicationReferencePrimitive(diagram);
		}
		#endregion

		#region terminal definitions

		/// <summary>
		/// error out terminal
		/// </summary>
		public Terminal ErrorOutTerminal => Terminals[0];

		/// <summary>
		/// application reference terminal
		/// </summary>
		public Terminal ReferenceOutTerminal => Terminals[1];

		/// <summary>
		/// error in terminal
		/// </summary>
		public Terminal ErrorInTerminal => Terminals[2];

		/// <summary>
		/// timeout (milliseconds) terminal
		/// </summary>
		public Terminal TimeoutTerminal => Terminals[3];

		/// <summary>
		/// port number or the configured (in the LVSC section of the LabVIEW ini) service name to use for the web service instance
		/// </summary>
		public Terminal ServiceIdentifierTerminal => Terminals[4];

		/// <summary>
		/// the machine to copy the reference to
		/// </summary>
		public Terminal MachineNameTerminal => Terminals[5];
		#endregion
		#region RuntimeBehavior
		/// <summary>
		/// node behavior, start converge 
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Start | RuntimeBehaviorFlags.Converge;
		#endregion

		#region cloning and copying

		/// <summary>
		/// clone from an existing node
		/// </summary>
		/// <param name="newParentNode">the diagram to contain the clone</param>
		/// <param name="copyInfo">copy information</param>
		/// <returns>the clone node</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is a Diagram, matching the Diagram parameter of the
			// copy constructor.
			return new OpenApplicationReferencePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region typepropagation

		/// <inheritdoc />
		public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Lets the base class propagate types first, so the service identifier step below runs
			// on top of the standard terminal typing.
			await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
			// The predicate accepts any type the target can convert to String; the resulting
			// DataType is compared with SolvaNia.String during decomposition to choose between the
			// service-name and port-number forms.
			SemanticAnalysisTools.PullCompatibleInputType(ServiceIdentifierTerminal, t => SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, t, SolvaNia.String));
		}

		#endregion

		#region decompose

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// bridge to the native method after semantic analysis
			return DecomposeStrategy.AfterSemanticAnalysis;
		}

		/// <inheritdoc />
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// The call has to exist before either handler runs, because both look up its terminals
			// by name.
			MethodCall methodCall = CreateOpenApplicationReferenceNativeMethodCall(diagram);
			// Inputs are handled before outputs; each handler adds defaults or helper nodes to the
			// call's parent diagram and then associates the original terminal.
			HandleInputTerminals(methodCall, terminalAssociator);
			// Error out and application reference are wired only when the user connected them.
			HandleOutputTerminals(methodCall, terminalAssociator);

			// All the work above is synchronous, so an already completed task is returned.
			return Task.CompletedTask;
		}
		#endregion

		private MethodCall CreateOpenApplicationReferenceNativeMethodCall(Diagram diagram)
		{
			// The builder describes the native signature; CreateType turns it into the type the
			// MethodCall invokes.
			ValriTor nativeMethodType = CreateNativeMethodTypeBuilder().CreateType();
			// CreateWithErrorTerminals gives the call its own ErrorInTerminal and
			// ErrorOutTerminal, which HandleErrorInTerminal and HandleErrorOutTerminal use.
			return MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, CompilableDefinitionName.Empty);
		}

		/// <summary>
		/// In order to maintain backwards compatibility, the actual implementation varies based on whether the PortNumber or ServiceName version is used.
		/// </summary>
		private NativeMethodTypeBuilder CreateNativeMethodTypeBuilder()
		{
			// A String service identifier selects the WithServiceName entry point; any other type,
			// including the declared UInt16, selects WithPortNumber.
			var nativeMethodTypeBuilder = ServiceIdentifierTerminal.DataType == SolvaNia.String
				? new NativeMethodTypeBuilder(NCGOpenApplicationReferenceWithServiceName, LibraryName)
				: new NativeMethodTypeBuilder(NCGOpenApplicationReferenceWithPortNumber, LibraryName);

			// The native call may run on any thread.
			nativeMethodTypeBuilder.ThreadingRestriction = NativeMethodThreadingRestriction.Any;
			// The UInt32 return value is the raw reference that HandleApplicationReferenceTerminal
			// casts to the refnum type.
			nativeMethodTypeBuilder.ReturnType = SolvaNia.UInt32;

			// Parameter order is machine name, service identifier, timeout and error, each
			// required as an input; only the error parameter may also appear as an output.
			nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.CString, MachineNameParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
			// The same String test as above, so the parameter added here always matches the chosen
			// entry point.
			if (ServiceIdentifierTerminal.DataType == SolvaNia.String)
			{
				nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.CString, ServiceNameParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
			}
			else
			{
				// Port numbers go to the native code as UInt16, the same type the terminal
				// declares and the default constant uses.
				nativeMethodTypeBuilder.AddParameter(SolvaNia.UInt16, PortNumberParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
			}
			nativeMethodTypeBuilder.AddParameter(SolvaNia.Int32, TimeoutMsParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
			// The error parameter is the only one with an optional output, which produces the
			// "error out" terminal that HandleErrorOutTerminal reads.
			nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ErrorParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
			return nativeMethodTypeBuilder;
		}

		private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			// Each input handler wires a default where needed and maps its node terminal to the
			// matching call terminal.
			HandleMachineNameTerminal(methodCall, terminalAssociator);
			HandlePortNumberOrServiceNameTerminal(methodCall, terminalAssociator);
			HandleTimeoutMsTerminal(methodCall, terminalAssociator);
			HandleErrorInTerminal(methodCall, terminalAssociator);
		}

		private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			// Both output handlers do nothing when their node terminal is unwired.
			HandleErrorOutTerminal(methodCall, terminalAssociator);
			HandleApplicationReferenceTerminal(methodCall, terminalAssociator);
		}

		private void HandleMachineNameTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			Terminal machineNameParameterTerminal = methodCall.GetTerminal(MachineNameParameterName);
			// An unwired machine name gets the String type's default value as a constant.
			if (!MachineNameTerminal.IsConnected)
			{
				WiringHelpers.WireTogether(Constant.Create(methodCall.ParentDiagram, ValriTorDefaultDataExtensions.CreateDefaultValue(SolvaNia.String), SolvaNia.String).OutputTerminal, machineNameParameterTerminal, SourceModelIdSource.NoSourceModelId);
			}
			terminalAssociator.AssociateTerminalByIdentifier(MachineNameTerminal.Identifier, machineNameParameterTerminal);
		}

		private void HandlePortNumberOrServiceNameTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			// When the service identifier is unwired, a UInt16 constant of 3363 is wired to the
			// port number parameter.
			if (!ServiceIdentifierTerminal.IsConnected)
			{
				WiringHelpers.WireTogether(Constant.Create(methodCall.ParentDiagram, DefaultPortNumberValue, SolvaNia.UInt16).OutputTerminal, methodCall.GetTerminal(PortNumberParameterName), SourceModelIdSource.NoSourceModelId);
			}
			// The association picks the serviceName or portNumber call terminal with the same
			// String test used to build the signature.
			terminalAssociator.AssociateTerminalByIdentifier(ServiceIdentifierTerminal.Identifier, methodCall.GetTerminal(ServiceIdentifierTerminal.DataType == SolvaNia.String ? ServiceNameParameterName : PortNumberParameterName));
		}

		private void HandleTimeoutMsTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			Terminal timeoutMsTerminal = methodCall.GetTerminal(TimeoutMsParameterName);
			// An unwired timeout gets a constant of 60000 ms, the value shown in the terminal's
			// name.
			if (!TimeoutTerminal.IsConnected)
			{
				WiringHelpers.WireTogether(Constant.Create(methodCall.ParentDiagram, DefaultTimeoutValueInMilliseconds, SolvaNia.Int32).OutputTerminal, timeoutMsTerminal, SourceModelIdSource.NoSourceModelId);
			}
			terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminal.Identifier, timeoutMsTerminal);
		}

		private void HandleErrorInTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			// Equals ErrorParameterName plus InputParameterSuffix, the input side of the native
			// error parameter.
			const string defaultErrorInName = "error in";
			Terminal errorInParameterTerminal = methodCall.GetTerminal(defaultErrorInName);
			// The native error parameter always receives a default (no error) value, while the
			// user's error in is routed to the call's own error input below.
			WiringHelpers.WireTogether(Constant.Create(methodCall.ParentDiagram, ValriTorDefaultDataExtensions.CreateDefaultValue(SolvaNia.Error), SolvaNia.Error).OutputTerminal, errorInParameterTerminal, SourceModelIdSource.NoSourceModelId);
			terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCall.ErrorInTerminal);
		}

		private void HandleErrorOutTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			if (ErrorOutTerminal.IsConnected)
			{
				// A two-input merge combines the call's error out with the native error
				// parameter's output into the single error out.
				var mergeErrorsNode = MergeErrorsNode.Create(methodCall.ParentDiagram, 2);
				WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, mergeErrorsNode.ErrorInTerminals.First(), SourceModelIdSource.NoSourceModelId);
				// The error parameter's output terminal is named ErrorParameterName plus
				// OutputParameterSuffix, giving "error out".
				WiringHelpers.WireTogether(methodCall.GetTerminal(ErrorParameterName + OutputParameterSuffix), mergeErrorsNode.ErrorInTerminals.ElementAt(1), SourceModelIdSource.NoSourceModelId);
				terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeErrorsNode.ErrorOutTerminal);
			}
		}

		private void HandleApplicationReferenceTerminal(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
		{
			if (ReferenceOutTerminal.IsConnected)
			{
				Diagram parentDiagram = methodCall.ParentDiagram;
				TypeCastPrimitive typeCast = TypeCastPrimitive.Create(parentDiagram);
				// The native UInt32 return feeds the cast's value input.
				WiringHelpers.WireTogether(methodCall.GetTerminal(ReturnTerminalName), typeCast.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
				// A default-valued constant of the output terminal's own type tells the cast which
				// type to produce, so the result matches the refnum the node exposes.
				WiringHelpers.WireTogether(Constant.Create(parentDiagram, ReferenceOutTerminal.DataType.CreateDefaultValue(), ReferenceOutTerminal.DataType).OutputTerminal, typeCast.TypeTerminal, SourceModelIdSource.NoSourceModelId);

				terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, typeCast.ValueOutTerminal);
			}
		}

		#region private fields

		// The user type def is named "LabVIEW.NCGOpenApplicationReferenceWithPortNumber" or
		// "LabVIEW.NCGOpenApplicationReferenceWithServiceName"
		const string LibraryName = "LabVIEW";
		/// <summary>
		/// Entry point used when the service identifier is not a String.
		/// </summary>
		const string NCGOpenApplicationReferenceWithPortNumber = "NCGOpenApplicationReferenceWithPortNumber";
		const string NCGOpenApplicationReferenceWithServiceName = "NCGOpenApplicationReferenceWithServiceName";
		/// <summary>
		/// These parameter names must stay the same as the names GetTerminal looks up in the
		/// handlers.
		/// </summary>
		const string MachineNameParameterName = "machineName";
		const string PortNumberParameterName = "portNumber";
		const string ServiceNameParameterName = "serviceName";
		const string TimeoutMsParameterName = "timeoutInMilliseconds";
		const string ErrorParameterName = "error";
		const string InputParameterSuffix = " in";
		const string OutputParameterSuffix = " out";
		const string ReturnTerminalName = "return";
		/// <summary>
		/// Default port, matching the "(3363)" shown in the service identifier terminal's name.
		/// </summary>
		const ushort DefaultPortNumberValue = 3363;
		const int DefaultTimeoutValueInMilliseconds = 60000;

		/// <summary>
		/// Array order fixes the terminal indices used by the properties above: 0 error out, 1
		/// application reference, 2 error in, 3 timeout, 4 service identifier, 5 machine name.
		/// </summary>
		private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				// Every terminal is Optional, so each input handler must cope with an unwired
				// terminal.
				Name = "error out",
				Direction = Direction.Output,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Error
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "application reference",
				Direction = Direction.Output,
				Usage = TerminalUsage.Optional,
				DataType = VITypes.ApplicationRefnum
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "error in (no error)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Error
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "timeout ms (60000)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "port number or service name (3363)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.UInt16
			},
			new CommonPluginNodeTerminalInfo()
			{
			Name = "machine name (\":  open local reference)",
			Direction = Direction.Input,
			Usage = TerminalUsage.Optional,
			DataType = SolvaNia.String
			}
		};

		#endregion
	}
}
