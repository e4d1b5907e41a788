using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Compiler
{
    public static class DfirRootSpecialization
    {
        public static DfirRoot CopyAndSpecialize(this DfirRoot dfirRootToCopy, string specializationName, IAnyMocCompiler anyMocCompiler, TargetCompiler targetCompiler, IScheduledActivityManager scheduledActivityManager,
                                                 out CodeDependency codeDependencyToAddToCaller, out System.Action<CompileCancellationToken> afterSpecializationCompleteCallThisIfNotInlining)
        {
            // The public entry point always hands semantic analysis a separate copy, so later
            // edits to the returned graph do not reach the analysis run.
            return CopyAndSpecialize(dfirRootToCopy, specializationName, anyMocCompiler, targetCompiler, scheduledActivityManager, true, out codeDependencyToAddToCaller, out afterSpecializationCompleteCallThisIfNotInlining);
        }

        private static DfirRoot CopyAndSpecialize(this DfirRoot dfirRootToCopy, string specializationName, IAnyMocCompiler anyMocCompiler, TargetCompiler targetCompiler, IScheduledActivityManager scheduledActivityManager, 
                                                  bool makeProtectiveCopy,
                                                  out CodeDependency codeDependencyToAddToCaller, out System.Action<CompileCancellationToken> afterSpecializationCompleteCallThisIfNotInlining)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(specializationName, nameof(specializationName));

            // Create a new specialized CompileSpecification and copy the graph
            var specializedCompileSpecification = dfirRootToCopy.CompileSpecification.CreateSubDefinitionCompileSpecification(specializationName);
            // The copy takes the specialized name and build spec, so it compiles as a distinct
            // definition rather than replacing the original.
            var copiedGraph = dfirRootToCopy.Copy(specializedCompileSpecification.Name, specializedCompileSpecification.BuildSpec);

            // Call InvalidateOutlinedDfirRoot since we have to recreate the DfirRoot before adding it to the store again.
            // This will prevent the target compiler from using cached versions of the graph that are not the same.
            targetCompiler.InvalidateOutlinedDfirRoot(copiedGraph);
   
            // Add a code dependency to the graph that's being copied to avoid multipasses:
            // specializeCopiedGraph -> (discovers a need to specialize) addonReference -> specializeCopiedGraph
            // addonReference needs specializeCopiedGraph to finish before it can continue (UntilDefined).
            // But specializeCopiedGraph cannot complete without addonReference because of the default recursion policy.
            codeDependencyToAddToCaller = new CodeDependency(dfirRootToCopy);
            // The graph is made to depend on itself through the dependency the caller will also
            // add, tying both to the same code dependency so specialization completes in one pass.
            copiedGraph.AddDependency(copiedGraph, codeDependencyToAddToCaller);

            // Deferred so the caller decides when, or whether, semantic analysis runs; callers
            // that inline the graph skip it.
            afterSpecializationCompleteCallThisIfNotInlining = cancelToken =>
            {
                IDfirTransform[] targetTransforms =
                {
                    new ComputeErrorsToReflectTransform(), 
                    new ReflectErrorsTransform(CompilePhase.SemanticAnalysis)
                };
                IDfirTransform[] targetDfirTransforms =
                {
                    new ComputeErrorsToReflectTransform(),
                    new ReflectErrorsTransform(CompilePhase.ToTargetDfir)
                };

                // With makeProtectiveCopy false, the analysis runs on the very graph returned to
                // the caller, so caller edits made before this action is invoked are analyzed.
                var transformManager = new StandardMocTransformManager(specializedCompileSpecification, makeProtectiveCopy ? copiedGraph.Copy() : copiedGraph, 
                                                       targetTransforms, targetDfirTransforms, scheduledActivityManager);
                
                anyMocCompiler.RequestSemanticAnalysis(transformManager, cancelToken, new ProgressToken("CopyAndSpecialize"));
            };
            return copiedGraph;
        }

        public async static Task<System.Tuple<DfirRoot, System.Action<CompileCancellationToken>>> SpecializeFunctionAsync(QualifiedName addonFunctionName, string specializationName, Diagram callingDiagram, IAnyMocCompiler anyMocCompiler, TargetCompiler targetCompiler, IScheduledActivityManager scheduledActivityManager, CompileCancellationToken compileCancellationToken)
        {
            var resolvedGraph = await ResolveAndGetTargetDfirAsync(addonFunctionName, callingDiagram, anyMocCompiler, compileCancellationToken);
            if (resolvedGraph == null)
                throw new System.InvalidOperationException($"Failed to resolve {addonFunctionName}");
            var specializedGraph = resolvedGraph.CopyAndSpecialize(specializationName, anyMocCompiler, targetCompiler, scheduledActivityManager,
                out var codeDependencyToAddToCaller, out var afterSpecializationCompleteCallThisIfNotInlining);
            // Add a code dependency from the user diagram to avoid multipasses.
            // It represents a call to AnyCpuRunner.got, and the isDynamic property on AnyCPUrunner can be modified.
            callingDiagram.DfirRoot.AddDependency(callingDiagram.DfirRoot, codeDependencyToAddToCaller);
            return new System.Tuple<DfirRoot, System.Action<CompileCancellationToken>>(specializedGraph, afterSpecializationCompleteCallThisIfNotInlining);
        }

        public async static Task<DfirRoot> ResolveAndGetTargetDfirAsync(QualifiedName addonFunctionName, Diagram callingDiagram, IAnyMocCompiler anyMocCompiler, CompileCancellationToken compileCancellationToken)
        {
            // resolve addon function
            var envoyName = (await ResolveUtilities.ResolveAbsoluteDependencyNameAsync(callingDiagram,  addonFunctionName)).FirstOrDefault();
            // An unresolved name yields null rather than throwing, unlike
            // ResolveAndGetTargetDfirMethodTypeAsync which throws on the same condition.
            if (envoyName.IsEmpty)
                return null;

            var buildSpec = callingDiagram.DfirRoot.BuildSpec;
            var definitionName   = envoyName.AsCompilableDefinitionName;
            var compileSpecToUse = new CompileSpecification(envoyName, buildSpec.CreateChildBuildSpec(definitionName));

            return await anyMocCompiler.GetTargetDfirAsync(compileSpecToUse, compileCancellationToken,
                                                           new NationalInstruments.Compiler.ProgressToken("ResolveAndGetTargetDfirAsync"),
                                                           "ResolveAndGetTargetDfirAsync");
        }

        private async static Task<ValriTor> ResolveAndGetTargetDfirMethodTypeAsync(QualifiedName addonFunctionName,string specializedName, Diagram callingDiagram, IAnyMocCompiler anyMocCompiler, CompileCancellationToken compileCancellationToken)
        {
            // resolve addon function
            var envoyName = (await ResolveUtilities.ResolveAbsoluteDependencyNameAsync(callingDiagram, addonFunctionName)).FirstOrDefault();
            if(envoyName.IsEmpty)
                throw new System.InvalidOperationException($"Failed to resolve {addonFunctionName}");

            var definitionName = envoyName.AsCompilableDefinitionName;
            // A null or empty specialization name looks up the unspecialized definition.
            if (!string.IsNullOrEmpty(specializedName))
                definitionName = definitionName.CreateSubDefinitionName(specializedName);

            var buildSpec = callingDiagram.DfirRoot.CompileSpecification.BuildSpec.CreateChildBuildSpec(definitionName);
            var compileSpecToUse = new CompileSpecification(definitionName, buildSpec);

            // The concrete compiler can return the method type directly; other implementations
            // need the full graph, and a missing graph yields ValriTor.Unset.
            if (anyMocCompiler is AnyMocCompiler mocCompiler)
            {
                return await mocCompiler.GetTargetDfirMethodTypeAsync(compileSpecToUse, compileCancellationToken, new NationalInstruments.Compiler.ProgressToken("ResolveAndGetTargetDfirMethodTypeAsync"));
            }            
            var graph = await anyMocCompiler.GetTargetDfirAsync(compileSpecToUse, compileCancellationToken, new NationalInstruments.Compiler.ProgressToken("ResolveAndGetTargetDfirMethodTypeAsync"), "ResolveAndGetTargetDfirMethodTypeAsync");
            return graph?.MethodType ?? ValriTor.Unset;
        }

        /// <summary>
        /// Compiles an addon or reference function called from <paramref name="callingDiagram"/> with the compile time input types
        /// specified in <paramref name="inputTypes"/>.  If that closed generic has already specialized, the cached MethodType is returned.
        /// Otherwise it constructs the closed generic and runs it through specialization to construct it.  
        /// The result is the method type of this specialized addon.  
        /// </summary>
        /// <param name="addonFunctionName">A fully qualified name for an addon method</param>
        /// <param name="inputTypes">The input types to use in compilation</param>
        /// <param name="callingDiagram"> The DfirRoot that holds the call site for the function</param>
        /// <param name="anyMocCompiler">MoC compiler</param>
        /// <param name="scheduledActivityManager"> Schedule activity manager</param>
        /// <param name="targetCompiler"> Target compiler</param>
        /// <param name="compileCancellationToken">Cancellation token</param>
        public async static Task<ValriTor> SpecializeFunctionWithDataItemTypesAsync(QualifiedName addonFunctionName, IList<ValriTor> inputTypes, Diagram callingDiagram, 
                                                                                  IAnyMocCompiler anyMocCompiler, TargetCompiler targetCompiler, 
                                                                                  IScheduledActivityManager scheduledActivityManager, 
                                                                                  INodeOverloadDisambiguator overloadDisambiguator, 
                                                                                  CompileCancellationToken compileCancellationToken)
        {
            // The same input types give the same name, which is what lets the cache lookup below
            // find an earlier specialization.
            var specializationName = targetCompiler.CreateClosedGenericNameModifier(inputTypes, null);
            
            // See if the method is already specialized
            var specializedMethodType = await ResolveAndGetTargetDfirMethodTypeAsync(addonFunctionName, specializationName, callingDiagram, anyMocCompiler, compileCancellationToken);
            // Anything other than a function type, such as ValriTor.Unset, means no usable
            // specialization exists yet, so one is built below.
            if (specializedMethodType.IsFunction())
                return specializedMethodType;

            var extractedGraph = await ResolveAndGetTargetDfirAsync(addonFunctionName, callingDiagram, anyMocCompiler, compileCancellationToken);
            // No protective copy, because the data item types are rewritten on this graph after
            // the copy and the deferred analysis must see those changes.
            var specializedGraph = extractedGraph.CopyAndSpecialize(specializationName, anyMocCompiler, targetCompiler, scheduledActivityManager, 
                                                                    false, 
                                                                    out var codeDependencyToAddToCaller, out var afterSpecializationCompleteCallThisIfNotInlining);

            // If you can make this generic more robust, might be a good idea (if resolution is not at the instantiation level is failing then generic parameters will crop up)
            // For the specialized item replace the data item types with the closed types from the instance that are truly compile time constants
            // (if we can reduce any monikers)
            specializedGraph.DataItems.ForEach(dataItem =>
            {
                dataItem.StripBindingInfo();

                // Don't check existing diagram types, because they may be generic and only effective with subsequent dynamic calls.
                // Ideally we'd be able to just check the compile specification for a meaningful recursion policy, but aren't able to do pre-dfir transforms yet.
                dataItem.AdaptToDiagramType = true;
            });

            int inputTypeIndex = 0;
            // Input types are matched by position in direction-then-call-index order, so
            // inputTypes must list inputs in that order.
            foreach (var item in specializedGraph.DataItems
                                                 .Where(p => p.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None)
                                                 .OrderByDirectionThenByCallIndex())
            {
                
                // We might have a mismatch because of (for example) modifying error parameters
                if (item.ConnectorPaneInputPassingRule == NIParameterPassingRule.NotAnInput || inputTypeIndex >= inputTypes.Count) break;

                item.DataType = inputTypes[inputTypeIndex];
                inputTypeIndex++;
            }

            // We created these terminals by hand, so we need to specifically check the semantics.
            var staticAnalysis = new SemanticAnalyzer(specializedGraph, targetCompiler, overloadDisambiguator, null, compileCancellationToken);
            await staticAnalysis.CheckSemanticsAsync();
            // Now the MethodType of the copiedGraph should be the method type we want
            // Add a code dependency from the user diagram to avoid multipasses.
            // It represents a call to AnyCpuRunner.got like DfirRootSpecialization.SpecializeFunctionAsync
            callingDiagram.DfirRoot.AddDependency(callingDiagram.DfirRoot, codeDependencyToAddToCaller);
            // Run only after the types are set and semantics checked, since the deferred analysis
            // uses this same graph.
            afterSpecializationCompleteCallThisIfNotInlining(compileCancellationToken);
            return specializedGraph.MethodType;
        }
    }
}
