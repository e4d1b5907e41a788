using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.Licensing;
using LicenseDefinition = NationalInstruments.MocCommon.Components.SourceModel.LicenseDefinition; // the component's own (390), which its licensing envoy holds; 309's MocCommon.Licensing one has the same name
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    // The older generation's build, deploy and run of a component over BuildSpec/SpecAndQName (moved here from
    // ComponentExtensions.cs, whose other members are built; this piece is left out, see the project file).
    public static partial class ComponentExtensions
    {
        /// <summary>
        /// Creates a BuildSpec from a component definition envoy
        /// </summary>
        public static BuildSpec CreateBuildSpecForComponentEnvoy(Envoy componentEnvoy, bool isForBuild)
        {
            if (!componentEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException("referencingEnvoy must be a ComponentDefinition envoy", nameof(componentEnvoy));
            }

            var backEndProvider = componentEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
            if (backEndProvider == null)
            {
                throw new ArgumentException("Can't get build spec without ITargetCompilerServices");
            }

            var compiler = backEndProvider.Compiler;
            if (compiler == null)
            {
                throw new ArgumentException("Can't get build spec without TargetCompiler");
            }

            var symbolTableService = componentEnvoy.QueryService<ComponentSymbolTableAggregationService>().FirstOrDefault();
            if (symbolTableService == null)
            {
                throw new ArgumentException("Can't get build spec without ComponentSymbolTableAggregationService");
            }

            // The isForBuild flag is passed to the symbol table. Deploy uses true, and a plain
            // build uses false.
            var symbolTable = symbolTableService.ComputeComponentSymbolTable(isForBuild);
            var envoyName = componentEnvoy.CreateExtendedQualifiedName();
            return new BuildSpec(envoyName, "Component", symbolTable, compiler, envoyName, componentEnvoy.Name);
        }

        /// <summary>
        /// Marks the component dirty and starts a compile of the component
        /// </summary>
        public static void BuildComponent(Envoy referencingEnvoy, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // Old deploy and build messages are cleared before the new build. Leftover errors
            // would otherwise stop the deploy step and be mistaken for results of this build.
            ClearDeployErrors(referencingEnvoy);
            ClearBuildErrors(referencingEnvoy);

            // The build is started and not awaited, so this method returns before compiling
            // begins. Exceptions from the build are not seen by the caller.
            StartComponentBuildIfNoErrorsAsync(referencingEnvoy, progressToken, cancellationToken).IgnoreAwait();
        }

        private static async Task StartComponentBuildIfNoErrorsAsync(Envoy componentDefinitionEnvoy, ProgressToken componentBuildProgressToken, CompileCancellationToken cancellationToken)
        {
            var compilerQueryResult = componentDefinitionEnvoy.QueryService<CompilerService>();
            var compilerService = compilerQueryResult.FirstOrDefault();
            if (compilerService == null)
            {
                throw new InvalidStateException(string.Format("Can't build {0} because it doesn't have a {1}.", EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentDefinitionEnvoy), nameof(CompilerService)));
            }

            // Cancellation is checked before the first compile and again before the second.
            cancellationToken.ThrowIfCanceled();

            var buildSpec = CreateBuildSpecForComponentEnvoy(componentDefinitionEnvoy, false);
            var buildSpecAndQName = new SpecAndQName(buildSpec, componentDefinitionEnvoy.CreateExtendedQualifiedName());

            var child = new ProgressToken.Child(componentBuildProgressToken);
            // The first compile covers the ordinary build spec. Its errors decide whether the
            // component build is started at all.
            compilerService.AsynchronousCompile(buildSpec, componentDefinitionEnvoy, cancellationToken, child);
            await child;

            // Wait for and update the linking results
            await compilerService.WaitForLinkingMessageUpdatesAsync(CompilePhase.Linking, buildSpecAndQName);

            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                // Once the component is detached or the project is closing, the build ends
                // quietly. The progress token is still marked finished so that waiters are
                // released.
                if (componentDefinitionEnvoy.ShouldAbortBuild())
                {
                    componentBuildProgressToken.MarkFinished();
                    return;
                }

                // Any error message from the first compile stops the build before the
                // component-build pass starts.
                if (compilerService.HasMessages(MessageSeverity.Error, buildSpecAndQName))
                {
                    componentBuildProgressToken.MarkFinished();
                    return;
                }

                cancellationToken.ThrowIfCanceled();
                var componentBuildSpec = buildSpecAndQName.MarkAsComponentBuild();
                // The back end for the component build spec is invalidated first. This makes the
                // second compile produce fresh component output rather than reuse an earlier
                // result.
                compilerService.ForceInvalidateBackEndForSpecAndQName(componentBuildSpec);
                compilerService.AsynchronousCompile(componentBuildSpec.BuildSpec, componentDefinitionEnvoy, cancellationToken, componentBuildProgressToken);
            }

            // Since none of the build messages are cached from the first part of the compile it is not necessary to wait for the linking messages
            // to be updated a second time so the progress token can be modified safely.
            await componentBuildProgressToken;
        }

        /// <summary>
        /// Returns true if a component has build or compile errors
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component envoy to check for errors.</param>
        public static bool ComponentHasBuildOrCompileErrors(this Envoy componentDefinitionEnvoy)
        {
            return ComponentHasBuildOrCompileErrors(componentDefinitionEnvoy, out _);
        }

        /// <summary>
        /// Returns true if a component has build or compile errors
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component envoy to check for errors.</param>
        /// <param name="errors">The retrieved errors, if any.</param>
        public static bool ComponentHasBuildOrCompileErrors(Envoy componentDefinitionEnvoy, out IEnumerable<MessageInfo> errors)
        {
            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                errors = Enumerable.Empty<MessageInfo>();

                // A detached component or a closing project counts as having errors. The out list
                // stays empty in that case.
                if (componentDefinitionEnvoy.ShouldAbortBuild())
                {
                    return true;
                }

                var compilerService = componentDefinitionEnvoy.QueryService<CompilerService>().FirstOrDefault();
                if (compilerService == null)
                {
                    throw new InvalidStateException(string.Format("{0} couldn't have been built because it doesn't have a {1}.", EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentDefinitionEnvoy), nameof(CompilerService)));
                }

                var buildSpec = CreateBuildSpecForComponentEnvoy(componentDefinitionEnvoy, false);
                var compileQName = componentDefinitionEnvoy.CreateExtendedQualifiedName();
                var buildSpecAndQName = new SpecAndQName(buildSpec, compileQName);
                var componentBuildSpecAndQName = buildSpecAndQName.MarkAsComponentBuild();

                // Errors are gathered from both the ordinary spec and the component-build spec,
                // because either pass can report them.
                var buildSpecErrors = compilerService.GetMessages(MessageSeverity.Error, buildSpecAndQName);
                var componentBuildErrors = compilerService.GetMessages(MessageSeverity.Error, componentBuildSpecAndQName);

                if (buildSpecErrors.Any() || componentBuildErrors.Any())
                {
                    var allErrors = new List<MessageInfo>();
                    allErrors.AddRange(buildSpecErrors);
                    allErrors.AddRange(componentBuildErrors);

                    errors = allErrors;
                    return true;
                }

                return false;
            }
        }

        // This replicates logic in BuildSpecificationEnvoyFactory.ReportSymbolTableErrors to account for the fact that a component that's under a disabled parent should not be built.
        private static bool ShouldAbortBuild(this Envoy componentDefinitionEnvoy)
        {
            // This is true when the component envoy is no longer rooted or its project is closing.
            return !componentDefinitionEnvoy.Rooted || componentDefinitionEnvoy.Project.IsClosing;
        }

        /// <summary>
        /// Clear errors created with the deploy button.
        /// The deploy button isn't guaranteed to be used, but DeploymentManager won't do anything if a previous errors exist.
        /// </summary>
        private static void ClearDeployErrors(Envoy envoy)
        {
            envoy.MessageScope.AllMessages.ClearByCategory(ExecutionService.ExecutionServiceMessageCategory);
        }

        private static void ClearBuildErrors(Envoy envoy)
        {
            envoy.MessageScope.AllMessages.ClearBy(message => message.OriginatingSourceName == LocalizedStrings.BuildResultsCategoryLabel);
        }
        
        /// <summary>
        /// Deploys an application
        /// </summary>
        /// <param name="componentDefinition">The component definition for the deploy artifacts</param>
        /// <param name="cancellationToken">Compile cancellation token.</param>
        public static async Task<bool> DeployComponentAsync(ComponentDefinition componentDefinition, CompileCancellationToken cancellationToken)
        {
            if (componentDefinition.ComponentType != ComponentType.Application)
            {
                // Only application components deploy. Libraries throw NotSupportedException.
                throw new NotSupportedException("Can not deploy a non-application component for now.");
            }

            var executionService = (ExecutionService)componentDefinition.ReferencingEnvoy.QueryService<IExecutionService>().First();
            var buildSpecAndQName = new SpecAndQName(
                CreateBuildSpecForComponentEnvoy(componentDefinition.ReferencingEnvoy, true),
                componentDefinition.ReferencingEnvoy.CreateExtendedQualifiedName());

            await executionService.DeployBuiltComponentAsync(cancellationToken, buildSpecAndQName);
            // Success means the execution service has no errors after deploying.
            return !executionService.HasErrors();
        }

        /// <summary>
        /// Runs an application
        /// </summary>
        /// <param name="componentDefinition">The component definition for the deploy artifacts</param>
        /// <param name="cancellationToken">Compile cancellation token.</param>
        public static async Task RunApplicationAsync(ComponentDefinition componentDefinition, CompileCancellationToken cancellationToken)
        {
            // Running starts only after a deploy that reported no errors.
            if (await DeployComponentAsync(componentDefinition, cancellationToken))
            {
                await componentDefinition.ReferencingEnvoy.QueryService<IExecutionService>().First().BeginRunAsync();
            }
        }
    }
}
