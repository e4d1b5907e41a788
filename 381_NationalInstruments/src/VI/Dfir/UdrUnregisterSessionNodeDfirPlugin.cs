using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// PluginNode implementation for a Plugin.
	/// This contains the logic for allowing the PluginNode to have ports defined, and how to decompose it.
	/// </summary>
	public class UdrUnregisterSessionNodeDfirPlugin : PluginNode
	{
		/// <summary>
		/// Terminal ID for the error in terminal.
		/// </summary>
		public const string ErrorInTerminalId = "error in (no error)";

		/// <summary>
		/// Terminal ID for the error out terminal.
		/// </summary>
		public const string ErrorOutTerminalId = "error out";

		/// <summary>
		/// Terminal ID for the refnum terminal.
		/// </summary>
		public const string RefnumTerminalId = "refnum";

		/// <summary>
		/// Terminal ID for the session terminal.
		/// </summary>
		public const string SessionTerminalId = "session";

		/// <summary>
		/// Constructor which uses a node for a parent and a plugin node terminal info.
		/// </summary>
		/// <param name="parentNode">Node to use for the parent node</param>
		/// <param name="terminalInfo">The terminal info for this node.</param>
		public UdrUnregisterSessionNodeDfirPlugin(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
			// Always set the runtime data value terminal to an input and hidden
			terminalInfo.TerminalInfos[3].Usage = NationalInstruments.Dfir.TerminalUsage.HiddenInput;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="parentNode">The parent node of the new node.</param>
		/// <param name="nodeToCopy">The UdrUnregisterSessionNodeDfirPlugin node to copy.</param>
		/// <param name="nodeCopyInfo">The node copy info.</param>
	    public UdrUnregisterSessionNodeDfirPlugin(Node parentNode, UdrUnregisterSessionNodeDfirPlugin nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

		// Returns all the default information which defines what ports are available on an instance of this node.
		private static PluginNodeTerminalInfo GetTerminalInfo()
		{
			// The order of this list matters, because the constructor addresses the refnum
			// terminal by index 3; reordering these entries would change which terminal becomes
			// the hidden input.
			return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
			{
                // Output: outputTerminalList
                new CommonPluginNodeTerminalInfo
                {
					// The output terminal we are reporting: error out
					DataType = PFTypes.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalId
                },
                new CommonPluginNodeTerminalInfo
                {
					// The output terminal we are reporting: session
					DataType = PFTypes.UInt64,
                    Direction = Direction.Output,
                    Name = SessionTerminalId
                },

                // Input: inputTerminalList
                new CommonPluginNodeTerminalInfo
                {
					// The input terminal we are reporting: error in (no error)
					DataType = PFTypes.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalId,
                },

                new CommonPluginNodeTerminalInfo
                {
					// The input terminal we are reporting: refnum
					DataType = PFTypes.Void,
                    Direction = Direction.Input,
                    Name = RefnumTerminalId,
                }
            });
		}

		/// <summary>
		/// Creates an instance of this DFIR plugin located in the specified Diagram.
		/// </summary>
		/// <param name="diagram">Diagram containing new instance of plugin node</param>
		/// <returns>New instance of plugin node.</returns>
		public static UdrUnregisterSessionNodeDfirPlugin Create(Diagram diagram)
		{
			return new UdrUnregisterSessionNodeDfirPlugin(diagram, GetTerminalInfo());
		}

		/// <summary>
		/// Copies this node into a new parent node.
		/// </summary>
		/// <param name="newParentNode">The parent node of the new node.</param>
		/// <param name="copyInfo">The node copy info.</param>
		/// <returns>The new node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new UdrUnregisterSessionNodeDfirPlugin(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Indicates when in the pipeline this node should be decomposed.
		/// </summary>
		/// <param name="targetInfo">Semantic analysis target information.</param>
		/// <returns>DecomposeStrategy value.</returns>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// Decomposition is deferred until the chain is complete, by which point the refnum's
			// actual type, used by the adapt-to-type parameter, is known.
			return DecomposeStrategy.ChainComplete;
		}

		/// <summary>
		/// The declaration of the Udrunregistersession plugin node.
		/// 
		/// This method is called for any semantic analysis task: Parse, Diagram Type-Propagation, etc.
		/// It can put messages on this node.
		///
		/// </summary>
		/// <param name="node">The node under test.</param>
		/// <param name="typePropagationAccessor">A read and write port for type propagation.</param>
		/// <param name="cancellationToken">Token that should be checked periodically to see if the operation is still required.</param>
		/// <returns>An asynchronous operation.</returns>
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Only the refnum is checked for validity; the error terminals are recommended rather
			// than required, so leaving them unwired only raises a recommendation.
			this.VerifyRefnumInTerminal(RefnumInTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Method used to decompose a Plugin.
		/// </summary>
		/// <param name="diagram">diagram to decompose into.</param>
		/// <param name="terminalAssociator">terminal associator</param>
		/// <param name="targetInfo">The target info</param>
		/// <param name="cancellationToken">Indicates whether to cancel the decomposition.</param>
		/// <returns>An asynchronous task for this method.</returns>
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// call the native call that will perform the decomposition
			NativeMethodTypeBuilder typeBuilder = new NativeMethodTypeBuilder("LabVIEW", "GMDisposeSession", CallingConvention.Cdecl)
			{
				ReturnType = PFTypes.Int32
			};
			// The refnum parameter adapts to whatever type is wired, which is why the refnum
			// terminal is declared as Void and its wiring is checked in type propagation rather
			// than by its declared type.
			typeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, RefnumTerminalId);
			// The session is passed as a pointer to UInt64 so the native call can write the
			// session value back out; this matches the UInt64 session output terminal.
			typeBuilder.AddParameter(PFTypes.UInt64.MakePointer(), SessionTerminalId);
			ValriTor methodSignature = typeBuilder.CreateNativeMethodType();

			// This creates the native call with its own error terminals, which is why its error
			// output is wired into the merge node below instead of straight to error out.
			var methodCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, methodSignature);
			methodCall.UpdateTerminals();
			methodCall.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);

			// Parameters are looked up by position, so their order must match the AddParameter
			// calls above: index 0 is the refnum, index 1 is the session pointer.
			var refnumTerminalInfo = methodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(0));
			var sessionTerminalInfo = methodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(1));
			terminalAssociator.AssociateTerminalByName(RefnumTerminalId, refnumTerminalInfo.Input);
			terminalAssociator.AssociateTerminalByName(SessionTerminalId, sessionTerminalInfo.Output);
			
			//--
			var constant_session = Constant.Create(diagram, (UInt64)0, PFTypes.UInt64);
			constant_session.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);
			// The native call takes the session by pointer, so its "session in" side needs a
			// value; a zero constant seeds it and the call writes the actual session to the
			// output.
			WiringHelpers.WireTogether(constant_session.OutputTerminal, methodCall.GetTerminalByName("session in"), SourceModelIdSource.ContextSourceModelId, true);
			
			//--
			var mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
			mergeErrorsNode.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);
			// Both merge inputs and the output carry the Error type, matching the error in and
			// error out terminals of this node.
			mergeErrorsNode.SetAllDataTypes(PFTypes.Error);
			Terminal errorInputTerminal = mergeErrorsNode.InputTerminals.ElementAt(0);
			// An unwired error in is replaced by a default (no error) constant so the merge node
			// always has both inputs driven; otherwise the first merge input would be left
			// dangling.
			if (this.ErrorInTerminal.IsConnected)
			{
				terminalAssociator.AssociateTerminalByName(ErrorInTerminalId, errorInputTerminal);
			}
			else
			{
				// The default error value means no error, so merging it leaves the dispose call's
				// error unchanged.
				var c=Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
				WiringHelpers.WireTogether(c.OutputTerminal, errorInputTerminal, SourceModelIdSource.ContextSourceModelId, true);
			}
			
			// The native call's error goes into the second merge input, after the incoming error
			// in the first, so error out reports the incoming error ahead of any error from the
			// dispose call.
			WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, mergeErrorsNode.InputTerminals.ElementAt(1), SourceModelIds);
			terminalAssociator.AssociateTerminalByName(ErrorOutTerminalId, mergeErrorsNode.ErrorOutTerminal);
			
			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Gets the "error in (no error)" terminal of this instance.
		/// </summary>
		public Terminal ErrorInTerminal
		{
			get
			{
				// This returns the terminal whose name is ErrorInTerminalId, the same name the
				// decomposition uses when it associates the error input.
				return GetTerminalByName(ErrorInTerminalId);
			}
		}

		/// <summary>
		/// Gets the "error out" terminal of this instance.
		/// </summary>
		public Terminal ErrorOutTerminal
		{
			get
			{
				return GetTerminalByName(ErrorOutTerminalId);
			}
		}

		/// <summary>
		/// Gets the "refnum" terminal of this instance.
		/// </summary>
		public Terminal RefnumInTerminal
		{
			get
			{
				return GetTerminalByName(RefnumTerminalId);
			}
		}
	}
}
