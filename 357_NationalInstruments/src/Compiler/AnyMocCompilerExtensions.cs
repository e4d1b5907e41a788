using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension helpers that reach the shared AnyMoc compiler and forward analysis requests to it.
    /// </summary>
    public static class AnyMocCompilerExtensions
    {
        public static AnyMocCompiler GetAnyMocCompiler(this Project project)
        {
            return project.Host.GetSharedExportedValue<AnyMocCompiler>();
        }

        /// <summary>
        /// Request that necessary analysis is performed in the appropriate thread.
        /// </summary>
        public static void RequestSemanticAnalysis(
            this IAnyMocCompiler anyMocCompiler,
            BaseMocTransformManager mocTransformManager,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken)
        {
            // This overload uses the normal worker priority, or the priority inherited from the
            // current task.
            RequestSemanticAnalysis(anyMocCompiler, mocTransformManager, compileCancellationToken, progressToken, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
        }

        /// <summary>
        /// Request that necessary analysis is performed in the appropriate thread.
        /// </summary>
        public static void RequestSemanticAnalysis(
            this IAnyMocCompiler anyMocCompiler,
            BaseMocTransformManager mocTransformManager,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            AsyncTaskPriorityToken priority)
        {
            anyMocCompiler.RequestSemanticAnalysis(mocTransformManager, compileCancellationToken, progressToken, priority, lockedSourceFile: null);
        }

        /// <summary>
        /// Gets the ClosedSemanticGenericSignature to use in call sites to closed generic MoC functions.
        /// </summary>
        /// <returns>Async task that returns the closed semantic analysis results of the given callingNode.</returns>
        internal static async Task<ClosedSemanticGenericSignature> GetSemanticAnalysisSignatureForClosedGenericDependencyAsync(
            this AnyMocCompiler anyMocCompiler,
            QualifiedName subFunctionName,
            Node callingNodeOrDiagram,
            IList<ValriTor> inputTypes,
            IList<ValriTor> outputTypes,
            CompileCancellationToken cancelToken,
            ProgressToken progressToken,
            TargetCompiler targetCompiler)
        {
            // The loop walks from the calling node up through its parents and stops at the first
            // Diagram it meets; if none is found before the root, the root's block diagram is
            // used.
            var callingDfirRoot = callingNodeOrDiagram.DfirRoot;

            // Find the containing block diagram for the calling Element (resolution rules are based off of the block diagram)
            Diagram callingBlockDiagram = callingDfirRoot.BlockDiagram;
            for (Node callingNode = callingNodeOrDiagram; callingDfirRoot != callingNode; callingNode = callingNode.ParentNode)
            {
                var calledDiagram = callingNode as Diagram;
                if (calledDiagram != null)
                {
                    callingBlockDiagram = calledDiagram;
                    break;
                }
            }

            // Resolve the function name
            CompilableDefinitionName fullName = (await callingBlockDiagram
                .ResolveAbsoluteDependencyNameAsync(subFunctionName))
                .FirstOrDefault()
                .AsCompilableDefinitionName;

            // An empty name means resolution failed; the caller still gets a usable signature with
            // an unset type, no cycle break and no messages, and no dependencies are recorded.
            if (fullName.IsEmpty)
            {
                // failed to find function name, just need to return a valid result analysis without affecting anything else
                return new ClosedSemanticGenericSignature(ValriTor.Unset, false, fullName, System.Linq.Enumerable.Empty<DfirNodeMessagePair>());
            }

            // The callee is compiled under a child of the caller's build spec, so its results are
            // keyed to this caller's build context.
            BuildSpec buildSpec = callingDfirRoot.BuildSpec.CreateChildBuildSpec(fullName);
            var specToCompile = new CompileSpecification(fullName, buildSpec);

            // find the analysis results for the subdiagram
            GenericSignatureInformation semanticSignatureForClosedGeneric = await anyMocCompiler
                .GetSemanticAnalysisSignatureForClosedGenericAsync(
                    specToCompile,
                    new CompileSpecification(callingDfirRoot.Name, callingDfirRoot.BuildSpec),
                    inputTypes,
                    outputTypes,
                    cancelToken,
                    progressToken,
                    targetCompiler);

            var methodType = semanticSignatureForClosedGeneric.DfirRootMethodType;
            var breaksRecursiveCycle = semanticSignatureForClosedGeneric.BreaksRecursiveCycle;

            // Add ourselves as a dependent on the resolved scope
            if (!breaksRecursiveCycle)
            {
                callingDfirRoot.AddDependencies(callingDfirRoot, EnumerableHelper.ToEnumerable(semanticSignatureForClosedGeneric.GraphCodeDependency));
            }

            // Only a function type has a method call whose required dependencies can be listed;
            // for any other type, only the graph dependency is recorded.
            if (methodType.IsFunction())
            {
                BuildSpec methodBuildSpec = callingDfirRoot.BuildSpec.CreateChildBuildSpec(semanticSignatureForClosedGeneric.MethodName);
                callingDfirRoot.AddDependencies(callingDfirRoot, MethodCall.EnumerateRequiredDependencies(semanticSignatureForClosedGeneric.MethodName, methodType, methodBuildSpec));
            }

            return new ClosedSemanticGenericSignature(methodType, breaksRecursiveCycle, fullName, semanticSignatureForClosedGeneric.AllNodeUserMessages);
        }
    }
}
