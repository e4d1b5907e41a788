/*
 * Registers the compiler service for JavaScript library definitions, which is available only
 * behind the JSLibrary feature toggle. The service creates a JSLibraryMocPlugin once its imports
 * are satisfied, and MocPlugin returns null before then. On load it starts the post-dependencies
 * compile without waiting for it to finish.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Vireo.Compiler;
using System.ComponentModel.Composition;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    [global::Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("JavaScriptLibrary.Moc", "http://www.ni.com/JavaScriptLibrary")]
    [BindOnTargeted]
    [PartMetadata("RequiredFeatureToggle", "VireoTarget.FeatureToggle.JSLibrary")]
    [PartMetadata("ExportIdentifier", "{2A680BB0-6B4C-4042-9732-CD7D5D5E6EEB}")]
    public class JSLibraryCompilerServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The composition host creates the instance, and its plugin is set later in
            // OnImportsSatisfied.
            return Host.CreateInstance<JSLibraryCompilerService>();
        }
    }

    internal class JSLibraryCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        private MocPlugin _mocPlugin;

        public void OnImportsSatisfied()
        {
            _mocPlugin = new JSLibraryMocPlugin(Host, this);
        }

        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        protected override void TriggerCompileOnLoad(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority)
        {
            // The task is not awaited, so this method returns before the compile finishes.
            AsyncHelpers.IgnoreAwait(TriggerCompileOnLoadPostDependenciesAsync(lockedSourceFile, priority));
        }
    }
}
