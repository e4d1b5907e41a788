/*
 * Resolves a template by qualified name relative to a diagram and returns its target DFIR. It
 * builds a spec with the diagram's target compiler, using the given symbol table or the diagram's
 * compiler symbols. It is exported as one shared instance and refuses the UI thread unless the
 * test flag is set. On the UI thread it runs the compile as a scheduled activity and flushes
 * activities so the result is ready before returning.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
	/// <inheritdoc />
	[Export(typeof(ITemplateRepository))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class TemplateRepository : ITemplateRepository
    {
		/// <summary>
		/// For testing purposes, allows this to be called from within a test with unit testing UI threads.
		/// </summary>
		public bool AllowUIThreadForTestingOnly { get; set; }

		/// <summary>
		/// Scheduled activity manager for activities.
		/// </summary>
		[Import]
		public ScheduledActivityManager ScheduledActivityManager { get; set; }

        /// <summary>
        /// Import of compiler service.
        /// </summary>
        [Import]
        public IAnyMocCompiler AnyMocCompiler { get; set; }

        /// <inheritdoc />
        #pragma warning disable 4014
        public async Task<DfirRoot> GetDfirRootAsync(QualifiedName templateName, Diagram diagram, IReadOnlySymbolTable symbolTable, CompileCancellationToken compileCancellationToken)
        {
            DfirRoot dfirRoot = null;

            // Item2 of the resolved pair is the template name used for the rest of the method.
            var item = await ResolveUtilities.ResolveDependencyAsync(diagram, templateName);

            var template = item.Item2;
            compileCancellationToken.ThrowIfCanceled();

            // An empty resolved name means the dependency was not found, so the method throws
            // before any compile work.
            if (template.IsEmpty)
            {
                throw new InvalidOperationException($"{LocalizationHelpers.NotLocalized("Failed to resolve ")}{templateName}");
            }

            BuildSpec spec = diagram.DfirRoot.BuildSpec.TargetCompiler.CreateDefaultBuildSpec(template, symbolTable);
            // A null symbolTable falls back to the diagram's compiler symbols for the rebuilt
            // spec. CreateDefaultBuildSpec above receives the argument unchanged.
            var effectiveSymbolTable = symbolTable ?? diagram.DfirRoot.BuildSpec.CompilerSymbols;
            spec = new BuildSpec(spec, effectiveSymbolTable);
            var specAndQName = new SpecAndQName(spec, template);

            // The UI thread is allowed only when AllowUIThreadForTestingOnly is true, so the else
            // branch below is reached only in that case.
            if (ScheduledActivityManager.IsUIThread && !AllowUIThreadForTestingOnly)
            {
                throw new InvalidOperationException("Must be called from a non-UI thread");
            }

            if (!ScheduledActivityManager.IsUIThread)
            {
                dfirRoot = await AnyMocCompiler.GetTargetDfirAsync(specAndQName, compileCancellationToken, new ProgressToken());
            }
            else
            {
                AsyncTaskPriorityToken activityToken = AsyncTaskPriorityHelpers.MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriority.Normal);
                // The returned task is deliberately not awaited, which is why warning 4014 is
                // suppressed. The result reaches dfirRoot through the captured local, and the
                // flush below is what makes it available.
                AsyncHelpers.IgnoreAwait(ScheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None, activityToken, "get template dfir", () => true, async () =>
                {
                    dfirRoot = await AnyMocCompiler.GetTargetDfirAsync(specAndQName, compileCancellationToken, new ProgressToken());
                }));

                // Need to flush to ensure that the asynchronous call is completed.
                ScheduledActivityManager.FlushActivities();
            }
            // Cancellation is checked again after compiling, so a cancel during compilation throws
            // instead of returning the result.
            compileCancellationToken.ThrowIfCanceled();

            return dfirRoot;
        }
		#pragma warning restore 4014
    }
}
