/*
 * Reads the directory of an LLB archive into a list of ArchiveFile entries, in the order they are
 * stored. Archive.LoadFromStore feeds it a reader over the ADir resource. The reader must sit at
 * the directory start: a fixed header is read first, then one record per entry. Each record is
 * bracketed by a padding context on the base stream with a size of 4, so the variable-length name
 * is followed by whatever padding that context handles.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.Parsers
{
    /// <summary>
    /// Parses the contents of the archive directory.
    /// </summary>
    internal class ArchiveDirectoryParser
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ArchiveDirectoryParser(EndianBinaryReader reader)
        {
            _reader = reader;
        }

        #endregion constructors

        #region public functions

        public List<ArchiveFile> Parse()
        {
            List<ArchiveFile> files = new List<ArchiveFile>();

            // The five header integers are read only to advance the stream; only the sixth, the
            // entry count, is used.
            _reader.ReadInt32();
            _reader.ReadInt32();
            _reader.ReadInt32();
            _reader.ReadInt32();
            _reader.ReadInt32();
            int numberOfEntries = _reader.ReadInt32();

            var paddingContext = _reader.Host.GetSharedExportedValue<StreamPaddingContextFactory>().CreateInstance(_reader.BaseStream, 4);

            // A zero or negative count skips the loop and returns an empty list.
            for (int i = 0; i < numberOfEntries; i++)
            {
                paddingContext.Begin();

                ArchiveFile file = new ArchiveFile();

                file.Id = _reader.ReadInt32();
                file.FileType = (Core.ResourceFile.ResourceFileType)_reader.ReadInt32();
                file.FileVersion = _reader.ReadInt32();
                file.Flags = (ArchiveFileFlags)_reader.ReadInt32();
                // Two integers between the flags and the modification time are skipped.
                _reader.ReadInt32();
                _reader.ReadInt32();
                // Read unsigned, so every stored value maps forward from the epoch; a value of
                // 86400 gives one day after it.
                var lastModifiedTime = _reader.ReadUInt32();

                // Stored value = number of seconds from 1904-01-01 UTC
                file.LastModifiedTime = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lastModifiedTime);

                var creationTime = _reader.ReadUInt32();
                // Stored value = number of seconds from 1904-01-01 UTC
                file.CreationTime = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(creationTime);


                file.Name = _reader.ReadPascalString();

                files.Add(file);

                // Must pair with Begin on every iteration so that the next record starts where the
                // padding context expects.
                paddingContext.End();
            }

            return files;
        }

        #endregion public functions

        #region data

        private EndianBinaryReader _reader;

        #endregion data
    }
}
