/*
 * Rejects DFIR constructs that a code procedure frame cannot contain, before compilation
 * continues. The transform finds every Frame whose code procedure is not None and gives each one a
 * fresh FrameCheckingVisitor. The visitor flags every tunnel, then dispatches each node of the
 * frame's diagram to its Visit overrides. Constants and wires pass, legacy nodes pass only as
 * "fpRefConst", and method calls pass only when native with no diagram path, callbacks or waveform
 * parameters. Each rejection attaches a semantic error to the node and sets HasError. If any frame
 * had an error, the compile is aborted, but only after every frame has been checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;
using static NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory;
using static NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    // Checks all CodeProcedure frames for unsupported DFIR elements.
    public class CodeProcedureSemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Completes synchronously: returns an already completed task on success, and otherwise
        /// throws once all error messages are attached.
        /// </summary>
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (FrameCheckingVisitor.CheckCodeProcedureFrames(dfirRoot, cancellationToken))
                throw new TargetCompileAbortedDueToErrorException();
            return AsyncHelpers.CompletedTask;
        }

        private class FrameCheckingVisitor : NodeVisitorNativeTargetExtensions
        {
            // Public API.

            public static bool CheckCodeProcedureFrames(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
            {
                var hasError = false;
                foreach (var frame in GetAllFramesWithCodeProcedures(dfirRoot))
                {
                    // Cancellation is polled once per frame, so a frame is never left half
                    // checked.
                    cancellationToken.ThrowIfCanceled();
                    // The |= operator keeps checking later frames after an error. With a failing
                    // frame A and a clean frame B, both are visited and the result is true, so
                    // every message is reported.
                    hasError |= CheckFrame(frame);
                }
                return hasError;
            }



            // Helpers.

            private static IEnumerable<Frame> GetAllFramesWithCodeProcedures(DfirRoot dfirRoot)
            {
                // The walk includes the root and nested nodes, so frames inside other structures
                // are found too.
                return dfirRoot.GetAllNodesIncludingSelf().OfType<Frame>().Where(frame => frame.GetCodeProcedure() != CodeProcedure.None);
            }

            private static bool CheckFrame(Frame frame)
            {
                // A new visitor per frame keeps HasError and _frame scoped to that frame alone.
                var checker = new FrameCheckingVisitor(frame);
                checker.CheckFrameInputsAndOutputs();
                checker.CheckFrameContents();
                return checker.HasError;
            }

            private FrameCheckingVisitor(Frame frame)
            {
                _frame = frame;
            }

            private void CheckFrameInputsAndOutputs()
            {
                // Any tunnel is an error, so no data may cross the frame boundary, and each tunnel
                // gets its own message.
                foreach (var tunnel in _frame.Tunnels)
                    SetUnsupportedError(tunnel, NativeTargetCompilerErrorMessage.UnsupportedTunnelInCodeProcedures);
            }

            private void SetUnsupportedError(Node node, MessageDescriptor error)
            {
                // Passes the label "Code procedure" and the frame's code procedure name as message
                // arguments. HasError is only ever set here, never cleared.
                node.SetDfirMessage(Error, Semantic, error, "Code procedure", _frame.GetCodeProcedure().ToString());
                HasError = true;
            }

            private void CheckFrameContents()
            {
                foreach (var node in _frame.Diagram.GetAllNodes())
                    node.AcceptVisitor(this);
            }

            protected override void VisitConstant(Constant constant)
            {
                // Nothing to check here, as long as the type is allowed, which is checked as part of the type checks.
            }

            protected override void VisitLegacyNode(LegacyNode legacyNode)
            {
                // The legacy node whose resource name is "fpRefConst" is the only one accepted;
                // all others are flagged.
                if (legacyNode.ResourceName != "fpRefConst")
                    SetUnsupportedError(legacyNode, NativeTargetCompilerErrorMessage.UnsupportedNodeInCodeProcedure);
            }

            protected override void VisitMethodCall(MethodCall methodCall)
            {
                var methodSignature = methodCall.MethodSignature;
                // A non-native call gets one error and returns, so the native-only checks below
                // never run on it.
                if (!NativeMethodType.IsNativeMethodType(methodSignature))
                {
                    SetUnsupportedError(methodCall, NativeTargetCompilerErrorMessage.NonnativeMethodCallInCodeProcedure);
                    return;
                }
                CheckNativeMethodCall(methodCall, methodSignature);
            }

            protected override void VisitNode(Node node)
            {
                // All other non-excluded nodes are unsupported.
                SetUnsupportedError(node, NativeTargetCompilerErrorMessage.UnsupportedNodeInCodeProcedure);
            }

            protected override void VisitWire(Wire wire)
            {
                // Nothing to check here, as long as the data type is allowed,which is checked as part of the type checks.
            }

            /// <summary>
            /// Both checks always run, so one call node can carry several error messages.
            /// </summary>
            private void CheckNativeMethodCall(MethodCall methodCall, ValriTor resolvedOverload)
            {
                CheckNativeMethodCallNodeSettings(methodCall, resolvedOverload);
                CheckNativeMethodCallParameters(methodCall, resolvedOverload);
            }

            private void CheckNativeMethodCallNodeSettings(MethodCall methodCall, ValriTor resolvedOverload)
            {
                if (NativeMethodType.GetSpecifyPathOnDiagram(resolvedOverload))
                    SetUnsupportedError(methodCall, NativeTargetCompilerErrorMessage.NativeMethodCallPathOnDiagramInCodeProcedure);
                // If any of the three callback names is non-empty, the call gets a single error
                // rather than one per callback.
                if (!String.IsNullOrEmpty(NativeMethodType.GetReserveCallbackMethodName(resolvedOverload)) ||
                    !String.IsNullOrEmpty(NativeMethodType.GetUnreserveCallbackMethodName(resolvedOverload)) ||
                    !String.IsNullOrEmpty(NativeMethodType.GetAbortCallbackMethodName(resolvedOverload)))
                {
                    SetUnsupportedError(methodCall, NativeTargetCompilerErrorMessage.UnsupportedNativeMethodCallCallbackInCodeProcedure);
                }
            }

            private void CheckNativeMethodCallParameters(MethodCall methodCall, ValriTor resolvedOverload)
            {
                // Each parameter is checked separately, so two waveform parameters put two
                // messages on the same call node.
                foreach (var parameterType in resolvedOverload.GetParameters())
                    CheckNativeMethodCallParameter(methodCall, parameterType);
            }

            private void CheckNativeMethodCallParameter(MethodCall methodCall, ValriTor parameterType)
            {
                // Only waveform parameter types are rejected here; every other parameter type
                // passes this check.
                if (parameterType.GetDataType().IsWaveform())
                    SetUnsupportedError(methodCall, NativeTargetCompilerErrorMessage.UnsupportedNativeMethodCallParameterInCodeProcedure);
            }

            /// <summary>
            /// Starts false per visitor and is read by CheckFrame after both passes.
            /// </summary>
            private bool HasError { get; set; }

            private readonly Frame _frame;
        }
    }
}
