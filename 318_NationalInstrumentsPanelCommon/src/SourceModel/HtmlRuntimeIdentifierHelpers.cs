using System.Globalization;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Helpers for HTML runtime identifiers.
    /// </summary>
    public static class HtmlRuntimeIdentifierHelpers
    {
        /// <summary>
        /// Gets the HTML runtime identifier for the model.
        /// </summary>
        /// <param name="model">Model that needs an id.</param>
        /// <returns>ID converted to string.</returns>
        public static string GetHtmlRuntimeIdentifier(UIModel model)
        {
            ControlPanelModel parentPanel = model.GetPanel();

            parentPanel?.QueryService<IPanelIdGeneratorProvider>().FirstOrDefault();

            // The id comes from the model's own identifier provider, not from the panel's
            // generator.
            return GetHtmlRuntimeIdentifier(model.GetRuntimeIdentifierProvider(), model.Identifier);
        }

        /// <summary>
        /// Converts the id to its runtime identifier string.
        /// </summary>
        /// <param name="idGenerator">Runtime ID Generator.</param>
        /// <param name="identifier">ID to convert.</param>
        /// <returns>ID converted to string.</returns>
        public static string GetHtmlRuntimeIdentifier(PanelIdGeneratorForRuntime idGenerator, ContentId identifier)
        {
            // Repeated calls for the same content give the same id; invariant culture keeps the
            // digits locale-neutral.
            return idGenerator.CreateOrGetIdForContent(identifier).ToString(CultureInfo.InvariantCulture);
        }
    }
}
