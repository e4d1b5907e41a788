using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Provides methods for registering unpersisted image uses for the system project.
  /// </summary>
  internal interface IImageUsageRegister
  {
    /// <summary>
    /// All image paths known to the register.
    /// </summary>
    IReadOnlyCollection<string> KnownImagePaths { get; }

    /// <summary>
    /// All image paths unknown to the persistent state (i.e. are unpersisted).
    /// </summary>
    IReadOnlyCollection<string> UnpersistedImagePaths { get; }

    /// <summary>
    /// Registers an unpersisted image in a <see cref="Project"/>s custom image directory.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <param name="imagePath">The image path.</param>
    void RegisterImagePath(Project project, string imagePath);

    /// <summary>
    /// Creates a unique filename for persistence within the custom image path.
    /// </summary>
    /// <param name="originalFilename">The original filename of the image.</param>
    /// <returns>The resulting image path.</returns>
    string MakeUniqueFilenameForImage(string originalFilename);

    /// <summary>
    /// Updates all paths that have been saved to disk to their relative 
    /// paths and clears any unknown images.
    /// </summary>
    /// <param name="project">The project to update images in.</param>
    void UpdatePersistedPaths(Project project);
  }
}
