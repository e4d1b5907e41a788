using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Plugin node that stops a running VI given its reference, decomposed after semantic analysis
	/// into a call to the native NCGAbortVI function.
	/// </summary>
	public sealed class AbortVINode : PluginNode
	{
		public const string ErrorOutTerminalName = "error out";
		public const string ReferenceOutTerminalName = "reference out";
		public const string ErrorInTerminalName = "error in";
		/// <summary>
		/// Terminal names are used both for lookup and for association during decomposition, so
		/// they must match across both.
		/// </summary>
		public const string ReferenceInTerminalName = "reference in";

		private AbortVINode(Diagram parentDiagram)
			: base(parentDiagram, FormPluginNodeTerminalInfo())
		{
		}

		private AbortVINode(Diagram parentDiagram, PluginNodeTerminalInfo terminalInfo)
			: base(parentDiagram, terminalInfo)
		{
		}

		public static AbortVINode Create(Diagram diagram)
		{
			return new AbortVINode(diagram);
		}

		private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
		{
			return new PluginNodeTerminalInfo(
				new List<CommonPluginNodeTerminalInfo>
				{
					new CommonPluginNodeTerminalInfo
					{
						DataType = PFTypes.Error,
						Direction = Direction.Output,
						Name = ErrorOutTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIRefnum,
						Direction = Direction.Output,
						Name = ReferenceOutTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = PFTypes.Error,
						Direction = Direction.Input,
						Name = ErrorInTerminalName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIRefnum,
						Direction = Direction.Input,
						Name = ReferenceInTerminalName,
						Usage = TerminalUsage.InputAutoInsertConstant
					}
				});
		}

		/// <summary>
		/// Flagged as having a side effect, so the node is kept even when none of its outputs are
		/// wired.
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			get
			{
				return RuntimeBehaviorFlags.HasSideEffect;
			}
		}

		private AbortVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		public Terminal ErrorOutTerminal
		{
			get
			{
				return GetTerminalByName(ErrorOutTerminalName);
			}
		}

		public Terminal ErrorInTerminal
		{
			get
			{
				return GetTerminalByName(ErrorInTerminalName);
			}
		}

		public Terminal ReferenceOutTerminal
		{
			get
			{
				return GetTerminalByName(ReferenceOutTerminalName);
			}
		}

		public Terminal ReferenceInTerminal
		{
			get
			{
				return GetTerminalByName(ReferenceInTerminalName);
			}
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new AbortVINode(newParentNode, this, copyInfo);
		}

		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.AfterSemanticAnalysis;
		}

		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// The refnum type is narrowed only when a strict VI refnum is wired in; otherwise both
			// terminals keep the generic VIRefnum type.
			if (ReferenceInTerminal.IsConnected &&
				PFTypes.IsStrictVIRefnum(ReferenceInTerminal.ConnectedTerminal.DataType))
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
			// The native call is declared to run from the UI thread, takes the reference as a
			// UInt32 and reports through an error cluster handle.
			NativeMethodTypeBuilder nmTypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGAbortVI", System.Runtime.InteropServices.CallingConvention.Cdecl)
				{ThreadingRestriction = NativeMethodThreadingRestriction.CalledFromUIThread, ReturnType = PFTypes.Void};
			nmTypeBuilder.AddParameter(PFTypes.UInt32, "vi reference", NIParameterPassingRule.DataOnly, NIParameterPassingRule.Alias);
			nmTypeBuilder.AddParameter(
				NativeMethodParameterType.AdaptToTypePointerToHandle,
				"Error",
				NIParameterPassingRule.DataOnly,
				NIParameterPassingRule.AliasOnEitherSide);
			ValriTor nmValriTor = nmTypeBuilder.CreateNativeMethodType();
			MethodCall abortVICall = MethodCall.CreateWithErrorTerminals(diagram, nmValriTor, ExtendedQualifiedName.Empty);
			// The call's own error input is fed a default, no-error constant, and the node's error
			// in is associated with ErrorInputTerminal instead.
			Terminal errorInConstantTerm = abortVICall.GetTerminalByName("Error in");
			WiringHelpers.WireTogether(
				Constant.Create(diagram, ValriTorDefaultDataExtensions.CreateDefaultValue(PFTypes.Error), PFTypes.Error).OutputTerminal,
				errorInConstantTerm,
				SourceModelIdSource.None);
			// The call's two error outputs are merged, so an error passed in and an error raised
			// by the native call both reach error out.
			MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
			WiringHelpers.WireTogether(
				abortVICall.ErrorOutputTerminal,
				mergeErrorsNode.ErrorInTerminals.First(),
				SourceModelIdSource.None);

			WiringHelpers.WireTogether(
				abortVICall.GetTerminalByName("Error out"),
				mergeErrorsNode.ErrorInTerminals.ElementAt(1),
				SourceModelIdSource.None);

			//Associate terminals with inputs and outputs of the native method 
			terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, abortVICall.ErrorInputTerminal);
			terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Name, mergeErrorsNode.ErrorOutTerminal);

			Terminal refNumInTerminal = abortVICall.GetTerminalByName("vi reference in");
			// vi refnum need typecast in IR to make LabVIEW work
			var hybridTypecastIn = TypeCastPrimitive.CreateAndWire(diagram, null, refNumInTerminal, PFTypes.UInt32);
			terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Name, hybridTypecastIn.XTerminal);

			// The output cast is built only when reference out is wired, so an unwired output adds
			// nothing to the diagram.
			if (ReferenceOutTerminal.IsConnected)
			{
				// vi refnum need typecast in IR to make LabVIEW work
				var hybridTypecastOut = TypeCastPrimitive.CreateAndWire(
						diagram, abortVICall.GetTerminalByName("vi reference out"), null, ReferenceOutTerminal.DataType);
				terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Name, hybridTypecastOut.TypecastTerminal);
			}
			return AsyncHelpers.CompletedTask;
		}
	}
}
