/*
 * Supplies the resource listing for the control definition panel's native HTML page. It names two
 * embedded JSON resource files in this assembly, a plain one and a minified one, and sets Native
 * as the default execution engine. One shared instance is built and initialized once by the static
 * field initializer.
 */
using System.Reflection;
using NationalInstruments.PanelCommon.WebServer;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Resource listing for GTypeControlDefinitionPanelModel (for the native panel)
    /// </summary>
    public class GTypeControlDefinitionPanelHtmlResources : HtmlPageResources
    {
        private const string _resourcesFileName = "NationalInstruments.MocCommon.Resources.LVjsResources.json";
        private const string _minifiedResourcesFileName = "NationalInstruments.MocCommon.Resources.LVjsResources.min.json";

        /// <summary>
        /// The default, shared instance of the GTypeControlDefinitionPanelHtmlResources
        /// </summary>
        public static readonly HtmlPageResources Instance = ResourcesInstance();

        /// <summary>
        /// Private, so instances come only from ResourcesInstance.
        /// </summary>
        private GTypeControlDefinitionPanelHtmlResources()
        {
        }

        private static HtmlPageResources ResourcesInstance()
        {
            var resources = new GTypeControlDefinitionPanelHtmlResources();
            // Initialize runs before the object is stored in Instance, so readers of Instance get
            // it already initialized.
            resources.Initialize();
            return resources;
        }

        /// <inheritdoc/>
        protected override Assembly ResourceAssembly => typeof(GTypeControlDefinitionPanelHtmlResources).Assembly;

        /// <inheritdoc/>
        protected override string ResourcesFileName => _resourcesFileName;

        protected override string MinifiedResourcesFileName => _minifiedResourcesFileName;

        /// <inheritdoc/>
        protected override string DefaultExecutionEngineName => "Native";
    }
}
