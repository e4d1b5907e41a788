/*
 * Registers a factory that supplies a VisaEditorNameControlProvider as the name control provider
 * service for in-process desktop and remote execution targets.
 */
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;

namespace NationalInstruments.Visa.Design
{
    [ExportEnvoyServiceFactory(typeof(INameControlProvider))]
    [BindsToKeyword(KeywordConstants.InProcessNativeDesktopTarget, "")]
    [BindsToKeyword(KeywordConstants.RemoteExecutionTarget)]
    public class VisaEditorNameControlProviderFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Gets the provider from the host's shared exports instead of constructing a new one.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // This code is run on the remote machine of the project
            return Host.GetSharedExportedValue<VisaEditorNameControlProvider>();
        }
    }
}
