/*
 * Reads package metadata either from control text or from a .nipkg file read as a GNU ar archive.
 * ParseNipkg checks the archive magic and walks the member headers, skipping each member's data
 * and its pad byte, until it reaches control.tar.gz. That member is gunzipped and untarred, and
 * the entry named control is copied into a memory stream that Parse turns into Package objects.
 * Wrong magic, a header that fails to parse, or a missing member or entry all end in null, while
 * corrupt compressed data or invalid control text throws.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ICSharpCode.SharpZipLib.GZip;
    using ICSharpCode.SharpZipLib.Tar;

    public class DebianPackageMetadataParser : IPackageMetadataParser
    {
        private const string GnuArMagicString = "!<arch>\n";
        private const string ControlArchiveFileName = "control.tar.gz";
        private const string ControlFileName = "control";

        public IEnumerable<Package> Parse(Stream input)
        {
            var parser = new DebianControlFileParser();
            // Packages whose Package attribute lacks exactly one value are dropped before
            // conversion, because ConvertToPackage would throw on them.
            return parser.Parse(input).Where(IsValidPackage).Select(PackageConverter.ConvertToPackage).ToList();
        }

        public Package ParseNipkg(Stream input)
        {
            var ns = new BinaryReader(input);
            var magicString = Encoding.ASCII.GetString(ns.ReadBytes(8));
            if (magicString != GnuArMagicString)
            {
                return null;
            }

            using (var controlFileContentStream = new MemoryStream())
            {
                GetControlFileContent(ns, controlFileContentStream);

                // Set pointer to zero for reading stream next
                controlFileContentStream.Position = 0;

                // Only the first package is returned; if no control entry was found, the memory
                // stream is empty, Parse yields nothing and the result is null.
                return Parse(controlFileContentStream).FirstOrDefault();
            }
        }

        private void GetControlFileContent(BinaryReader reader, Stream outputStream)
        {
            GnuHeaderEntry headerEntry;
            // A null header, at end of stream or on a malformed header, ends the search without
            // writing any output.
            while ((headerEntry = ReadHeaderEntry(reader)) != null)
            {
                if (headerEntry.FileIdentifier == ControlArchiveFileName)
                {
                    var fileData = ReadEntryData(reader, headerEntry.FileSize);
                    ExtractTarGz(fileData, outputStream);
                    break;
                }

                // Members are padded to an even offset, so a 7-byte member is followed by one pad
                // byte; both must be consumed before the next header can be read.
                SeekStream(reader, headerEntry.FileSize);
                SeekTwoByteAlign(reader, headerEntry.FileSize);
            }
        }

        private static byte[] ReadEntryData(BinaryReader reader, ulong count)
        {
            using (var data = new MemoryStream())
            {
                var buffer = new byte[81920];
                while (count != 0)
                {
                    // Reads in chunks of at most 81920 bytes and stops early at end of stream, so
                    // a truncated member yields fewer bytes than FileSize.
                    var bytesToRead = (int)Math.Min(count, (ulong)buffer.Length);
                    var bytesRead = reader.Read(buffer, 0, bytesToRead);
                    if (bytesRead == 0)
                    {
                        break;
                    }

                    data.Write(buffer, 0, bytesRead);
                    count -= (ulong)bytesRead;
                }

                return data.ToArray();
            }
        }

        private void SeekTwoByteAlign(BinaryReader reader, ulong fileSize)
        {
            if (fileSize % 2 == 1)
            {
                reader.ReadByte();
            }
        }

        private void SeekStream(BinaryReader reader, ulong count)
        {
            const uint maxBufferSize = 10485760; // store 10mb in memory max
            var buffer = new byte[maxBufferSize];
            while (count != 0)
            {
                // Capping each chunk at the buffer size keeps the int cast in range; reading stops
                // early if the stream ends.
                var bytesToRead = count > maxBufferSize ? maxBufferSize : count;
                var bytesRead = reader.Read(buffer, 0, (int)bytesToRead);
                if (bytesRead == 0)
                {
                    break;
                }

                count -= (ulong)bytesRead;
            }
        }

        private void ExtractTarGz(byte[] data, Stream stream)
        {
            using (MemoryStream fileToDecompress = new MemoryStream(data))
            using (Stream gzip = new GZipInputStream(fileToDecompress))
            using (TarInputStream tarInputStream = new TarInputStream(gzip, Encoding.UTF8))
            {
                // Entries match by file name alone, so "./control" and "control" both match; when
                // none matches, nothing is written to the output stream.
                TarEntry tarEntry = FindTarEntry(ControlFileName, tarInputStream);
                if (tarEntry != null)
                {
                    tarInputStream.CopyEntryContents(stream);
                }
            }
        }

        private static TarEntry FindTarEntry(string name, TarInputStream tarInputStream)
        {
            TarEntry tarEntry;
            while ((tarEntry = tarInputStream.GetNextEntry()) != null)
            {
                if (Path.GetFileName(tarEntry.Name) == name)
                {
                    return tarEntry;
                }
            }

            return null;
        }

        private GnuHeaderEntry ReadHeaderEntry(BinaryReader reader)
        {
            var fileIdentifierBytes = reader.ReadBytes(16);
            if (fileIdentifierBytes.Length == 0)
            {
                return null;
            }

            // GNU ar pads names with spaces and ends them with a slash, so "control.tar.gz/"
            // padded to 16 bytes becomes "control.tar.gz".
            var fileIdentifier = Encoding.ASCII.GetString(fileIdentifierBytes).TrimEnd().TrimEnd('/');
            // The fields after the 16-byte name are 12, 6, 6, 8 and 10 bytes wide, plus two ending
            // bytes, making 60 bytes per header.
            var fileModificationTimestamp = reader.ReadBytes(12);
            var ownerId = reader.ReadBytes(6);
            var groupId = reader.ReadBytes(6);
            var fileMode = reader.ReadBytes(8);
            var fileSizeString = Encoding.ASCII.GetString(reader.ReadBytes(10));
            // The size is space-padded decimal text, which the default integer parsing accepts; a
            // value that does not parse ends the walk.
            if (!ulong.TryParse(fileSizeString, out var fileSize))
            {
                return null;
            }

            var endingCharacters = reader.ReadBytes(2);
            if (!IsValidEnding(endingCharacters))
            {
                return null;
            }

            return new GnuHeaderEntry(fileIdentifier, fileModificationTimestamp, ownerId, groupId, fileMode, fileSize, endingCharacters);
        }

        private bool IsValidEnding(byte[] endingCharacters)
        {
            return endingCharacters.Length == 2 && endingCharacters[0] == 96 && endingCharacters[1] == 10;
        }

        private bool IsValidPackage(IDictionary<string, IEnumerable<string>> attributes)
        {
            // Requires exactly one value, so a Package key with an empty value (zero values) or
            // with continuation lines is rejected.
            return attributes.TryGetValue("Package", out var packageNames) && packageNames != null && packageNames.Count() == 1;
        }

        private class GnuHeaderEntry
        {
            public GnuHeaderEntry(string fileIdentifier, byte[] fileModificationTimestamp, byte[] ownerId, byte[] groupId, byte[] fileMode, ulong fileSize, byte[] endingCharacters)
            {
                FileIdentifier = fileIdentifier;
                FileModificationTimestamp = fileModificationTimestamp;
                OwnerId = ownerId;
                GroupId = groupId;
                FileMode = fileMode;
                FileSize = fileSize;
                EndingCharacters = endingCharacters;
            }

            public string FileIdentifier { get; }

            public byte[] FileModificationTimestamp { get; }

            public byte[] OwnerId { get; }

            public byte[] GroupId { get; }

            public byte[] FileMode { get; }

            public ulong FileSize { get; }

            public byte[] EndingCharacters { get; }
        }
    }
}
