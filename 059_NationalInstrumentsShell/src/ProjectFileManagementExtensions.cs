using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;

// the following are required so that ReSharper doesn't think these are unused
#pragma warning disable 168
#pragma warning disable 169
#pragma warning disable 1591

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Extension methods to assist in the management of project files
    /// </summary>
    public static class ProjectFileManagementExtensions
    {
        /// <summary>
        /// Load an external workspace item into the project..
        /// </summary>
        /// <param name="project"> The project into which the item will be loaded </param>
        /// <param name="filePath">A string defining the file path of the document.  This should be a local file system file path in V1.</param>
        /// <returns>A reference to the source file that was added to the project</returns>
        public static DefinitionReference AddExternalFile(this Project project, String filePath)
        {
            // Stays null until a document type accepts the file. An unsupported file throws
            // instead of returning null, so callers never get null back.
            DefinitionReference retval = null;

            IDocumentManager documentManager = project.Host.GetExportedValue<IDocumentManager>();
            DocumentManager dm = documentManager as DocumentManager;

            bool fileLoaded = false;
            // look for a document type that will handle this
            foreach (var documentType in dm.OrderedDocumentTypes)
            {
                // Only document types with dynamic file type support are asked. The first one in
                // OrderedDocumentTypes order that returns a non-null reference wins, so that order
                // decides which type owns the file.
                if (documentType.Metadata.DynamicFileTypeSupport)
                {
                    // The item name is only the file name, e.g. "C:\work\a.txt" gives "a.txt",
                    // while the full path is kept as the item's location.
                    retval = documentType.Value.CreateProjectItemForFile(project, Path.GetFileName(filePath),
                                                                                       filePath);

                    // retval will not be null if one of the registered document
                    // types can open the item with the added file path
                    fileLoaded = (retval != null);
                    if (fileLoaded) break;
                }
            }

            // This is also reached when no document type is registered or none has dynamic file
            // type support.
            if (!fileLoaded)
                throw new InvalidOperationException("Trying to load a file that isn't supported.");

            return retval;
        }

        /// <summary>
        /// Load an external workspace item into the project as a copy
        /// </summary>
        /// <param name="project">The project into which the item will be loaded</param>
        /// <param name="relativeFilePath">A string defining the relative file path of the document. This is only used to determine the file extension. All paths are project based paths.</param>
        /// <param name="fileExtension">The file extension for the file being added</param>
        /// <param name="fileContent">File stream providing the file contents</param>
        public static DefinitionReference AddExternalFileAsCopy(this Project project, String relativeFilePath, String fileExtension, Stream fileContent)
        {
            // Stays null until a document type accepts the stream. An unsupported file throws
            // instead of returning null.
            DefinitionReference retval = null;

            IDocumentManager documentManager = project.Host.GetExportedValue<IDocumentManager>();
            DocumentManager dm = documentManager as DocumentManager;

            bool fileLoaded = false;
            // look for a document type that will handle this
            foreach (var documentType in dm.OrderedDocumentTypes)
            {
                if (documentType.Metadata.DynamicFileTypeSupport)
                {
                    // make sure we start at position 0.  this means that this needs to know this stream is a scratch copy.
                    fileContent.Position = 0;
                    // The stream is rewound to zero before each candidate type because a type that
                    // rejects it may already have read from it. This requires a seekable stream
                    // that the caller does not need to keep at its current position.
                    retval = documentType.Value.CreateProjectItemForStream(project, Path.GetFileName(relativeFilePath),
                                                                                       relativeFilePath, fileExtension, fileContent);

                    // retval will not be null if one of the registered document
                    // types can open the item with the added stream
                    fileLoaded = (retval != null);
                    if (fileLoaded) break;
                }
            }

            // This is also reached when no document type has dynamic file type support.
            if (!fileLoaded)
                throw new InvalidOperationException("Trying to load a file that isn't supported.");

            return retval;
        }

        /// <summary>
        /// Loads a stream from a file into a project.
        /// </summary>
        /// <param name="project">The project into which the file will be loaded.</param>
        /// <param name="info">The FileStreamInfo for the file.</param>
        /// <returns>A source reference for the file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "we don't want this to crash us")]
        public static DefinitionReference AddFile(this Project project, FileStreamInfo info)
        {
            DefinitionReference sourceFile = null;

            // Any exception from the source-file add falls back to AddExternalFile with the
            // storage name. That call throws InvalidOperationException if no document type accepts
            // the file, so a failure can still escape here.
            try
            {
                sourceFile = project.AddSourceFileReference(info.FileStream, info.StorageName);
            }
            catch (Exception)
            {
                // just add as external file if we can't add it as a source file
                // NOTE: while this silently catches an exception, this currently only happens if the file IS external, so we're ok
                sourceFile = project.AddExternalFile(info.StorageName);
            }

            return sourceFile;
        }
    }
}
#pragma warning restore 168
#pragma warning restore 169
#pragma warning restore 1591
