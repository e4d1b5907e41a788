/*
 * Provides clipboard conversion for VI documents. The factory is exported as an
 * IClipboardDataConverter envoy service and binds only to envoys whose overriding model definition
 * type is VirtualInstrument. It hands out a nested service that fills in the shared VI clipboard
 * base with this source model type and error text.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Envoy service for copying and pasting our controls
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IClipboardDataConverter))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class NativeVIClipboardDataConverterServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service instance.
            return new NativeVIClipboardDataConverterService();
        }

        /// <inheritdoc/>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Any other overriding model definition type is rejected, so the service is never
            // created for non-VI envoys.
            return (envoy.OverridingModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword);
        }

        private class NativeVIClipboardDataConverterService : VIClipboardDataConverterServiceBase
        {
            /// <inheritdoc/>
            protected override string SourceModelDefinitionType { get { return "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"; } }
            /// <inheritdoc/>
            protected override string ErrorMessage { get { return LocalizedStrings.CopyControlReference_Failed; } }
        }
    }
}
