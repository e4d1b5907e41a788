/*
 * Runs error detection as a DFIR generation step. It casts the source model to a system design
 * definition, then tags the DFIR root and its block diagram with the content name of the root
 * tree. It marks the analysis message category as changed, then walks each root process and its
 * subprocesses depth-first, calling ErrorDetector.Check with a reporter that writes to the DFIR
 * root. Source model ids are patched once, after every process has been checked.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class ErrorDetectorRunner : IDfirGenerator
	{
		public void Generate(
			DfirRoot dfirRoot,
			ICompilableModel sourceModel,
			BuildSpec buildSpec,
			CompileCancellationToken cancellationToken)
		{
			var rootTree = GetRootTree(sourceModel);
			Initialize(dfirRoot, rootTree);
			Generate(dfirRoot, rootTree.RootProcesses(), cancellationToken);
		}

		private ITree GetRootTree(ICompilableModel sourceModel)
		{
			// The cast throws InvalidCastException for any other compilable model type.
			return ((Restricted.SystemDiagram.SourceModel.SystemDesignDefinition)sourceModel).SystemModelFacade.RootTree;
		}

		private void Initialize(DfirRoot dfirRoot, ITree rootTree)
		{
			var id = dfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(((ISystemModelContent)rootTree).Identifier);
			dfirRoot.SetSourceModelIds(id);
			dfirRoot.BlockDiagram.SetSourceModelIds(id);
		}

		private void Generate(
			DfirRoot dfirRoot,
			IEnumerable<IProcess> rootProcesses,
			CompileCancellationToken cancellationToken)
		{
			// Done before the reporter is created and before any detector runs, using the same
			// category string the reporter writes under.
			ClearErrors(dfirRoot);
			var messageHelper = new DfirGenerationErrorReporter(dfirRoot);
			foreach (var process in rootProcesses)
				EmitErrors(process, messageHelper);

			dfirRoot.PatchAllSourceModelIdsToNearestParent();
		}

		private void ClearErrors(DfirRoot dfirRoot)
		{
			DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, "SystemDiagramSourceModelSemanticAnalysis");
		}

		/// <summary>
		/// A process is checked before its children, and recursion depth follows the subprocess
		/// nesting.
		/// </summary>
		private static void EmitErrors(IProcess process, IErrorReporter helper)
		{
			ErrorDetector.Check(process, helper);
			foreach (var child in process.Subprocesses)
				EmitErrors(child, helper);
		}
	}
}
