using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Helpers for HTML generation.
    /// </summary>
    public static class HtmlGenerationHelpers
    {
        /// <summary>
        /// Gets the control model from the runtime ID.
        /// </summary>
        /// <param name="panel">Panel model containing the control model.</param>
        /// <param name="niControlId">Control ID.</param>
        /// <returns>The control model.</returns>
        public static VisualModel GetControlModelFromHtmlRuntimeIdentifier(ControlPanelModel panel, string niControlId)
        {
            // Requires the panel to offer an id generator provider; First throws otherwise.
            var panelIdGenerator = panel.QueryService<IPanelIdGeneratorProvider>().First().PanelIdGenerator;
            // The id must be a decimal unsigned integer in invariant culture; other text throws on
            // parse.
            var contentIdentifier = panelIdGenerator.GetContentIdFromRuntimeId(uint.Parse(niControlId, System.Globalization.CultureInfo.InvariantCulture));

            Content foundModel;
            panel.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentIdentifier, out foundModel);

            // Null when the id maps to no content or to content that is not a VisualModel.
            return foundModel as VisualModel;
        }
    }
}
