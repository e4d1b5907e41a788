using System.ComponentModel.Composition;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

using NationalInstruments.SourceModel.ResourceManager;

namespace NationalInstruments.Web.Projects.Resources
{
    /// <summary>
    /// Class for accessing web project resources
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    // Prefix for accessing storage type resources
    [ExportMetadata("ProvidedResourcesPrefix", "ProjSvc_")]
    // The assembly name for storage type resources
    [ExportMetadata("AssemblyName", "NationalInstruments.Web.Projects")]
    public class WebProjectResources : IAssemblyResources
    {
        /// <summary>
        /// Resource manager for getting resources for this project.
        /// </summary>
        private static ResourceManager _webProjectResourceManager;
        
        /// <summary>
        /// Enforce static constructor
        /// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
			Justification = "We want to force the constructor to run, not make one")]
		static WebProjectResources()
        {
            // The static constructor runs once, before first use, so every instance shares this
            // one ResourceManager. The base name must match the embedded ProjectServiceResources
            // resource.
            _webProjectResourceManager = new ResourceManager("NationalInstruments.Web.Projects.Resources.ProjectServiceResources", typeof(WebProjectResources).Assembly);
        }

        #region IAssemblyResources Interface Members

        /// <summary>
        /// Gets the resources.
        /// </summary>
        /// <returns>The resources for the assembly.</returns>
        public ResourceManager GetResources()
        {
            // The exported "ProjSvc_" prefix matches ProviderResourceNamePrefix in
            // WebProjectErrorHelper, whose keys are looked up through these resources.
            return _webProjectResourceManager;
        }
        #endregion
    }
}
