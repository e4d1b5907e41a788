using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides the runtime id for an HTML model.
    /// </summary>
    public class HtmlRuntimeIdentifierProvider : IRuntimeIdentifierProvider
    {
        /// <summary>
        /// Ids are cached per content instance for the lifetime of this provider.
        /// </summary>
        private readonly PanelIdGeneratorForRuntime _idGenerator;
        private readonly Dictionary<Content, string> _controlRuntimeIdentifiers = new Dictionary<Content, string>();

        /// <summary>
        /// Instantiates an instance of HtmlRuntimeIdentifierProvider.
        /// </summary>
        /// <param name="idGenerator">Panel ID generator.</param>
        public HtmlRuntimeIdentifierProvider(PanelIdGeneratorForRuntime idGenerator)
        {
            Verifier.VerifyArgumentIsNotNull(idGenerator, nameof(idGenerator));

            _idGenerator = idGenerator;
        }

        /// <summary>
        /// Gets the runtime identifier for the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The runtime identifier.</returns>
        public string GetRuntimeIdentifier(Content model)
        {
            string runtimeIdentifier;

            // The generator is asked only once per model; later calls return the cached string.
            if (!_controlRuntimeIdentifiers.TryGetValue(model, out runtimeIdentifier))
            {
                runtimeIdentifier = HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier(_idGenerator, model.Identifier);
                _controlRuntimeIdentifiers[model] = runtimeIdentifier;
            }

            return runtimeIdentifier;
        }
    }
}
