using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Compiler
{
	/// <summary>
	/// This class represents functionality for compiling TextCode.
	/// This will be the base for all different implementations of Text-Code compilers.
	/// </summary>
	public abstract class TextCodeCompilerService : CompilerService
	{
		/// <summary>
		/// Gets the <see cref="TextCodeDefinition"/>.
		/// </summary>
		protected TextCodeDefinition Definition => AssociatedEnvoy?.ReferenceElement as TextCodeDefinition;

		/// <summary>
		/// Helper method to get a ref to TextCodeCompilerService
		/// from an envoy.
		/// </summary>
		/// <param name="envoy">Envoy</param>
		/// <returns>The TextCodeCompilerService that is connected to the envoy.</returns>
		public static TextCodeCompilerService GetCompilerService(Envoy envoy)
		{
			return CompilerServiceHelper.GetCompilerService(envoy) as TextCodeCompilerService;
		}

		/// <summary>
		/// Triggers a recompilation of the given envoy, if it is not null.
		/// </summary>
		/// <param name="envoy">The envoy.</param>
		public static void TriggerRecompile(Envoy envoy)
		{
			if (envoy != null)
			{
				TextCodeCompilerService service;
				if ((service = GetCompilerService(envoy)) != null)
				{
					service.TriggerSemanticAnalysis(CompileInvalidationMode.InvalidateCompile);
				}
			}
		}

		/// <summary>
		/// Implementation of the source model changes
		/// </summary>
		protected override void RegisterForSourceModelChanges()
		{
		}

		/// <summary>
		/// Implementation of the source model changes.
		/// </summary>
		protected override void UnregisterForSourceModelChanges()
		{
		}

		/// <summary>
		/// Implementation of the source model changes
		/// </summary>
		/// <param name="lockedSourceFile">Source file lock.</param>
		/// <param name="priority">Async priority.</param>
		protected override void TriggerCompileOnLoad(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority)
		{
			// Compile on load only once the definition's text content is present, or when the
			// envoy is not a definition-reference envoy; otherwise compilation waits for the
			// internal TriggerCompileOnLoad overload, called after the content is updated.
			if ((Definition?.TextCodeContent != null)
				|| !AssociatedEnvoy.IsDefinitionReferenceEnvoy())
			{
				base.TriggerCompileOnLoad(lockedSourceFile, priority);
			}
		}

		/// <summary>
		/// Trigger the initial TextCode compilation after the TextCode definition content is updated.
		/// </summary>
		internal void TriggerCompileOnLoad()
		{
			// Callers must set TextCodeContent first; reaching here without it breaks the guard in
			// the overridden TriggerCompileOnLoad.
			Log.Assert(3234199891u, (Definition != null) && (Definition.TextCodeContent != null), "should no longer need loading");
			// Keeps the referenced file in memory and passes that lock to the load compile, so the
			// file stays loaded while the compile it starts is under way.
			var locked = ReferencedFileServiceHelpers.GetReferencedFileService(AssociatedEnvoy).KeepReferencedFileInMemory();
			TriggerCompileOnLoad(locked, AssociatedEnvoy.AssociatedWorkerPriority);
		}

		/// <summary>
		/// Performs TextCode Semantic Analysis on the given definition.
		/// </summary>
		public virtual void TriggerSemanticAnalysis(CompileInvalidationMode compileMode)
		{
			// Passes this method's name as the reason for the compile request.
			base.TriggerSemanticAnalysisAndCompile(compileMode, nameof(this.TriggerSemanticAnalysis));
		}
	}
}
