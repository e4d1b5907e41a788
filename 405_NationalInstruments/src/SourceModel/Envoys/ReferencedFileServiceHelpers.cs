using System.Collections.Generic;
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
        /// Adds under an element of the project (an envoy: a folder, a target) a duplicate of the envoy of a referenced file
        /// (see <see cref="Envoy.AddDuplicateFileReference"/>); nothing under an element that is no envoy.
        /// </summary>
        /// <param name="owner">The element the duplicate goes under.</param>
        /// <param name="referencedFileService">The file service of the envoy to duplicate.</param>
        /// <returns>The duplicate, or null.</returns>
        public static Envoy AddDuplicateFileReference(this Element owner, IReferencedFileService referencedFileService)
        {
            return (owner as Envoy)?.AddDuplicateFileReference(referencedFileService);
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

        /// <summary>Gets whether an element is an envoy that stands for a file of its own (390 asks of any element).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsReferencedFileEnvoy(this Element element)
        {
            return element is Envoy envoy && envoy.IsReferencedFileEnvoy();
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

        /// <summary>
        /// Gets whether an element is an envoy that stands for a source file.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsSourceFileReference(this Element element)
        {
            return element is Envoy envoy && envoy.IsSourceFileReference();
        }

        /// <summary>
        /// Gets the service of an envoy that references a source file, or null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service.</returns>
        public static SourceFileReferencedFileService GetSourceFileReferenceService(this Envoy envoy)
        {
            return envoy.GetReferencedFileService() as SourceFileReferencedFileService;
        }

        /// <summary>
        /// Gets the envoy whose referenced file holds an envoy: the envoy itself when it references a file, else its
        /// nearest owning envoy that does.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoy, or null.</returns>
        public static Envoy GetSelfOwningReferencedFileEnvoy(this Envoy envoy)
        {
            return envoy?.GetSelfAndAncestors().OfType<Envoy>().FirstOrDefault(owner => owner.IsReferencedFileEnvoy());
        }

        /// <summary>
        /// Gets the envoy whose referenced file holds an envoy, the envoy itself left out: its nearest owning envoy that
        /// references a file.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoy, or null.</returns>
        public static Envoy GetOwningReferencedFileEnvoy(this Envoy envoy)
        {
            return envoy?.GetAncestors().OfType<Envoy>().FirstOrDefault(owner => owner.IsReferencedFileEnvoy());
        }

        /// <summary>
        /// Gets whether an envoy is null or not attached to its model (no longer, or never yet).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsNullOrDetached(this Envoy envoy)
        {
            return envoy == null || envoy.State == ElementState.Detached || envoy.State == ElementState.New;
        }

        /// <summary>
        /// Gets the envoys below an envoy, breadth first.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoys.</returns>
        public static IEnumerable<Envoy> GetDescendantEnvoys(this Envoy envoy)
        {
            return envoy.GetDescendantsBreadthFirst().OfType<Envoy>();
        }

        /// <summary>
        /// Gets the referenced-file service of the file an element stands in (see <see cref="GetSelfOwningReferencedFileEnvoy"/>;
        /// for an element of a definition, from the definition's envoy).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service, or null.</returns>
        public static IReferencedFileService GetSelfOwningReferencedFileService(this Element element)
        {
            var envoy = element as Envoy ?? element?.ElementServices?.ReferencingEnvoy;
            return envoy.GetSelfOwningReferencedFileEnvoy()?.GetReferencedFileService();
        }

        /// <summary>
        /// Makes the location of a referenced file relative to its project's directory, or null when either has no
        /// location on disk.
        /// </summary>
        /// <param name="service">The service of the file.</param>
        /// <returns>The relative location.</returns>
        public static System.Uri TryMakeProjectRelativeUri(this IReferencedFileService service)
        {
            var filePath = service?.StoragePath;
            var projectPath = service?.Envoy?.Project?.StoragePath;
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(projectPath)
                || !System.IO.Path.IsPathRooted(filePath) || !System.IO.Path.IsPathRooted(projectPath))
            {
                return null;
            }
            var projectDirectory = System.IO.Path.GetDirectoryName(projectPath) + System.IO.Path.DirectorySeparatorChar;
            return new System.Uri(projectDirectory).MakeRelativeUri(new System.Uri(filePath));
        }
    }
}
