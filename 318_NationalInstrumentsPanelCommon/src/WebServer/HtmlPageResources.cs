using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Reflection;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.WebServer
{
    /// <summary>
    /// The resources a panel's page loads, read from a JSON manifest of the derived class's assembly: its "Files", each
    /// with a "Path" and optionally the "Locations" (names of <see cref="HtmlFrontPanelLocation"/>; by default the editor,
    /// the IDE's run window and the deployed run), the "ExecutionEngine" it is only for, its script tag's "Type",
    /// "Defer" and "NoModule", "ShippedInRte", and "ForJSTests" (left out). Written new (declared in no part) from its
    /// callers, the panels' resource lists and DOM models.
    /// </summary>
    public abstract class HtmlPageResources
    {
        private static readonly HtmlFrontPanelLocation[] _defaultLocations =
            { HtmlFrontPanelLocation.IdeEdit, HtmlFrontPanelLocation.IdeRun, HtmlFrontPanelLocation.DeployedRun };

        private JsonObject _resources;
        private JsonObject _minifiedResources;

        /// <summary>Gets whether the pages load the minified resources.</summary>
        public static bool MinifiedSource => true;

        /// <summary>Gets the assembly that holds the manifests.</summary>
        protected abstract Assembly ResourceAssembly { get; }

        /// <summary>Gets the manifest resource name of the full manifest.</summary>
        protected abstract string ResourcesFileName { get; }

        /// <summary>Gets the manifest resource name of the minified manifest.</summary>
        protected abstract string MinifiedResourcesFileName { get; }

        /// <summary>Gets the execution engine the pages are for.</summary>
        protected abstract string DefaultExecutionEngineName { get; }

        /// <summary>
        /// Reads the manifests; called once, before <see cref="ForConfiguration"/>.
        /// </summary>
        protected void Initialize()
        {
            _resources = Load(ResourcesFileName);
            _minifiedResources = Load(MinifiedResourcesFileName);
        }

        /// <summary>
        /// Gets the resources of a page at <paramref name="location"/>, in the manifest's order.
        /// </summary>
        /// <param name="location">Where the page is shown.</param>
        /// <returns>The resources.</returns>
        public IReadOnlyList<HtmlResource> ForConfiguration(HtmlFrontPanelLocation location)
        {
            var manifest = MinifiedSource ? _minifiedResources : _resources;
            return manifest["Files"].Cast<JsonValue>()
                .Where(file => !Flag(file, "ForJSTests"))
                .Where(file => !file.ContainsKey("ExecutionEngine") || (string)file["ExecutionEngine"] == DefaultExecutionEngineName)
                .Where(file => (file.ContainsKey("Locations") ? file["Locations"].Cast<JsonValue>().Select(l => (string)l) : _defaultLocations.Select(l => l.ToString()))
                    .Contains(location.ToString()))
                .Select(file => new HtmlResource(
                    (string)file["Path"],
                    file.ContainsKey("Type") ? (string)file["Type"] : null,
                    Flag(file, "Defer"),
                    Flag(file, "NoModule"),
                    Flag(file, "ShippedInRte")))
                .ToList();
        }

        private static bool Flag(JsonValue file, string key) => file.ContainsKey(key) && (bool)file[key];

        private JsonObject Load(string resourceName)
        {
            using (var stream = ResourceAssembly.GetManifestResourceStream(resourceName))
            {
                return (JsonObject)JsonValue.Load(stream);
            }
        }
    }
}
