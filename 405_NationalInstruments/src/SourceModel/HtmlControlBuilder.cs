using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The JSON properties an HTML control is built from, keyed by their run-page names.
    /// </summary>
    public class HtmlControlBuilder : JsonObject
    {
    }
}
