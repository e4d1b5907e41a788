/*
 * Defines a plugin node that pauses the VI named by its refnum input and passes the refnum and an
 * error cluster through. Type propagation sets both refnum terminals and error in to their
 * declared types and tests that refnum in is connected. After semantic analysis, the node is
 * decomposed into a call to a native method that takes a UInt32 reference and an error. The refnum
 * is typecast to UInt32 on the way in, and back to the refnum type only when refnum out is wired.
 * The call's two error outputs are merged into the node's error out.
 */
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
	public sealed class PauseVINode : PluginNode
	{
		/// <summary>
		/// The accessors look terminals up by these names, so each name must equal the Name given
		/// in FormPluginNodeTerminalInfo.
		/// </summary>
		public const string ErrorOutTermName = "error out";
		public const string RefnumOutTermName = "refnum out";
		public const string ErrorInTermName = "error in";
		public const string RefnumInTermName = "refnum in";

		public PauseVINode(Node parentDiagram)
			: base(parentDiagram, FormPluginNodeTerminalInfo())
		{
		}

		public PauseVINode(Node parentDiagram, PluginNodeTerminalInfo terminalInfo)
			: base(parentDiagram, terminalInfo)
		{
		}

		/// <summary>
		/// Builds a node with the four-terminal layout from FormPluginNodeTerminalInfo.
		/// </summary>
		public static PauseVINode Create(Diagram diagram)
		{
			return new PauseVINode(diagram);
		}

		private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
		{
			// Unlike in AbortVINode, refnum in sets no Usage, so no constant is inserted for it.
			// Whether it is wired is tested during type propagation instead.
			return new PluginNodeTerminalInfo(
				new List<CommonPluginNodeTerminalInfo>
				{
					new CommonPluginNodeTerminalInfo
					{
						DataType = PFTypes.Error,
						Direction = Direction.Output,
						Name = ErrorOutTermName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIRefnum,
						Direction = Direction.Output,
						Name = RefnumOutTermName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = PFTypes.Error,
						Direction = Direction.Input,
						Name = ErrorInTermName
					},
					new CommonPluginNodeTerminalInfo
					{
						DataType = DfirTypes.VIRefnum,
						Direction = Direction.Input,
						Name = RefnumInTermName
					}
				});
		}

		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			get
			{
				return RuntimeBehaviorFlags.HasSideEffect;
			}
		}

		/// <summary>
		/// Copy constructor that CopyNodeInto uses when the node is copied under a new parent.
		/// </summary>
		private PauseVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		public Terminal ErrorOutTerminal
		{
			get
			{
				return GetTerminalByName(ErrorOutTermName);
			}
		}

		public Terminal ErrorInTerminal
		{
			get
			{
				return GetTerminalByName(ErrorInTermName);
			}
		}

		public Terminal RefnumOutTerminal
		{
			get
			{
				return GetTerminalByName(RefnumOutTermName);
			}
		}

		public Terminal RefnumInTerminal
		{
			get
			{
				return GetTerminalByName(RefnumInTermName);
			}
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new PauseVINode(newParentNode, this, copyInfo);
		}

		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.AfterSemanticAnalysis;
		}

		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Types are set to the declared ones on every pass rather than taken from wires. A
			// strict refnum type on the incoming wire therefore does not carry through to refnum
			// out.
			RefnumInTerminal.DataType = DfirTypes.VIRefnum;
			ErrorInTerminal.DataType = PFTypes.Error;
			// The decomposition below always feeds refnum in to the native call, so this pass
			// tests that it is connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(RefnumInTerminal);

			RefnumOutTerminal.DataType = DfirTypes.VIRefnum;
			return AsyncHelpers.CompletedTask;
		}

		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// The method has no return value and is marked CalledFromUIThread. The abort node uses
			// UIThread instead. The UInt32 reference parameter is why the refnum is typecast
			// below.
			NativeMethodTypeBuilder nmTypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGPauseVI", System.Runtime.InteropServices.CallingConvention.Cdecl)
				{ThreadingRestriction = NativeMethodThreadingRestriction.CalledFromUIThread, ReturnType = PFTypes.Void};
			nmTypeBuilder.AddParameter(PFTypes.UInt32, "vi reference", NIParameterPassingRule.DataOnly, NIParameterPassingRule.Alias);
			nmTypeBuilder.AddParameter(
				NativeMethodParameterType.AdaptToTypePointerToHandle,
				"Error",
				NIParameterPassingRule.DataOnly,
				NIParameterPassingRule.AliasOnEitherSide);
			ValriTor nmValriTor = nmTypeBuilder.CreateNativeMethodType();
			MethodCall pauseVICall = MethodCall.CreateWithErrorTerminals(diagram, nmValriTor, ExtendedQualifiedName.Empty);
			// The input of the native Error parameter gets a constant holding the default error
			// value. The node's own error in goes to the call's error input terminal instead.
			Terminal errorInConstantTerm = pauseVICall.GetTerminalByName("Error in");
			WiringHelpers.WireTogether(
				Constant.Create(diagram, ValriTorDefaultDataExtensions.CreateDefaultValue(PFTypes.Error), PFTypes.Error).OutputTerminal,
				errorInConstantTerm,
				SourceModelIdSource.None);

			// Input 0 of the two-input merge takes the call's error output terminal, and input 1
			// takes the Error parameter's output. The merged result becomes the node's error out.
			MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
			WiringHelpers.WireTogether(
				pauseVICall.ErrorOutputTerminal,
				mergeErrorsNode.ErrorInTerminals.First(),
				SourceModelIdSource.None);
			WiringHelpers.WireTogether(
				pauseVICall.GetTerminalByName("Error out"),
				mergeErrorsNode.ErrorInTerminals.ElementAt(1),
				SourceModelIdSource.None);

			//Associate terminals with inputs and outputs of the native method 
			terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, pauseVICall.ErrorInputTerminal);
			terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, mergeErrorsNode.ErrorOutTerminal);

			Terminal refNumInTerminal = pauseVICall.GetTerminalByName("vi reference in");
			// vi refnum need typecast in IR to make LabVIEW work
			var hybridTypecastIn = TypeCastPrimitive.CreateAndWire(diagram, null, refNumInTerminal, PFTypes.UInt32);
			// Associating refnum in with the typecast's input means the refnum reaches the native
			// call as a UInt32.
			terminalAssociator.AssociateTerminalByName(RefnumInTerminal.Name, hybridTypecastIn.XTerminal);

			// The typecast back to refnum out's type (VIRefnum after propagation) is created only
			// when refnum out has a consumer.
			if (RefnumOutTerminal.IsConnected)
			{
				// vi refnum need typecast in IR to make LabVIEW work
				var hybridTypecastOut = TypeCastPrimitive.CreateAndWire(
						diagram, pauseVICall.GetTerminalByName("vi reference out"), null, RefnumOutTerminal.DataType);
				terminalAssociator.AssociateTerminalByName(RefnumOutTerminal.Name, hybridTypecastOut.TypecastTerminal);
			}
			return AsyncHelpers.CompletedTask;
		}
	}
}
