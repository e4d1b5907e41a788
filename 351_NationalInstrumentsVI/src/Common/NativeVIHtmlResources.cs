using System.Reflection;
using NationalInstruments.PanelCommon.WebServer;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Locates the Resource json file and Minified Resource Json file.
    /// </summary>
    public class NativeVIHtmlResources : HtmlPageResources
    {
        /// <summary>
        /// These are manifest resource names, so they must match the namespace and file path used
        /// to embed them in this assembly.
        /// </summary>
        private const string _resourcesFileName = "NationalInstruments.VI.Resources.LVjsResources.json";
        private const string _minifiedResourcesFileName = "NationalInstruments.VI.Resources.LVjsResources.min.json";

        /// <summary>
        /// The constructor is private, so the shared Instance below is the only way to get these
        /// resources.
        /// </summary>
        private NativeVIHtmlResources()
        {
        }

        /// <summary>
        /// Main Json Resources file.
        /// </summary>
        public static readonly HtmlPageResources Instance = ResourcesInstance();

        private static HtmlPageResources ResourcesInstance()
        {
            var resourcesInstance = new NativeVIHtmlResources();
            resourcesInstance.Initialize();
            return resourcesInstance;
        }

        /// <summary>
        /// Returns the Assembly used to resolve the files : NationalInstruments.VI.Resources.LVjsResources.(min).json
        /// </summary>
        protected override Assembly ResourceAssembly => typeof(NativeVIHtmlResources).Assembly;

        /// <summary>
        /// The file name for the Json resource for the web vi.
        /// </summary>
        protected override string ResourcesFileName => _resourcesFileName;

        /// <summary>
        /// The minified file name for the Json resource for the web vi.
        /// </summary>
        protected override string MinifiedResourcesFileName => _minifiedResourcesFileName;
        
        /// <summary>
        /// Names the execution engine the base class uses when none is chosen.
        /// </summary>
        protected override string DefaultExecutionEngineName => "Native";
    }
}
