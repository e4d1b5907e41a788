using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DfirBuilder;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Helper methods for creating VI DFIR specialized on different type parameters.
    /// </summary>
    public static class AddonDfirRootSpecialization
    {
        /// <summary>
        /// Specializes an add-on function for the given input types
        /// </summary>
        /// <param name="addonFunctionName">The name of the add-on function.</param>
        /// <param name="inputTypes">The types of the component function's inputs</param>
        /// <param name="callingDiagram">The calling diagram.</param>
        /// <param name="anyMocCompiler">Any M/C compiler (needed to reference caches, etc. in DFIR construction)</param>
        /// <param name="targetCompiler">The target compiler</param>
        /// <param name="scheduledActivityManager">The compile time scheduler</param>
        /// <param name="compileCancellationToken">The cancelation token for this compile request</param>
        /// <returns>A task producing the specialized type.</returns>
        public static Task<ValriTor> SpecializeFunctionWithDataItemTypesAsync(
            QualifiedName addonFunctionName,
            IList<ValriTor> inputTypes,
            Diagram callingDiagram,
            IAnyMocCompiler anyMocCompiler,
            TargetCompiler targetCompiler,
            IScheduledActivityManager scheduledActivityManager,
            CompileCancellationToken compileCancellationToken)
        {
            // The builder shares this request's cancellation token and target compiler, so
            // overload disambiguation during specialization is cancelled with the compile and
            // resolves against the same target.
            VIDfirBuilder vidfirBuilder = new VIDfirBuilder(compileCancellationToken, targetCompiler);
            // The cast assumes the scheduler passed in is a ScheduledActivityManager; any other
            // IScheduledActivityManager implementation throws InvalidCastException here rather
            // than reaching the shared specialization.
            VINodeOverloadDisambiguator disambiguator = new VINodeOverloadDisambiguator(vidfirBuilder, ((ScheduledActivityManager)scheduledActivityManager).Host);
            // Only the VI-specific disambiguator is added here; the rest of the arguments pass
            // through unchanged, so the returned task yields whatever type the shared
            // specialization produces.
            return DfirRootSpecialization.SpecializeFunctionWithDataItemTypesAsync(
                addonFunctionName,
                inputTypes,
                callingDiagram,
                anyMocCompiler,
                targetCompiler,
                scheduledActivityManager,
                disambiguator,
                compileCancellationToken);
        }
    }
}
