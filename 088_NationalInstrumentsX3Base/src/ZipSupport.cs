namespace NationalInstruments.X3.Base
{
    using System.IO;
    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// Static class for extracting and compressing files between folder and archive.
    /// </summary>
    public static class ZipSupport
    {
        /// <summary>
        /// Extract zip file.
        /// </summary>
        /// <param name="archiveFilenameIn">The archive file name.</param>
        /// <param name="password">The password.</param>
        /// <param name="outFolder">The folder to extract the zip file to.</param>
        public static void ExtractZipFile(string archiveFilenameIn, string password, string outFolder)
        {
            ZipFile zf = null;
            try
            {
                FileStream fs = File.OpenRead(archiveFilenameIn);
                zf = new ZipFile(fs);
                // A null or empty password leaves Password unset.
                if (!string.IsNullOrEmpty(password))
                {
                    zf.Password = password;
                }

                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;           // Ignore directories
                    }

                    string entryFileName = zipEntry.Name;
                    // Rooted names and ".." segments are rejected. One bad entry throws and stops
                    // extraction, and files already written stay on disk.
                    if (!IsRelativeEntryName(entryFileName))
                    {
                        throw new IOException("Zip entry \"" + entryFileName + "\" would be extracted outside of the output folder.");
                    }

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    string fullZipToPath = Path.Combine(outFolder, entryFileName);
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    // This is empty when the combined path has no directory part, for example when
                    // outFolder is empty and the entry is a bare file name.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    // File.Create overwrites any existing file at the same path.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true;    // Makes close also shut the underlying stream
                    zf.Close();                 // Ensure we release resources
                }
            }
        }

        /// <summary>
        /// Determines whether a zip entry name is a relative path that stays below the output folder.
        /// </summary>
        /// <param name="entryName">The zip entry name.</param>
        /// <returns>True if the entry name is relative and contains no parent folder segments.</returns>
        private static bool IsRelativeEntryName(string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
            {
                return false;
            }

            // Both separator styles are checked. "a/../b" is rejected, while "a..b/c" passes
            // because no segment is exactly "..".
            foreach (string part in entryName.Split('/', '\\'))
            {
                if (part == "..")
                {
                    return false;
                }
            }

            return true;
        }
    }
}
