using NationalInstruments.WebServer;
using NationalInstruments.PanelCommon.WebServer;
using System.Reflection;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines a set of resources that need to be present to load a Panel in the browser.
    /// </summary>
    /// <remarks>
    /// <para>This is a concrete version specific for Control Definition panels.</para>
    /// </remarks>
    public class ControlDefinitionPanelHtmlResources : HtmlPageResources
    {
        /// <summary>
        /// One shared instance is built and initialized once, on first use of the type; the private
        /// constructor keeps others from being made.
        /// </summary>
        public static readonly HtmlPageResources Instance = ResourcesInstance();
        #region constructors
        private ControlDefinitionPanelHtmlResources()
        {
        }
        #endregion

        #region private 
        /// <summary>
        /// Creates and initializes the shared instance.
        /// </summary>
        private static HtmlPageResources ResourcesInstance()
        {
            var result = new ControlDefinitionPanelHtmlResources();
            result.Initialize();
            return result;
        }
        #endregion

        #region private override
        /// <summary>
        /// Manifest resource names inside ResourceAssembly; both the full and minified lists live
        /// in the same assembly.
        /// </summary>
        protected override string ResourcesFileName { get; } = "NationalInstruments.PanelCommon.Resources.LVjsResources.json";

        protected override string MinifiedResourcesFileName { get; } = "NationalInstruments.PanelCommon.Resources.LVjsResources.min.json";

        protected override Assembly ResourceAssembly { get { return typeof(ControlDefinitionPanelHtmlResources).Assembly; } }

        /// <summary>
        /// Panels built from these resources default to the native execution engine.
        /// </summary>
        protected override string DefaultExecutionEngineName => "Native";
        #endregion
    }
}
