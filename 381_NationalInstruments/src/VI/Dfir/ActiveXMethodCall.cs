using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using AsyncHelpers = NationalInstruments.Core.AsyncHelpers;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Node that calls an ActiveX method on an ActiveX instance refnum.
	/// </summary>
	public class ActiveXMethodCallDfir : PluginNode
	{
		/// <summary>
		/// Maps each method parameter type to its terminals: one terminal for an input-only or
		/// output-only parameter, and an input and output pair otherwise.
		/// </summary>
		private readonly Dictionary<ValriTor, List<Terminal>> _parameterTerminalMapping;

		private ActiveXMethodCallDfir(Node parentNode, ActiveXMethodCallDfir pluginNodeToCopy, NodeCopyInfo copyInfo) : 
			base(parentNode, pluginNodeToCopy, copyInfo)
		{
			MethodType = pluginNodeToCopy.MethodType;
			// The copy builds its own mapping over its own terminals.
			_parameterTerminalMapping = new Dictionary<ValriTor, List<Terminal>>();
			CreateParameterTerminalMap();
		}

		private ActiveXMethodCallDfir(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor methodType) : base(parentNode, terminalInfo)
		{
			MethodType = methodType;
			_parameterTerminalMapping = new Dictionary<ValriTor, List<Terminal>>();
		}
		
		/// <summary>
		/// Accessor for the ActiveX instance input refnum Dfir terminal
		/// </summary>
		public Terminal InstanceInTerminal => Terminals[2];

		/// <summary>
		/// Accessor for the ActiveX instance output refnum Dfir terminal
		/// </summary>
		public Terminal InstanceOutTerminal => Terminals[3];

		/// <summary>
		/// Accessor for the ActiveX node error input Dfir terminal
		/// </summary>
		public Terminal ErrorInTerminal => Terminals[0];

		/// <summary>
		/// Accessor for the ActiveX node error output Dfir terminal
		/// </summary>
		public Terminal ErrorOutTerminal => Terminals[1];

		/// <summary>
		/// Method to get instance type from the ActiveX instance input refnum Dfir terminal
		/// </summary>
		public ValriTor InstanceInType => InstanceInTerminal.DataType;

		/// <summary>
		/// Property used to get ValriTor that contains the behavior of the ActiveX method
		/// </summary>
		public ValriTor MethodType { get; private set; }

		/// <summary>
		/// Method to create ActiveX Method Call Dfir Node
		/// </summary>
		/// <param name="parentDiagram">Dfir parent diagram</param>
		/// <param name="terminalInfo">Dfir plugin node terminal information.</param>
		/// <param name="methodType">Method whose behavior this node is calling.</param>
		/// <returns> Returns ActiveXMethodCallDfir to represent the ActiveX method call. </returns>
		public static ActiveXMethodCallDfir Create(Diagram parentDiagram, PluginNodeTerminalInfo terminalInfo, ValriTor methodType)
		{
			var methodCall = new ActiveXMethodCallDfir(parentDiagram, terminalInfo, methodType);
			methodCall.CreateParameterTerminalMap();
			return methodCall;
		}
		
		private void CreateParameterTerminalMap()
		{
			// Parameter terminals start after the four fixed terminals, which are error in, error
			// out, instance in and instance out.
			int currentTerminal = _fixedTerminalCount;
			foreach (var method in MethodType.GetParameters())
			{
				if (method.IsInputOnlyParameter() || method.IsOutputOnlyParameter())
				{
					_parameterTerminalMapping[method] = new List<Terminal>() { Terminals[currentTerminal] };
				}
				else
				{
					// An in/out parameter uses two adjacent terminals; the pre-increment moves
					// past the first, and the increment after the branch moves past the second.
					_parameterTerminalMapping[method] = new List<Terminal>() { Terminals[currentTerminal], Terminals[++currentTerminal] };
				}
				++currentTerminal;
			}
		} 

		private void SetTerminalTypesFromMethodParameterTypes()
		{
			foreach (KeyValuePair<ValriTor, List<Terminal>> terminalMethodPair in _parameterTerminalMapping)
			{
				var type = terminalMethodPair.Key.GetDataType();
				// The two branches give the same type to the input and output terminals of an
				// in/out parameter.
				if (terminalMethodPair.Value.Count() == 1)
				{
					terminalMethodPair.Value.ElementAt(0).DataType = type;
				}
				else
				{
					terminalMethodPair.Value.ElementAt(0).DataType = type;
					terminalMethodPair.Value.ElementAt(1).DataType = type;
				}
			}
		}

		/// <inheritdoc />
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// The native call node has to keep the same terminal layout, with the fixed terminals
			// first followed by the parameters in order, because the loop below matches terminals
			// by index.
			var methodCallDfir = MethodCall.CreateNativeCallWithErrorTerminals(diagram, MethodType);
			
			terminalAssociator.AssociateTerminalByName(InstanceInTerminal.Name, methodCallDfir.InstanceInTerminal);
			terminalAssociator.AssociateTerminalByName(InstanceOutTerminal.Name, methodCallDfir.InstanceOutTerminal);
			terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCallDfir.ErrorInputTerminal);
			terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, methodCallDfir.ErrorOutputTerminal);

			// Starts at the fixed count so each parameter terminal lines up with the native call
			// terminal at the same index.
			int methodTerminalIndex = _fixedTerminalCount;
			foreach (var terminal in Terminals.Skip(_fixedTerminalCount))
			{
				terminalAssociator.AssociateTerminalByName(terminal.Name, methodCallDfir.Terminals.ElementAt(methodTerminalIndex));
				++methodTerminalIndex;
			}
			return AsyncHelpers.CompletedTask;
		}

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.AlwaysDecompose;
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new ActiveXMethodCallDfir(newParentNode, this, copyInfo);
		}
		
		/// <inheritdoc />
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The error terminals are always typed as Error, even when the instance type is wrong.
			ErrorInTerminal.DataType = ErrorOutTerminal.DataType = PFTypes.Error;
			if (SemanticAnalysisTools.TestRequiredTerminalConnected(InstanceInTerminal))
			{
				SemanticAnalysisTools.PullInputType(InstanceInTerminal);
			}

			if (ActiveXNITypeHelper.IsActiveXRefnum(InstanceInTerminal.DataType))
			{
				InstanceOutTerminal.DataType = InstanceInTerminal.DataType;
				// Reports a message when MethodType is not an ActiveX method or was declared by a
				// type other than the wired refnum type.
				if (HasInvalidValidMethodType())
				{
					DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.InvalidGenericType);
				}

				// Parameter types are applied only when a valid ActiveX refnum is present.
				SetTerminalTypesFromMethodParameterTypes();
				this.TestTerminalUsage();
			}
			else
			{
				// A non-ActiveX input falls back to a generic refnum on both sides, and the
				// wire-breaking error is attached to the input terminal.
				InstanceInTerminal.DataType = InstanceOutTerminal.DataType = PFTypes.GenericRefnum;
				DfirMessageHelper.SetDfirMessage(InstanceInTerminal, ActiveXUserMessages.TypeConflictMessage);
			}
			
			return AsyncHelpers.CompletedTask;
		}

		private bool HasInvalidValidMethodType()
		{
			// A type that is not an ActiveX method always counts as invalid.
			return ActiveXNITypeHelper.IsActiveXMethod(MethodType) ? MethodType.GetDeclaringType() != InstanceInTerminal.DataType : true;
		}

		private static readonly int _fixedTerminalCount = 4;
	}
	
	internal static class ActiveXUserMessages
	{
		public static DfirMessage TypeConflictMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking,
			VIUserMessage.ActiveXRefnumExpected);
	}
}
