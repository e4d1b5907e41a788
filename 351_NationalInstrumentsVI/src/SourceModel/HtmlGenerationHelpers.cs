using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Contains helper methods for HTML generation and processing.
    /// </summary>
    public static class HtmlGenerationHelpers
    {
        /// <summary>
        /// Gets an HTML identifier for easy knock out lookups
        /// </summary>
        /// <param name="services">The element services to look up.</param>
        /// <param name="identifier">The model's identifier.</param>
        /// <returns>The HTML id for lookup</returns>
        public static string GetHtmlIdentifier(IElementServices services, ContentId identifier)
        {
            // services is not used; the id is the content identifier's parsable string, so
            // GetControlModelFromHtmlIdentifier can parse it back.
            return identifier.ToParsableString();
        }

        /// <summary>
        /// Gets the control model from the HTML identifier
        /// </summary>
        /// <param name="panel">The control panel model</param>
        /// <param name="niControlId">The HTML identifier</param>
        /// <returns>An element in the model</returns>
        public static VisualModel GetControlModelFromHtmlIdentifier(ControlPanelModel panel, string niControlId)
        {
            Content outputObject = null;
            // ContentId.Parse runs before the lookup; an unknown id gives null, and so does a
            // match that is not a VisualModel.
            if (panel.TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentId.Parse(niControlId), out outputObject))
            {
                return outputObject as VisualModel;
            }
            return null;
        }
    }
}
