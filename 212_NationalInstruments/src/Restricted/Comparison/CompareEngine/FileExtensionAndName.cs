namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// The extension and the name of a file type the compare engine supports.
    /// </summary>
    public class FileExtensionAndName
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileExtensionAndName"/> class.
        /// </summary>
        public FileExtensionAndName(string fileExtension, string fileExtensionName)
        {
            FileExtension = fileExtension;
            FileExtensionName = fileExtensionName;
        }

        /// <summary>The file extension.</summary>
        public string FileExtension { get; }

        /// <summary>The name of the file type.</summary>
        public string FileExtensionName { get; }
    }
}
