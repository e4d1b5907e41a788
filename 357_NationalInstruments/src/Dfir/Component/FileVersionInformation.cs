using System;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Version information struct
    /// </summary>
    public sealed class FileVersionInformation
    {
        /// <summary>
        /// default struct
        /// </summary>
        public FileVersionInformation()
        {
            // Every field starts non-null (version 0.0 and empty strings), so consumers can format
            // the values without null checks.
            FileVersion = new Version();
            CompanyName = string.Empty;
            FileDescription = string.Empty;
            LegalCopyright = string.Empty;
            OriginalFileName = string.Empty;
            ProductName = string.Empty;
        }

        /// <summary>
        /// Version 
        /// </summary>
        public Version FileVersion { get; set; }

        /// <summary>
        /// Company name
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// File description string
        /// </summary>
        public string FileDescription { get; set; }

        /// <summary>
        /// Copyright string
        /// </summary>
        public string LegalCopyright { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Product name
        /// </summary>
        public string ProductName { get; set; }
    }
}
