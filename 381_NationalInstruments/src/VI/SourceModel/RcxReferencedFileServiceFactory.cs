/*
 * Creates one RcxReferencedFileService per envoy carrying the RCX namespace keyword, which the
 * keyword initializer adds to envoys owned by an RCX repository; the factory is exported with a
 * weight of 1.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for referenced file services for .rcx files.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToKeyword(RcxKeywords.RcxNamespaceKeyword)]
    [Weight(1)]
    internal sealed class RcxReferencedFileServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RcxReferencedFileService>();
        }
    }
}
