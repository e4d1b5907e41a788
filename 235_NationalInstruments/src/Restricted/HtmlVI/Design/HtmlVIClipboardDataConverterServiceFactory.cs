using NationalInstruments.Design;
using NationalInstruments.VI.Design;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// Service factory that creates the service type that can copy control reference to clipboard.
    /// </summary>
    [NationalInstruments.SourceModel.Envoys.ExportEnvoyServiceFactory(typeof(IClipboardDataConverter))]
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Schema based attribute name")]
    public class HtmlVIClipboardDataConverterServiceFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <summary>
        /// Service for HTMLVI clipboard conversion. 
        /// </summary>
        private class HtmlVIClipboardDataService : VIClipboardDataConverterServiceBase
        {
            /// <summary>
            /// Service adapter for HTMLVI components
            /// </summary>
            protected override string SourceModelDefinitionType => "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument";

            /// <summary>
            /// A string for error message
            /// </summary>
            protected override string ErrorMessage => NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.CopyControlReference_Failed;
        }

        /// <summary>
        /// Create a Service for HTMLVI cliboard conversion. 
        /// </summary>
        /// <returns>The newly created service.</returns>
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            // Each call returns a new service instance.
            return new HtmlVIClipboardDataService();
        }

        /// <summary>
        /// Indicates whether the service factory is creating a service instance which will provide services for an envoy.
        /// </summary>
        /// <param name="envoy">Envoy which will be bound to a service instance.</param>
        /// <returns>
        ///   <see langword="true"/> if the current service factory is creating a service instance for the provided envoy; otherwise <see langword="false"/>.
        /// </returns>
        protected override bool VerifyBinding(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // This is an exact, case-sensitive comparison. The type string has to stay identical
            // to the one in BindsToModelDefinitionType and in SourceModelDefinitionType, or
            // binding fails. A null type gives false.
            return envoy.OverridingModelDefinitionType == "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument";
        }
    }
}
