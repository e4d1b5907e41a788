/*
 * Runs semantic error detection over a system design and records the results as DFIR messages.
 * Generate pulls the root tree from the design and tags the DFIR root and its block diagram with
 * the tree's source-model id. It then clears the analysis category's previous results and walks
 * every process depth-first, letting ErrorDetector report through one shared
 * DfirGenerationErrorReporter. Finally it patches all source-model ids to the nearest parent.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal sealed class ErrorDetectorRunner : IDfirGenerator
    {
        public void Generate(DfirRoot dfirRoot, ICompilableModel sourceModel, BuildSpec buildSpec, CompileCancellationToken cancellationToken)
        {
            ITree rootTree = GetRootTree(sourceModel);
            Initialize(dfirRoot, rootTree);
            Generate(dfirRoot, rootTree.RootProcesses(), cancellationToken);
        }

        private ITree GetRootTree(ICompilableModel sourceModel)
        {
            // The direct cast throws InvalidCastException for any compilable model that is not a
            // SystemDesignDefinition, so this generator handles only system designs.
            var systemDesignDefinition = (SystemDesignDefinition)sourceModel;
            return systemDesignDefinition.SystemModelFacade.RootTree;
        }

        private void Initialize(DfirRoot dfirRoot, ITree rootTree)
        {
            // The root and its block diagram receive the same content name, derived from the tree
            // identifier, and this happens before any error is reported.
            dfirRoot.SetSourceModelId(dfirRoot.Name.CreateContentName(rootTree.Identifier));
            dfirRoot.BlockDiagram.SetSourceModelId(dfirRoot.Name.CreateContentName(rootTree.Identifier));
        }

        private void Generate(DfirRoot dfirRoot, IEnumerable<IProcess> rootProcesses, CompileCancellationToken cancellationToken)
        {
            ClearErrors(dfirRoot);
            var helper = new DfirGenerationErrorReporter(dfirRoot);
            foreach (var process in rootProcesses)
            {
                EmitErrors(process, helper);
            }
            dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }

        private void ClearErrors(DfirRoot dfirRoot)
        {
            // Uses the same category string that DfirGenerationErrorReporter writes, so it targets
            // exactly the messages this runner produces.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, "SystemDiagramSourceModelSemanticAnalysis");
        }

        private static void EmitErrors(IProcess process, IErrorReporter helper)
        {
            // Pre-order traversal: a process is checked before its subprocesses, and the recursion
            // depth equals the nesting depth of the process tree.
            ErrorDetector.Check(process, helper);
            foreach (var subprocess in process.Subprocesses)
            {
                EmitErrors(subprocess, helper);
            }
        }
    }
}
