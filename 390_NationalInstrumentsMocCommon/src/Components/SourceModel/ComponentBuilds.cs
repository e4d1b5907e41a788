using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using ModelResources = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents source file/resource for a component.
    /// </summary>
    public static class ComponentBuilds
    {
        /// <summary>
        /// Determines whether build errors occurred when building a given component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy.</param>
        /// <returns>True if the given component has errors, false otherwise.</returns>
        public static bool ComponentHasBuildOrCompileErrors(Envoy componentDefinitionEnvoy, out IEnumerable<MessageInfo> errors)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));

            // The read lock is held across the abort check and both message queries so the rooted
            // state and the messages come from the same model snapshot.
            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                errors = Enumerable.Empty<MessageInfo>();
                // A component that is no longer rooted or whose project is closing is reported as
                // having errors, with an empty error list, so callers never try to build it.
                if (ShouldAbortBuild(componentDefinitionEnvoy))
                {
                    return true;
                }

                var localSaveBuildSpecService = componentDefinitionEnvoy.QueryService<CompilerService>().FirstOrDefault();
                if (localSaveBuildSpecService == null)
                {
                    throw new InvalidStateException(
                        $"{componentDefinitionEnvoy.MakeDebugAbsoluteQualifiedName()} couldn't have been built because it doesn't have a CompilerService.");
                }

                // The spec is built with abortOnDiagramErrors false so diagram errors are
                // collected as messages instead of stopping spec creation.
                var specification = ComponentBuildSpecHelpers.CreateCompileSpecificationForComponent(componentDefinitionEnvoy,
                    false);
                var componentCompileSpecification = ComponentBuildSpecHelpers.MarkAsComponentBuild(specification);
                var definitionMessages = localSaveBuildSpecService.GetMessages(MessageSeverity.Error, specification);
                // The component-build variant of the spec carries its own error messages, which
                // the plain definition spec does not report; both sets are checked.
                var deployerVariableDeclMessages = localSaveBuildSpecService.GetMessages(MessageSeverity.Error, componentCompileSpecification);

                // Errors from either spec count; when neither has any, errors stays the empty
                // sequence set above rather than null.
                bool issues = definitionMessages.Any() || deployerVariableDeclMessages.Any();

                if (issues)
                {
                    var definitionAndDeployerErrors = new List<MessageInfo>();

                    definitionAndDeployerErrors.AddRange(definitionMessages);
                    definitionAndDeployerErrors.AddRange(deployerVariableDeclMessages);

                    errors = definitionAndDeployerErrors;
                }
                return issues;
            }
        }

        /// <summary>
        /// Fetch the path to a project's build directory, without checking it for existence or creating it.
        /// </summary>
        /// <param name="project">The project whose build directory to fetch.</param>
        /// <returns>The build directory for the project.</returns>
        internal static string GetProjectBuildsDirectory(Project project)
        {
            // If project path is empty, we will not set the build path.
            var storagePath = project.StoragePath;
            // An unsaved project, or one treated as unsaved, has no folder to put builds next to,
            // so an empty string is returned instead of a path.
            if (string.IsNullOrEmpty(storagePath) || project.ConsiderUnsaved)
            {
                return string.Empty;
            }

            // For a project stored at C:\Work\Proj\Proj.lvproj this yields C:\Work\Proj\Builds.
            return LongPath.Combine(LongPath.GetDirectoryName(storagePath), "Builds");
        }

        /// <summary>
        /// Builds the given component, running the build in the current process.
        /// Refreshes the deploy tool if it is known to be stale (eg. this is the second or later
        /// build in a row).</summary>
        /// <param name="referencingEnvoy">The Component Definition envoy to build.</param>
        /// <param name="cancellationToken">Optional. The token to cancel the operation.</param>
        /// <param name="progressToken">Optional. The progress token to track progress.</param>
        /// <returns><see langword="true"/> if the build failed and errors were encountered; otherwise, <see langword="false"/>.</returns>
        internal static Task<bool> BuildComponentAsync(this Envoy referencingEnvoy, CompileCancellationToken cancellationToken = null, ProgressToken progressToken = null)
        {
            // Messages from the previous deploy and build are removed first so only errors from
            // this build remain afterwards.
            ClearDeployErrors(referencingEnvoy);
            ClearBuildErrors(referencingEnvoy);
            return BuildComponentIfNoErrorsAsync(referencingEnvoy, progressToken, cancellationToken);
        }

        private static async Task<bool> BuildComponentIfNoErrorsAsync(
            Envoy componentDefinitionEnvoy,
            ProgressToken componentBuildProgressToken,
            CompileCancellationToken cancellationToken)
        {
            var specService = componentDefinitionEnvoy.QueryService<CompilerService>().FirstOrDefault();
            if (specService == null)
            {
                throw new InvalidStateException(
                    $"Can't build {componentDefinitionEnvoy.MakeDebugAbsoluteQualifiedName()} because it doesn't have a CompilerService.");
            }

            // The token is dereferenced without a null check here and at line 145, so callers
            // reach this with a non-null token despite the optional parameter.
            cancellationToken.ThrowIfCanceled();

            const bool abortOnDiagramErrors = false;
            var definitionBuildSpec = ComponentBuildSpecHelpers.CreateBuildSpecForComponent(componentDefinitionEnvoy, abortOnDiagramErrors);
            var definitionQualifiedName = componentDefinitionEnvoy.GetCompilableDefinitionName();
            var definitionCompileSpec = new CompileSpecification(definitionQualifiedName, definitionBuildSpec);

            // Compile the component first.
            var compileProgressTokenArgs = componentBuildProgressToken.CreateChildProgressToken();
            // The definition must be compiled and analysed before its messages are read; the two
            // waits make sure semantic analysis and analyze-phase linking messages are up to date.
            await specService.CompileAsync(definitionBuildSpec, componentDefinitionEnvoy, cancellationToken, compileProgressTokenArgs);

            await specService.WaitForSemanticAnalysisAsync(definitionCompileSpec);

            await specService.WaitForLinkingMessageUpdatesAsync(CompilePhase.Analyze, definitionCompileSpec);

            // The abort check, the error check and the start of the component compile all run
            // under one read lock so the model cannot change between them.
            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                // If the component has compile errors, skip building it.
                if (ShouldAbortBuild(componentDefinitionEnvoy))
                {
                    // Early exits still finish the progress token so anyone awaiting it is
                    // released.
                    return MarkProgressTokenAsFinishedAndGetResult(componentBuildProgressToken);
                }

                if (specService.HasMessages(MessageSeverity.Error, definitionCompileSpec))
                {
                    return MarkProgressTokenAsFinishedAndGetResult(componentBuildProgressToken);
                }

                cancellationToken.ThrowIfCanceled();
                // The component compile is started only after the definition is known to have no
                // errors.
                var componentCompileSpecification = ComponentBuildSpecHelpers.MarkAsComponentBuild(definitionCompileSpec);

                // Invalid semantic state must be forced to recompile for main BTs.  Main BTs are invalidated
                // so they may not contain component build.  Invalidating so the main BT will contain the
                // component build and force a recompile.
                specService.ForceInvalidateBackEndForCompileSpecification(componentCompileSpecification);

                // Start the compile for the param and network definitions separately.
                // Unlike other build spec trees these are not aggregated into a single compile spec.
                AsyncHelpers.IgnoreAwait(
                    specService.CompileAsync(componentCompileSpecification.BuildSpec, componentDefinitionEnvoy, cancellationToken, componentBuildProgressToken));
            }

            // The result comes from the progress token, which completes when the background
            // compile started above finishes, not from that compile task itself.
            return await componentBuildProgressToken;
        }

        private static bool MarkProgressTokenAsFinishedAndGetResult(ProgressToken progressToken)
        {
            progressToken.MarkFinished();
            // The token was just marked finished, so reading Result here is expected to return
            // without blocking.
            return progressToken.CompletionTask.Result;
        }

        private static bool ShouldAbortBuild(Envoy componentDefinitionEnvoy)
        {
            // Not rooted means the envoy has been removed from the project tree.
            return !componentDefinitionEnvoy.Rooted || componentDefinitionEnvoy.Project.IsClosing;
        }

        private static void ClearDeployErrors(Envoy envoy) =>
            envoy.MessageScope.AllMessages.ClearByCategory(ExecutionService.ExecutionServiceMessageCategory);

        private static void ClearBuildErrors(Envoy envoy)
        {
            // Build errors are identified by their source name rather than by a category, unlike
            // deploy errors.
            envoy.MessageScope.AllMessages.ClearBy(message =>
                message.OriginatingSourceName == ModelResources.BuildResultsCategoryLabel);
        }
    }
}
