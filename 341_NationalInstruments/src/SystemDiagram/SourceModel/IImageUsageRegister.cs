using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Handles registering images that appear in content, and filtering them out of packaged libraries if they are not being used.
    /// </summary>
    internal interface IImageUsageRegister
    {
        /// <summary>
        /// Gets all of the image paths that might be in use, including internal catalog items.
        /// </summary>
        IReadOnlyCollection<string> KnownImagePaths { get; }

        /// <summary>
        /// Gets all of the internal image paths that are currently in use and need to be reflected
        /// in the saved project .
        /// </summary>
        IReadOnlyCollection<string> NonPersistedImagePaths { get; }

        /// <summary>
        /// Registers the specified image path for use by items in the specified project.
        /// </summary>
        void RegisterImagePath(Project project, string imagePath);
        
        /// <summary>
        /// Generates a unique file name from the supplied file and path to be used by the <see cref="IImageUsageRegister"/>
        /// </summary>
        string MakeUniqueFilenameForImage(string originalFilename);

        /// <summary>
        /// For a newly saved project, adjusts the registration of internal image paths
        /// to match their path in the newly saved directory.
        /// </summary>
        /// <param name="project">The project with referenced internal images.</param>
        void UpdatePersistedPaths(Project project);
    }
}
