using NationalInstruments.Core;

namespace NationalInstruments
{
    // Written new: the nine-grid form of the resource loaders, which the panel commands (318) and the DAQmx system
    // designer (368) call.
    public static partial class ResourceHelpers
    {
        /// <summary>
        /// Loads the nine-grid images of an XML resource of an assembly (a nine-grid dictionary or a single source).
        /// </summary>
        /// <param name="assemblySource">The assembly, or an object or type of it, whose resource it is.</param>
        /// <param name="resourcePath">The path of the resource in the assembly.</param>
        /// <returns>The images; empty when the resource holds none.</returns>
        public static RenderDataCollection LoadNineGridResource(object assemblySource, string resourcePath)
        {
            return RenderDataCollection.LoadFrom(MakeResourceUri(assemblySource, resourcePath));
        }
    }
}
