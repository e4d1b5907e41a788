using System.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A file to bring into a project: the storage name (the absolute path) it is found by, its file name, and its
    /// stream when the file comes as a stream rather than from disk (null otherwise). Written new for this generation
    /// (094, the older one, holds the same type) from its callers in 259, 341 and 390: the file pickers, drag and drop and
    /// file importers hand these on.
    /// </summary>
    public class FileStreamInfo
    {
        /// <summary>Initializes a new instance of the <see cref="FileStreamInfo"/> class.</summary>
        /// <param name="storageName">The storage name (absolute path) of the file.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="fileStream">The file's stream, or null.</param>
        public FileStreamInfo(string storageName, string fileName, Stream fileStream)
        {
            StorageName = storageName;
            FileName = fileName;
            FileStream = fileStream;
        }

        /// <summary>Gets the storage name (absolute path) of the file.</summary>
        public string StorageName { get; }

        /// <summary>Gets the file name.</summary>
        public string FileName { get; }

        /// <summary>Gets the file's stream, or null.</summary>
        public Stream FileStream { get; }

        /// <summary>Gets the extension of the file, with its dot (288's data pane tells imports and exports apart by it).</summary>
        public string FileExtension => Path.GetExtension(StorageName ?? FileName ?? string.Empty);
    }
}
