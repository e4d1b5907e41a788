using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.ExternalFileSupport.Modeling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Storage;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Helper object for file importing and finding files in the project folder.  Files that are saved in the project folder are part of the longer guided help design and
    /// are saved correctly when saving the document.
    /// </summary>
    [Export(typeof(ArbitraryFileHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ArbitraryFileHelper
    {
        /// <summary>
        /// Active document manager that manages the current design.
        /// </summary>
        [Import(typeof(IDocumentManager))]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Find an Envoy (extended element) by name.  This Envoy name should include the file extension.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>The envoy element that contains the complete metadata and definitions of that file.</returns>
        public Envoy FindEnvoyInProject(string fileName)
        {
            // A null name yields null rather than a lookup, so callers such as
            // DoesEnvoyExistInProject report false for null.
            if (fileName == null)
            {
                return null;
            }
            // Only the file-name part of the argument is compared, so any folder portion is
            // ignored. The search is breadth-first, so when names repeat, the shallowest match is
            // returned.
            return DocumentManager.ActiveProject.GetDescendantsBreadthFirst().Where(element => element is Envoy && ((Envoy)element).Name.ToString() == Path.GetFileName(fileName)).FirstOrDefault() as Envoy;
        }

        /// <summary>
        /// Finds the specified file in the active project.  This could be an image, video, audio, or any other file that exists within the project.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>The external file type that contains a stream and storage manager for all the files within a project, the design itself and all the project files.</returns>
        private ExternalFileType FindFileInProject(string fileName)
        {
            Envoy envoy = FindEnvoyInProject(fileName);
            // Only envoys that are definition references to an external file count as files. Other
            // envoys with the same name make this return null even though DoesEnvoyExistInProject
            // would return true.
            if (envoy != null && envoy is DefinitionReference && envoy.Definition is NationalInstruments.ExternalFileSupport.Modeling.ExternalFileType)
            {
                return (ExternalFileType)envoy.Definition;
            }
            return null;
        }

        /// <summary>
        /// Gets the names of all the Envoys (extended element of files) in the current project.
        /// </summary>
        /// <returns>An enumeration of names.</returns>
        public System.Collections.Generic.IEnumerable<string> GetFileNamesInProject()
        {            
            // Names come from GetEnvoysInProject, so they include every envoy, not just external
            // files.
            return GetEnvoysInProject().Select(element => ((Envoy)element).Name.ToString());            
        }

        /// <summary>
        /// Gets the all the Envoys (extended element of files) in the current project.
        /// </summary>
        /// <returns>An enumeration of Envoys.</returns>
        public System.Collections.Generic.IEnumerable<Envoy> GetEnvoysInProject()
        {
            return DocumentManager.ActiveProject.GetDescendantsBreadthFirst().Where(element => element is Envoy).Select(element => (Envoy)element);                        
        }

        /// <summary>
        /// Determines if a particular file exists in the active document's project.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>True if the file is found, false if the file is not found.</returns>
        public bool DoesFileExistInProject(string fileName)
        {
            return FindFileInProject(fileName) != null;
        }

        /// <summary>
        /// Determines if a particular Envoy exists in the active document's project.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>True if the file is found, false if the file is not found.</returns>
        public bool DoesEnvoyExistInProject(string fileName)
        {
            return FindEnvoyInProject(fileName) != null;
        }

        /// <summary>
        /// Gets the file size of a given file in bytes.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>The file size in bytes.</returns>
        public long GetFileSize(string fileName)
        {
            Project project = DocumentManager.ActiveProject;
            // The cast requires the project to be stored in a zip package. Any other storage
            // manager throws InvalidCastException here.
            ZipStorageManager storageManager = (ZipStorageManager)project.StorageManager;
            return storageManager.GetFileSize(fileName);
        }

        /// <summary>
        /// Updates a file in the active document's project
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <param name="stream">The memory stream to replace the existing stream.</param>
        public void UpdateFileInProject(string fileName, MemoryStream stream)
        {
            // The transaction is committed whether or not the file was found, so an unknown name
            // commits an empty change.
            using (IActiveTransaction transaction = DocumentManager.ActiveProject.TransactionManager.BeginTransaction("File updated in project.", TransactionPurpose.NonUser))
            {
                var file = FindFileInProject(fileName);
                if (file != null)
                {
                    file.UpdateTemporaryStorageStream(stream);               
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Update the file in storage/the zip archive directly if the saving methods outlined in the UpdateFileInProject methods give you trouble.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <param name="stream">The input memory stream to replace or add to the storage manager.</param>
        public void UpdateFileInProjectZip(string fileName, MemoryStream stream)
        {
            Project project = DocumentManager.ActiveProject;
            ZipStorageManager storageManager = (ZipStorageManager)project.StorageManager;
            // This writes straight to the package through the storage manager and does not open a
            // transaction, unlike UpdateFileInProject.
            storageManager.UpdateItemInZip(fileName, stream, null, null);
        }
        
        /// <summary>
        /// Adds a file to the active document's project
        /// </summary>
        /// <param name="relativeFilePath">What should this file be called, including the file extension.</param>
        /// <param name="stream">The file stream that should be used.</param>
        /// <returns>The definition reference that represents the file.</returns>
        public DefinitionReference AddFileToProject(string relativeFilePath, Stream stream)
        {
            using (IActiveTransaction transaction = DocumentManager.ActiveProject.TransactionManager.BeginTransaction("File added to project.", TransactionPurpose.NonUser))
            {
                // The extension passed as the file type is taken from the requested name,
                // including its leading dot.
                var file = DocumentManager.ActiveProject.AddExternalFileAsCopy(relativeFilePath, Path.GetExtension(relativeFilePath), stream);
                transaction.Commit();
                return file;
            }
        }

        /// <summary>
        /// Checks if a file with a given name exists.  If it exists, the file name is changed to something new but similar in the hopes that the file will not have a name conflict on saving.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        /// <returns>The new filename that is approved for the current project.</returns>
        public string CheckFileNameAndRename(string fileName)
        {
            // The suffix is always built from the original name rather than the last candidate. If
            // "logo.png" exists, the tries are "logo1.png", then "logo2.png", not "logo11.png".
            var newFileName = fileName;
            int index = 0;
            // Any envoy with the name blocks it, not only external files, because the check uses
            // DoesEnvoyExistInProject.
            while (DoesEnvoyExistInProject(newFileName))
            {
                newFileName = Path.GetFileNameWithoutExtension(fileName) + (++index) + Path.GetExtension(fileName);
            }
            return newFileName;
        }

        /// <summary>
        /// Compares a given file stream to all the existing files of a given type to determine if there is already a file that exists that has the same data.
        /// </summary>
        /// <param name="stream">The input memory stream</param>
        /// <param name="extension">Input file type for narrowing the number of possibly equivalent files, such as .png or .doc.</param>
        /// <returns>The file name of the matching file within the project, or null if no match was found.</returns>
        public string CheckProjectFilesForEquality(Stream stream, string extension)
        {
            // The extension test ignores case, so ".PNG" and ".png" files are both compared.
            var fileEnumerator = DocumentManager.ActiveProject.GetDescendantsBreadthFirst().Where(element => element is Envoy && ((Envoy)element).Name.ToString().EndsWith(extension, StringComparison.OrdinalIgnoreCase));
            foreach (var item in fileEnumerator)
            {
                var envoy = (Envoy)item;
                // Each candidate is read in full from the project before comparing. A name that is
                // not an external file gives a null stream.
                using (var envoyStream = ReadFileFromProject(envoy.Name.ToString()))
                {
                    if (envoyStream != null && CompareStreams(stream, envoyStream))
                        return envoy.Name.ToString();
                }
            }
            return null;
        }
        
        /// <summary>
        /// Compares a stream to a memory stream to determine if the data are the same coming in.
        /// </summary>
        /// <param name="stream1">First input data that can be generic.</param>
        /// <param name="stream2">Second input data that must be a memory stream (or expandable like a memory stream.</param>
        /// <returns>True if they are the same, false if they are not.</returns>
        private static bool CompareStreams(Stream stream1, MemoryStream stream2)
        {
            // Both streams are rewound, so the caller's position is lost. The incoming stream is
            // reused for later candidates and for the add in ImportFileIntoProject.
            stream1.Position = 0;
            stream2.Position = 0;

            // The lengths must match before the chunked loop, which relies on both streams having
            // the same number of bytes.
            if (stream1.Length != stream2.Length)
            {
                return false;
            }

            // The data is compared eight bytes at a time as one Int64 per chunk. For example, a
            // length of 20 gives Ceiling(20 / 8) = 3 iterations.
            int bytesToRead = sizeof(Int64);
            int numberOfIterations = (int)Math.Ceiling((double)stream1.Length / bytesToRead);

            byte[] one = new byte[bytesToRead];
            byte[] two = new byte[bytesToRead];

            for (int i = 0; i < numberOfIterations; i++)
            {
                // On the last, shorter chunk, the tail of each buffer keeps bytes from the
                // previous chunk. Those bytes already matched, so they do not affect the result.
                stream1.Read(one, 0, bytesToRead);
                stream2.Read(two, 0, bytesToRead);

                if (BitConverter.ToInt64(one, 0) != BitConverter.ToInt64(two, 0))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes a file from the current project.
        /// </summary>
        /// <param name="fileName">The name of the file, including the file extension.</param>
        public void DeleteFileFromProject(string fileName)
        {
            var envoy = FindEnvoyInProject(fileName);
            if (envoy != null)
            {
                // The transaction comes from the envoy's own transaction manager. A missing name
                // does nothing and opens no transaction.
                using (var transaction = envoy.TransactionManager.BeginTransaction("Delete file from project", TransactionPurpose.NonUser))
                {
                    envoy.RemoveFromProject();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Reads a file within the project and returns a memory stream of the data.
        /// </summary>
        /// <param name="relativeFilePath">The filename, including the file extension.</param>
        /// <returns>A memory stream with all the data for the file that was requested.</returns>
        public MemoryStream ReadFileFromProject(string relativeFilePath)
        {
            // Only the file-name part is used, so a path with folders still finds the file by its
            // bare name.
            ExternalFileType element = FindFileInProject(Path.GetFileName(relativeFilePath));
            if (element != null)
            {
                return element.GetReadableStream();
            }
            return null;
        }

        /// <summary>
        /// Imports a file into the active design's project.
        /// </summary>
        /// <param name="path">The external file path of the file that should be imported.</param>
        /// <returns>The filename of the file within the project, as opposed to the path that was given as input.</returns>
        public string ImportFileIntoProject(string path)
        {
            // This is the fallback result. If the file is missing or loading fails, the bare name
            // without its extension is returned, and nothing is added.
            string fileNameInProject = Path.GetFileNameWithoutExtension(path);

            if (File.Exists(path))
            {
                try
                {
                    using (MemoryStream bitmapStream = new MemoryStream())
                    {
                        using (FileStream sr = File.OpenRead(path))
                        {
                            using (var br = new BinaryReader(sr))
                            {
                                // The whole file is buffered in memory so that it can be compared
                                // with project files and then added from the same stream.
                                sr.CopyTo(bitmapStream);
                            }
                            sr.Close();
                        }
                        // The free name is worked out before the duplicate check. If identical
                        // content already exists, this name is discarded and the existing file's
                        // name is returned.
                        string fileName = CheckFileNameAndRename(Path.GetFileName(path));
                        string sameFile = CheckProjectFilesForEquality(bitmapStream, Path.GetExtension(path));

                        if (sameFile == null)
                        {
                            // AddExternalFileAsCopy rewinds the stream itself, wherever the copy
                            // and any comparison left it.
                            AddFileToProject(fileName, bitmapStream);
                            fileNameInProject = fileName;
                        }
                        else
                        {
                            fileNameInProject = sameFile;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only written to the error output, and the caller still receives
                    // the fallback name.
                    System.Console.Error.WriteLine("Error Loading File" + ex);
                }
            }
            else
            {
                System.Console.Error.WriteLine("File not found: " + path);
            }
            return fileNameInProject;
        }
    }
}
