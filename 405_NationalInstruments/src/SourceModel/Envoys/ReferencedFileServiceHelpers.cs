using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds the referenced file service of an envoy.
    /// </summary>
    public static class ReferencedFileServiceHelpers
    {
        /// <summary>
        /// Gets the referenced file service of an envoy, or null when the envoy stands for no file of its own.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service.</returns>
        public static IReferencedFileService GetReferencedFileService(this Envoy envoy)
        {
            return envoy?.QueryService<IReferencedFileService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets whether an envoy stands for a file of its own.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsReferencedFileEnvoy(this Envoy envoy)
        {
            return envoy.GetReferencedFileService() != null;
        }

        /// <summary>
        /// Gets whether the file an envoy stands for is loaded (an envoy with no file of its own counts as loaded when
        /// its definition is).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is loaded.</returns>
        public static bool IsReferencedFileLoaded(this Envoy envoy)
        {
            var service = envoy.GetReferencedFileService();
            return service != null ? service.ReferencedFileLoaded : envoy.ReferenceDefinition != null;
        }
    }

    /// <summary>
    /// Tells the envoys that stand for source files (written new: 259, 309, 322, 357 and 258 ask it).
    /// </summary>
    public static class SourceFileReferenceServiceHelpers
    {
        /// <summary>
        /// Gets whether an envoy stands for a source file (its referenced file service is the source file one).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsSourceFileReference(this Envoy envoy)
        {
            return envoy.GetReferencedFileService() is SourceFileReferencedFileService;
        }
    }
}
