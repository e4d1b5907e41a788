using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Class to generate response for GTypeControlDefinition panel.
    /// </summary>
    public class GTypeControlDefinitionResponseProvider : NationalInstruments.PanelCommon.SourceModel.PanelDefinitionResponseProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeControlDefinitionResponseProvider"/> class.
        /// </summary>
        /// <param name="contentProvider">Content provider.</param>
        /// <param name="envoy">Envoy.</param>
        /// <param name="supportedExtension">Specifies the supported extension to use for this file. Generally if not null, it is used as the file extension for the output. This is typically null for all outputs</param>
        public GTypeControlDefinitionResponseProvider(NationalInstruments.WebServer.EnvoyHttpContentProvider contentProvider, NationalInstruments.SourceModel.Envoys.Envoy envoy, string supportedExtension)
            : base(contentProvider, envoy, supportedExtension)
        { }

        /// <summary>
        /// Gets an encoded version of the envoy name in this format -
        /// [ownerName].[typeName].[elementName]
        /// required by the Export Over HTTP API Service.
        /// </summary>
        /// <returns>
        /// The encoded URi to be used for generating envoy response.
        /// </returns>
        protected override QualifiedName GetEnvoyNameForRequestUri()
        {
            // Requests are resolved by the owning document's absolute qualified name, not by the
            // control definition's own name. The envoy is read as an Element to reach its Owner,
            // and that owner is then treated as an Envoy. Either cast throws InvalidCastException
            // if the object is another type, and a null Owner makes the call throw
            // NullReferenceException.
            return ((NationalInstruments.SourceModel.Envoys.Envoy)(object)((NationalInstruments.SourceModel.Element)this.Envoy).Owner).MakeAbsoluteQualifiedName();
        }
    }
}
