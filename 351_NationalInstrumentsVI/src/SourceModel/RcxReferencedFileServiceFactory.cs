/*
 * Exports a factory for IReferencedFileService on envoys bound to the RCX namespace keyword, with
 * weight 1.0, that has the host create RcxReferencedFileService instances.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Factory for creating RcxReferencedFileService instances.</summary>
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToKeyword(RcxKeywords.RcxNamespaceKeyword)]
    [Weight(1.0)]
    internal sealed class RcxReferencedFileServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call returns a new instance created through the host.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RcxReferencedFileService>();
        }
    }
}
