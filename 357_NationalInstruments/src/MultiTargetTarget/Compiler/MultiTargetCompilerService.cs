/*
 * Attaches a MultiTargetCompiler to the project's envoy manager root envoy. The factory binds only
 * when the envoy's manager is a Project. On attach the service builds the compiler from the
 * project's compiler, persistent cache and target compiler lookup, then subscribes to its error
 * clearing events and forwards them to CompilerService. Detach unsubscribes and drops the
 * compiler. The helpers find that compiler from a project and read the build output path symbol
 * from a build spec.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.MultiTargetTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(MultiTargetCompilerService))]
    [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
    [ImmediateBind]
    internal sealed class MultiTargetCompilerServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
            => new MultiTargetCompilerService();

        /// <summary>
        /// Binding needs both a Project envoy manager and the base check to pass.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
            => envoy.EnvoyManager is Project && base.VerifyBinding(envoy);
    }

    public sealed class MultiTargetCompilerService : EnvoyService
    {
        internal MultiTargetCompiler Compiler { get; private set; }

        private IAnyMocCompiler AnyMocCompiler { get; set; }

        /// <summary>
        /// Fetched from the host on each access rather than stored.
        /// </summary>
        private IScheduledActivityManager ScheduledActivityManager => Host.GetSharedExportedValue<IScheduledActivityManager>();

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            AnyMocCompiler = associatedEnvoy.Project.GetAnyMocCompiler();
            // The compiler identity pairs the attached envoy's identifier with the fixed
            // MultiTargetCompiler name.
            Compiler = new MultiTargetCompiler(AnyMocCompiler, ScheduledActivityManager, 
                                                      AssociatedEnvoy.Project.GetPersistentCache(),
                                                      new TargetCompilerIdentity(AssociatedEnvoy.Identifier, MultiTargetCompiler.MultiTargetCompilerName),
                                                      Project.GetTargetCompilerLookup());

            Compiler.AddPostCompileErrorClearingListener(HandlePostCompileErrorClearing);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribes before Compiler is cleared, because the removal goes through the
            // compiler instance.
            Compiler.RemovePostCompileErrorClearingListener(HandlePostCompileErrorClearing);

            AnyMocCompiler = null;
            Compiler = null;

            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Passes this service, the stored compiler and the project's current lookup along with the
        /// event arguments.
        /// </summary>
        private void HandlePostCompileErrorClearing(TargetCompiler compiler, BuildSpec buildSpec, IEnumerable<CompileSpecification> oldDependencies, bool matchBitfile)
        {
            CompilerService.HandlePostCompileErrorClearing(this, AnyMocCompiler, compiler, buildSpec, ScheduledActivityManager, oldDependencies, matchBitfile, Project.GetTargetCompilerLookup());
        }
    }

    public static class MultiTargetCompilerHelpers
    {
        /// <summary>
        /// Returns null when no MultiTargetCompilerService is attached or when detach has cleared
        /// its compiler.
        /// </summary>
        public static MultiTargetCompiler GetMultiTargetCompiler(this Project project) => project.EnvoyManagerRootEnvoy.QueryService<MultiTargetCompilerService>().FirstOrDefault()?.Compiler;

        /// <summary>
        /// On a miss, the output is string.Empty and false is returned; on a hit, the symbol's
        /// value is returned with true.
        /// </summary>
        public static bool TryGetBuildOutputPath(BuildSpec buildSpec, out string buildOutputPath)
        {
            buildOutputPath = string.Empty;
            if (buildSpec.TryGetSymbol(MultiTargetCompiler.BuildOutputPathKey, out var buildOutputPathSymbol))
            {
                buildOutputPath = buildOutputPathSymbol.Value;
                return true;
            }

            return false;
        }
    }
}
