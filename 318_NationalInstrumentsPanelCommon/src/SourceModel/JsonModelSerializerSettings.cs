using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Settings that affect JSON serialization
    /// </summary>
    public class JsonModelSerializerSettings
    {
        /// <summary>
        /// Gets the default setting - serializes to be consumed by a JavaScript UI.
        /// </summary>
        public static JsonModelSerializerSettings DefaultSettings
        {
            // Each get returns a new instance, so a caller changing it does not affect other
            // callers.
            get { return new JsonModelSerializerSettings { Target = GenerationTarget.JavaScriptModel }; }
        }

        /// <summary>
        /// Gets the setting - serializes to be consumed by an html/jQuery UI.
        /// </summary>
        public static JsonModelSerializerSettings HtmlSettings
        {
            // ElementType keeps its default here; callers must set it to choose jqx or ascii
            // numeric output.
            get { return new JsonModelSerializerSettings { Target = GenerationTarget.HtmlGeneration }; }
        }

        /// <summary>
        /// The target of the JavaScript model: remote panel execution or a generated HTML page
        /// </summary>
        public GenerationTarget Target { get; set; }

        /// <summary>
        /// The type of the control being transformed for HTML pages
        /// </summary>
        public HtmlElementType ElementType { get; set; }
    }
}
