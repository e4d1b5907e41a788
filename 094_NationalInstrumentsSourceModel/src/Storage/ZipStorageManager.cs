using System.Reflection;
[assembly: AssemblyVersion("1.0.2.0")]
[assembly: AssemblyFileVersion("1.0051.0.0")]
namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    ///     ZipStorageManager
    /// </summary>
    public partial class ZipStorageManager
    {
        /// <summary>   List all (unparsed) files in the currently loaded ZIP archive. </summary>
        /// <exception cref="System.InvalidOperationException"> Thrown when an invalid
        ///                                                     operation error condition occurs. </exception>
        /// <value> The filenames. </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filenames",
            Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage",
            Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
        public System.Collections.Generic.IEnumerable<string> Filenames
        {
            get
            {
                // Every call builds a fresh list, so callers get a snapshot that later updates to
                // the archive do not change.
                if (_zipFile != null)
                {
                    System.Collections.Generic.List<string> results = new System.Collections.Generic.List<string>();
                    // Directory entries are listed too, because this loop does not filter on
                    // IsFile.
                    for (int i = 0; i < _zipFile.Count; i++)
                    {
                        results.Add(_zipFile[i].Name);
                    }
                    return results;
                }
                else
                {
                    // Reading the property before SetZipStorage has run throws, unlike
                    // GetFileSize, which returns -1 in that case.
                    throw new System.InvalidOperationException(
                        "ZIP file not initialized (SetZipStorage has not been called)");
                }
            }
        }

        /// <summary> Gets file size. </summary>
        /// <param name="fileName"> Filename of the file. </param>
        /// <returns> The file size. </returns>
        public long GetFileSize(string fileName)
        {
            if (_zipFile != null)
            {
                // Names are compared exactly and case-sensitively, and only file entries count, so
                // a directory with the same name is skipped.
                for (int i = 0; i < _zipFile.Count; i++)
                {
                    if (_zipFile[i].IsFile && _zipFile[i].Name == fileName)
                    {
                        return _zipFile[i].Size;
                    }
                }
            }
            // A size of -1 means either no archive is loaded or no file entry has this name.
            return -1;
        }

        /// <summary>
        /// Create a memory stream with the same contents as the given input stream.  Simply duplicates
        /// the stream if it's suitable to begin with.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>MemoryStream with the same contents</returns>
        private static System.IO.MemoryStream GetMemoryStream(System.IO.Stream stream)
        {
            System.IO.MemoryStream memoryStream = null;
            System.IO.MemoryStream toReturn = null;
            try
            {
                // A seekable stream is read in one pass using its reported length, starting from
                // its current position.
                if (stream.CanSeek)
                {
                    // The cast to int limits this path to streams under 2 GB.
                    int streamLength = (int)(stream.Length - stream.Position);
                    byte[] buffer = new byte[streamLength];
                    // Read is called repeatedly until the remaining bytes are in or the stream
                    // ends early.
                    int total = 0;
                    int count;
                    while (total < streamLength && (count = stream.Read(buffer, total, streamLength - total)) > 0)
                    {
                        total += count;
                    }
                    toReturn = new System.IO.MemoryStream(streamLength);
                    toReturn.Write(buffer, 0, total);
                    memoryStream = toReturn;
                    // Setting toReturn to null hands ownership to memoryStream, so the finally
                    // block closes the copy only if an exception left it half-built.
                    toReturn = null;
                }
                else
                {
                    // Create a new buffer stream and copy into it
                    toReturn = new System.IO.MemoryStream();
                    byte[] buffer = new byte[4096];
                    int read;
                    do
                    {
                        // A zero-byte read marks the end of the stream; writing that last empty
                        // chunk does nothing.
                        read = stream.Read(buffer, 0, 4096);
                        toReturn.Write(buffer, 0, read);
                    }
                    while (read > 0);
                    memoryStream = toReturn;
                    toReturn = null;
                }
            }
            finally
            {
                // This is reached with a non-null value only when an exception was thrown before
                // the hand-off.
                if (toReturn != null)
                {
                    toReturn.Close();
                }
            }

            // The returned stream is left positioned at its end, not at 0.
            return memoryStream;
        }
    }
}
