using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Provides helper methods for <see cref="ProjectItemContainerConverter"/>, <see cref="ProjectConverter"/>, <see cref="AutoPopulatingFolderConverter"/>, and <see cref="EtsConverter"/>.
    /// </summary>
    internal static class ConvertedProjectItemContainerHelpers
    {
        /// <summary>
        /// Adds a new file as a child of the <paramref name="envoyParent"/> envoy.
        /// If the new file has a different name from the original file, update
        /// the <see cref="ConversionEntry.NextGenFilePath"/> of its <paramref name="childEntry"/>
        /// and the paths of its children's <see cref="ConversionEntry.NextGenFilePath"/> will be updated as well.
        /// </summary>
        internal static Envoy AddNewFile(this ConversionEntry childEntry, string fileName, IFileType fileType, Envoy envoyParent)
        {
            var name = new QualifiedName(fileName);
            // Unique name requests let the parent rename the file on a clash, which the name check
            // below relies on.
            var createInfo = EnvoyCreateInfo.CreateForNew(childEntry.NextGenModelDefinitionType, name, NameUniqueness.Unique);
            var defGeneratingConverter = childEntry.Converter as DefinitionGeneratingConverter;
            // Converters that generate definitions may adjust the create info; all others use it
            // unchanged.
            createInfo = defGeneratingConverter?.InitializeEnvoyCreateInfo(createInfo) ?? createInfo;
            var newLockedFile = fileType.AddNewEnvoy(envoyParent, createInfo);

            // The package owns the locked file and disposes it; the returned envoy stays valid
            // only while the package lives.
            childEntry.PrimaryPackage.AddLockedSourceFileToDispose(newLockedFile);
            var newChildEnvoy = newLockedFile.Envoy;
            var referencedFileService = newChildEnvoy.GetReferencedFileService();
            if (referencedFileService != null)
            {
                var pathInWorkspace = childEntry.NextGenFilePath.GetFileName();
                var newNameInWorkspace = newChildEnvoy.Name.Last;
                // The created envoy's name differs from the planned file name only when the parent
                // had to make it unique.
                if (pathInWorkspace != newNameInWorkspace)
                {
                    // A different file with same file name might exist in project. Update NextGenFileName when there's name conflict.
                    // E.g. There's a foo.v1.0.0.ctl(1.0) -> foo.ctl. However, foo.ctl already exists in the project, the new
                    // root envoy for foo.v1.0.0.ctl(1.0) will be foo2.ctl.
                    childEntry.NextGenFileName = newNameInWorkspace;
                    // Children's paths hold the old file name as text, so they are rewritten to
                    // stay under the renamed file.
                    UpdateStoragePathForEntryAndChildren(childEntry, pathInWorkspace, newNameInWorkspace);
                }

                // Set after any rename so the stored path matches the final file name.
                referencedFileService.StoragePath = childEntry.NextGenFilePath.LVPathToString();
            }

            return newLockedFile.Envoy;
        }

        /// <summary>
        /// Add a reference to an existing file.
        /// </summary>
        internal static Envoy AddReferenceToExistingFile(ConversionEntry childEntry, IFileType fileType, Envoy envoyParent)
        {
            var envoyInfo = EnvoyCreateInfo.CreateForFile(
                childEntry.NextGenModelDefinitionType,
                childEntry.NextGenFilePath.LVPathToString());
            var childEnvoy = fileType.AddEnvoyForFile(envoyParent, envoyInfo);
            var referencedFileService = childEnvoy.GetReferencedFileService();
            if (referencedFileService != null)
            {
                // Set the storage path to ensure we are using the "new" path to the file/folder. This is required
                // to resolve references correctly.
                var newPathInWorkspace = envoyParent.Project.StorageManager.CreateRelativeStoragePath(childEntry.NextGenFilePath.LVPathToString());
                referencedFileService.StoragePath = newPathInWorkspace;

                // If a reference is loaded, explicitly set the tracker to dirty false.
                if (referencedFileService.ReferencedFileLoaded && childEnvoy.ReferenceDefinition != null)
                {
                    // Loading the reference should not by itself mark the definition as changed.
                    childEnvoy.ReferenceDefinition.TransactionManager.DefaultDirtyState = false;
                }
            }

            return childEnvoy;
        }

        private static void UpdateStoragePathForEntryAndChildren(ConversionEntry conversionEntry, string originalName, string newName)
        {
            // Plain ordinal text replace: every occurrence of the old name in the path is
            // replaced, including any in a folder name.
            conversionEntry.NextGenFilePath = conversionEntry.NextGenFilePath.Replace(originalName, newName, StringComparison.Ordinal);
            foreach (var childEntry in conversionEntry.Children)
            {
                UpdateStoragePathForEntryAndChildren(childEntry, originalName, newName);
            }
        }
    }
}
