using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Class that makes the resource manager globally accessible within the MocCommon assembly.
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.MocCommon")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class MocCommonResource : IAssemblyResources
    {
        /// <summary>
        /// One static manager serves context help text for every instance, loaded from this
        /// assembly's ContextHelp resources.
        /// </summary>
        private static readonly ResourceManager _contextHelpResourceManager =
            new ResourceManager("NationalInstruments.MocCommon.Resources.ContextHelp.resources", typeof(MocCommonResource).Assembly);

        /// <summary>
        /// Loads images from the MocCommon Assemblies.
        /// </summary>
        /// <param name="path">The logical Resources path.</param>
        /// <returns>The loaded image.</returns>
        public static PlatformImage LoadResource(string path)
        {
            return ResourceHelpers.LoadImage(typeof(MocCommonResource), path);
        }

        /// <inheritdoc/>
        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
        
        /// <summary>
        /// Gets a <see cref="NineGridData"/> for a primitive triangle, indicating that there are errors in the VI
        /// </summary>
        /// <returns>A <see cref="NineGridData"/> for a primitive triangle, indicating that there are errors in the VI.</returns>
        public static NineGridData GetPrimitiveTriangleWithErrorBackground(ViewElementViewModel viewModel)
        {
            // The triangle image is referenced by URI against this assembly rather than loaded
            // here, so the view model resolves it when drawn.
            const string triangleErrorPath = "Resources/Diagram/Stock_Primitive_TriangleWithError";

            var imageData = new ViewModelImageData(viewModel)
            {
                ImageUri = new ResourceUri(typeof(MocCommonResource), triangleErrorPath)
            };

            return imageData;
        }
    }
}
