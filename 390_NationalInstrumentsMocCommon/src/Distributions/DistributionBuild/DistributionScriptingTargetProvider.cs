/*
 * Lazily creates a temporary scripting project inside a cloned composition host and adds source
 * files to its active target as envoys, each within a committed transaction. The first call to
 * GetOrCreateScriptingTargetAsync or AddToScriptingTargetAsync builds the context, and later calls
 * reuse it. DisposeScriptingTargetAsync closes the project, disposes the cloned host and clears
 * the field, after which the next call builds a fresh context. The parent host is only cloned and
 * is not disposed here.
 */
using System;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal sealed class DistributionScriptingTargetProvider : IDistributionScriptingTargetProvider
    {
        /// <summary>
        /// Null until first use, and null again after DisposeScriptingTargetAsync.
        /// </summary>
        private TemporaryScriptingContext _scriptingContext;

        public DistributionScriptingTargetProvider(ICompositionHost parentHost)
        {
            ParentHost = parentHost;
        }

        private ICompositionHost ParentHost { get; }

        public async Task<ITargetScopeService> GetOrCreateScriptingTargetAsync()
        {
            if (_scriptingContext == null)
            {
                _scriptingContext = await TemporaryScriptingContext.CreateAsync(ParentHost);
            }

            // The result is null when the project has no active target.
            return _scriptingContext?.ScriptingTarget;
        }

        public async Task<Envoy> AddToScriptingTargetAsync(string path, BindingKeyword modelDefinitionType)
        {
            ITargetScopeService target = await GetOrCreateScriptingTargetAsync();
            // Requires that the scripting project has an active target.
            Envoy targetEnvoy = target.Envoy;

            // The same binding keyword selects the file type and tags the create info, so both
            // describe the same model definition type.
            IFileType fileType = targetEnvoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(modelDefinitionType);
            Envoy childEnvoy;
            using (IActiveTransaction transaction = targetEnvoy.TransactionManager.BeginTransaction("Add existing source file: " + path, TransactionPurpose.NonSpecific))
            {
                EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForFile(modelDefinitionType, path);
                childEnvoy = fileType.AddEnvoyForFile(targetEnvoy, createInfo);
                // Commit is reached only when AddEnvoyForFile returns without throwing.
                transaction.Commit();
            }

            return childEnvoy;
        }

        public async Task DisposeScriptingTargetAsync()
        {
            if (_scriptingContext != null)
            {
                await _scriptingContext.CloseProjectAndDisposeAsync();
                // Clearing the field lets a later call create a new context.
                _scriptingContext = null;
            }
        }

        /// <summary>
        /// Owns a cloned composition host and the temporary project created in it;
        /// CloseProjectAndDisposeAsync releases both together.
        /// </summary>
        private class TemporaryScriptingContext
        {
            private ICompositionHost _scriptingCompositionHost;
            private Project _scriptingProject;

            public ITargetScopeService ScriptingTarget
            {
                get
                {
                    return _scriptingProject?.ActiveTarget;
                }
            }

            private TemporaryScriptingContext(ICompositionHost scriptingCompositionHost, Project scriptingProject)
            {
                _scriptingCompositionHost = scriptingCompositionHost;
                _scriptingProject = scriptingProject;
            }

            public static async Task<TemporaryScriptingContext> CreateAsync(ICompositionHost parentHost)
            {
                // The project and the document manager used to create it both come from the clone,
                // which this context later disposes.
                ICompositionHost scriptingCompositionHost = parentHost.CreateCloneWithFeatureSet();
                Project scriptingProject = await PackageBuildHelpers.CreateNewTemporaryScriptingProjectAsync(scriptingCompositionHost, scriptingCompositionHost.GetSharedExportedValue<NationalInstruments.Shell.IDocumentManager>());
                return new TemporaryScriptingContext(scriptingCompositionHost, scriptingProject);
            }

            public async Task CloseProjectAndDisposeAsync()
            {
                if (_scriptingCompositionHost != null)
                {
                    // Closing is skipped when the project is already disposed, but the host is
                    // still disposed.
                    if (_scriptingProject != null && !_scriptingProject.IsDisposed)
                    {
                        try
                        {
                            // Cancellation while closing is swallowed so that the host is still
                            // disposed afterwards.
                            await _scriptingCompositionHost.GetSharedExportedValue<NationalInstruments.Shell.IDocumentManager>().CloseProjectAsync(forceCloseNonDirtyProject: false);
                        }
                        catch (OperationCanceledException)
                        {
                        }
                    }

                    _scriptingCompositionHost.Dispose();
                    // Clearing both fields makes a second call do nothing.
                    _scriptingCompositionHost = null;
                    _scriptingProject = null;
                }
            }
        }
    }
}
