/*
 * Defines a plugin node that aborts the VI named by its reference input and passes the reference
 * and an error cluster through. Type propagation lets a strict VI refnum type on the incoming wire
 * flow to both reference terminals. After semantic analysis, the node is decomposed into a call to
 * a native method whose reference parameter is a plain UInt32. Decomposition typecasts reference
 * in to UInt32 before the call and merges the call's two error outputs into the node's error out.
 * It typecasts the returned reference back only when reference out is wired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
	public sealed class AbortVINode : PluginNode
	{
		/// <summary>
		/// The terminal accessors below look terminals up by these names, so each name must equal
		/// the Name given to its terminal in FormPluginNodeTerminalInfo.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		public const string ReferenceOutTerminalName = "reference out";
		public const string ErrorInTerminalName = "error in";
		public const string ReferenceInTerminalName = "reference in";

		private AbortVINode(Diagram parentDiagram)
			: base(parentDiagram, FormPluginNodeTerminalInfo())
		{
		}

		private AbortVINode(Diagram parentDiagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
			: base(parentDiagram, terminalInfo)
		{
		}

		/// <summary>
		/// Builds a new node with the fixed four-terminal layout. All constructors are private, so
		/// outside code gets a node only through this method or through copying.
		/// </summary>
		public static AbortVINode Create(Diagram diagram)
		{
			return new AbortVINode(diagram);
		}

		private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
		{
			// Outputs are listed before inputs. The accessors find terminals by name, not by
			// position. Only reference in carries the InputAutoInsertConstant usage.
			return new List<CommonPluginNodeTerminalInfo>
				{
					new CommonPluginNodeTerminalInfo
					{
						DataType = SolvaNia.Error,
						Direction = Direction.Output,
						Name = ErrorOutTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIReference,
						Direction = Direction.Output,
						Name = ReferenceOutTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = SolvaNia.Error,
						Direction = Direction.Input,
						Name = ErrorInTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIReference,
						Direction = Direction.Input,
						Name = ReferenceInTerminalName,
						Usage = TerminalUsage.InputAutoInsertConstant
					}
				};
		}

		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			get
			{
				// The node always reports a side effect, whatever its terminals are wired to.
				return RuntimeBehaviorFlags.HasSideEffect;
			}
		}

		/// <summary>
		/// Copy constructor that CopyNodeInto uses when the node is copied under a new parent.
		/// </summary>
		private AbortVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		public Terminal ErrorOutTerminal
		{
			get
			{
				return GetTerminal(ErrorOutTerminalName);
			}
		}

		public Terminal ErrorInTerminal
		{
			get
			{
				return GetTerminal(ErrorInTerminalName);
			}
		}

		public Terminal ReferenceOutTerminal
		{
			get
			{
				return GetTerminal(ReferenceOutTerminalName);
			}
		}

		public Terminal ReferenceInTerminal
		{
			get
			{
				return GetTerminal(ReferenceInTerminalName);
			}
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new AbortVINode(newParentNode, this, copyInfo);
		}

		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// Decomposition waits until after semantic analysis, so the reference types set in
			// DoTypePropagationAsync are known when the outgoing typecast is built.
			return DecomposeStrategy.AfterSemanticAnalysis;
		}

		public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
			// The node adopts only a strict VI refnum from the incoming wire. If the wire carries
			// a strict refnum for some VI, both reference in and reference out take that exact
			// type; any other source leaves the declared VIReference type in place.
			if (ReferenceInTerminal.IsConnected &&
				ReferenceInTerminal.ConnectedTerminal.DataType.IsStrictVIRefnum())
			{
				ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
				ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
			}
			return AsyncHelpers.CompletedTask;
		}

		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// The native method returns nothing and is restricted to the UI thread. Its reference
			// parameter is a UInt32, which is why the reference is typecast on both sides of the
			// call below.
			NativeMethodTypeBuilder nmTypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGAbortVI", System.Runtime.InteropServices.CallingConvention.Cdecl)
				{ThreadingRestriction = NativeMethodThreadingRestriction.UIThread, ReturnType = SolvaNia.Void};
			nmTypeBuilder.AddParameter(SolvaNia.UInt32, "vi reference", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsConstant);
			nmTypeBuilder.AddParameter(
				NativeMethodParameterType.AdaptToTypePointerToHandle,
				"Error",
				NIParameterPassingRule.IsRequired,
				NIParameterPassingRule.IsReadWrite);
			ValriTor nmValriTor = nmTypeBuilder.CreateType();
			MethodCall abortVICall = MethodCall.CreateWithErrorTerminals(diagram, nmValriTor, CompilableDefinitionName.Empty);
			// The input of the native Error parameter gets a constant holding the default error
			// value. The node's own error in is routed to the call's error-in terminal further
			// down.
			Terminal errorInConstantTerm = abortVICall.GetTerminal("Error in");
			WiringHelpers.WireTogether(
				Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal,
				errorInConstantTerm,
				0);
			// The merge node has two inputs. Input 0 takes the call's error output terminal and
			// input 1 takes its Error out parameter terminal, so the node's error out reports
			// both.
			MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
			WiringHelpers.WireTogether(
				abortVICall.ErrorOutTerminal,
				mergeErrorsNode.ErrorInTerminals.First(),
				0);

			WiringHelpers.WireTogether(
				abortVICall.GetTerminal("Error out"),
				mergeErrorsNode.ErrorInTerminals.ElementAt(1),
				0);

			//Associate terminals with inputs and outputs of the native method 
			terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, abortVICall.ErrorInTerminal);
			// Error out maps to the merge node's output, not to the call itself.
			terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeErrorsNode.ErrorOutTerminal);

			Terminal refNumInTerminal = abortVICall.GetTerminal("vi reference in");
			// vi refnum need typecast in IR to make LabVIEW work
			var hybridTypecastIn = TypeCastPrimitive.CreateAndWire(diagram, null, refNumInTerminal, SolvaNia.UInt32);
			// Reference in is associated with the typecast's input instead of the call, so the
			// reference reaches the native method already converted to UInt32.
			terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, hybridTypecastIn.ValueInTerminal);

			// The returned reference is typecast back only when something consumes it. The target
			// type is reference out's propagated type, which may be a strict refnum.
			if (ReferenceOutTerminal.IsConnected)
			{
				// vi refnum need typecast in IR to make LabVIEW work
				var hybridTypecastOut = TypeCastPrimitive.CreateAndWire(
						diagram, abortVICall.GetTerminal("vi reference out"), null, ReferenceOutTerminal.DataType);
				terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, hybridTypecastOut.ValueOutTerminal);
			}
			return AsyncHelpers.CompletedTask;
		}
	}
}
