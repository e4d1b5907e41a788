using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB
{
    /// <summary>
    /// Denotes a LLB file, a LabVIEW Library.
    /// </summary>
    [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/archive.h#2", Symbol = "ADEntry")]
    public class ArchiveFile
    {
        /// <summary>Id</summary>
        public int Id { get; set; }
        /// <summary>Filetype</summary>
        internal ResourceFileType FileType { get; set; }
        /// <summary>Fileversion</summary>
        public int FileVersion { get; set; }
        /// <summary>Flags</summary>
        public ArchiveFileFlags Flags { get; set; }
        /// <summary>Time when this file was created.</summary>
        public DateTime CreationTime { get; set; }
        /// <summary>Time when this file was last modified.</summary>
        public DateTime LastModifiedTime { get; set; }
        /// <summary>Name of file.</summary>
        public string Name { get; set; }
    }
    /// <summary>
    /// Represents a LVLIB or LLB type of file.
    /// </summary>
    internal class Archive : ResourceFile
    {
        /// <summary>
        /// Files within the library
        /// </summary>
        List<ArchiveFile> _files = new List<ArchiveFile>();

        /// <summary>
        /// Data from the files within the library
        /// indexed by the location of the file.
        /// </summary>
        Dictionary<ArchiveFile, byte[]> _fileData = new Dictionary<ArchiveFile, byte[]>();

        /// <summary>
        /// Mapping from name of file to actual file.
        /// </summary>
        private readonly Dictionary<LVPath, ArchiveFile> _nameToFileMap = new Dictionary<LVPath, ArchiveFile>();

        #region public functions
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host"><see cref="ICompositionHost"/> used to getting shared exported values.</param>
        /// <param name="path">Path to the library.</param>
        public Archive(ICompositionHost host, LVPath path)
            : base(host, path)
        {
        }
        /// <summary>
        /// Gets the type of file.
        /// </summary>
        public override ClassicFileType FileType
        {
            get { return Host.GetSharedExportedValue<ClassicLLBType>(); }
        }
        #endregion public functions

        #region internal overrides
        /// <summary>
        /// Populates the files from the source files.
        /// </summary>
        /// <returns>True if populated correctly, false otherwise.</returns>
        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            LoadResult loadResult = LoadResult.Success;

            ResourceInstance resourceInstance;
            if (resourceStore.TryToGetInstance(ResourceTypeFourLetterId.ADir, 0, out resourceInstance))
            {
                try
                {
                    using (var stream = new MemoryStream(resourceInstance.Data))
                    using (var reader = resourceStore.MakeUncompressedBinaryReader(stream, StringEncoding))
                    {
                        var binaryParser = new ArchiveDirectoryParser(reader);
                        _files = binaryParser.Parse();
                    }
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    ConversionEventSource.Log.ExceptionLoadingFile(Path, e);
                    return LoadResult.ArchiveParseFailure;
                }

                foreach (var file in _files)
                {
                    var filePath = LVPathHelper.Combine(Path, file.Name);
                    _nameToFileMap[filePath] = file;
                    try
                    {
                        _fileData[file] = GetResourceDataFromFile(file, resourceStore);
                    }
                    catch (Exception e) when (e.ShouldExceptionBeCaught())
                    {
                        ConversionEventSource.Log.ExceptionLoadingFile(Path, e);
                        ErrorLog.LogMessage(ConversionMessageFactory.ErrorLoadingFile(file.Name));
                        _fileData[file] = null;                        
                    }
                }
            }
            else
            {
                loadResult = LoadResult.ArchiveParseFailure;
            }

            return loadResult;
        }
        /// <summary>
        /// Populates the dependency list for this source file.
        /// </summary>
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            var dependencies = _nameToFileMap.Keys.Select<LVPath, TargetedDependency>(filename => new TargetedDependency(filename, DependencyType.Member, DependencyMoc.SameMoc)).ToArray();
            return new StaticFileDependenciesSet(dependencies);
        }
        #endregion internal overrides

        #region internal functions

        /// <summary>
        /// An enumeration of file names located in this archive.
        /// Note: These aren't real files but rather represent 
        /// entities in this archive.
        /// </summary>
        internal IEnumerable<string> FileNames
        {
            get
            {
                foreach (var path in _nameToFileMap.Keys)
                {
                    LVPath dependencyPath;
                    if (TryResolvePath(path, out dependencyPath))
                    {
                        // If it can be resolved just return
                        yield return LVPathHelper.GetFileName(dependencyPath);
                    }
                }
            }
        }

        /// <summary>
        /// An enumeration of file names located in this archive.
        /// Note: These aren't real files but rather represent 
        /// entities in this archive.
        /// </summary>
        internal IEnumerable<LVPath> RelativeFileNames
        { 
            get
            {
                return _nameToFileMap.Values.Select(v => LVPathHelper.CreateLVPath(v.Name));
            }
        }

        /// <summary>
        /// Opens a file within an archive and returns
        /// file stream.
        /// </summary>
        /// <param name="fileName">File to be read.</param>        
        /// <returns>File stream</returns>
        public Stream GetFileStream(string fileName)
        {
            var filePath = LVPathHelper.Combine(Path, fileName);
            ArchiveFile file;
            if (!_nameToFileMap.TryGetValue(filePath, out file) || file == null)
            {
                return null;
            }
            var data = _fileData[file];
            if (data == null)
            {
                return null;
            }
            else
            {
                return new MemoryStream(data);
            }
        }
        #endregion internal functions

        #region private functions
        private byte DecompressByte(Stream stream, byte mask, byte bitMask)
        {
            if ((mask & bitMask) == bitMask)
            {
                return ReadByte(stream);
            }
            return 0;
        }
        [ClassicSource("//labview/branches/Orion/dev/source/editor/archive.cpp#46", Symbol = "DecompressToOutputBuf")]
        private byte[] GetCompFileResourceDataFromFile(ResourceInstance instance)
        {
            int encodedSize = Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(Host.GetSharedExportedValue<FromBigEndian>()).ToInt32(instance.Data);
            // Every output byte is described by one mask bit stored after the 4 byte size header.
            if (encodedSize < 0 || encodedSize > ((long)instance.Data.Length - 4) * 8)
            {
                throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, "The compressed file size {0} does not match the stored data length {1}.", encodedSize, instance.Data.Length));
            }
            const int mask = 1048576;
            byte[] outputBuffer = new byte[encodedSize];
            using (var outputStream = new MemoryStream(outputBuffer))
            {
                int offset = 0, paddedMasksSize = (encodedSize + 7) >> 3;
                int inputBufferIndex = 4 + paddedMasksSize;
                while (offset < encodedSize)
                {
                    int length = Math.Min(encodedSize - offset, mask);
                    using (var maskStream = new MemoryStream(instance.Data, 4 + (offset >> 3), (length + 7) >> 3))
                    using (var dataStream = new MemoryStream(instance.Data, inputBufferIndex, instance.Data.Length - inputBufferIndex))
                    {
                        long positionIndex = dataStream.Position;

                        int paddedMaskCount = length >> 3 << 3; // The number of masks * 8 will yield a length that is divisible by 8

                        for (int i = 0; i < paddedMaskCount; i += 8) // Each mask byte = 8 expected output bytes
                        {
                            byte mMask = (byte)maskStream.ReadByte();

                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 1));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 2));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 4));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 8));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 16));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 32));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 64));
                            outputStream.WriteByte(DecompressByte(dataStream, mMask, 128));
                        }
                        if (paddedMaskCount < length) // Handle the last bit of data (less than 8 bytes)
                        {
                            var last = ReadByte(maskStream);
                            for (int i = paddedMaskCount; i < length; i++)
                            {
                                outputStream.WriteByte(DecompressByte(dataStream, last, 1));
                                last >>= 1;
                            }
                        }
                        inputBufferIndex += (int)(dataStream.Position - positionIndex);
                    }
                    offset += mask;
                }
                outputStream.Flush();
            }
            return outputBuffer;
        }
        private byte[] GetResourceDataFromFile(ArchiveFile file, ResourceStore resourceStore)
        {
            ResourceInstance instance;
            if(resourceStore.TryToGetInstance(ResourceTypeFourLetterId.UncompFile, file.Id, out instance))
            {
                return instance.Data;
            }
            if (resourceStore.TryToGetInstance(ResourceTypeFourLetterId.CompFile, file.Id, out instance))
            {
                return GetCompFileResourceDataFromFile(instance);
            }
            if (resourceStore.TryToGetInstance(ResourceTypeFourLetterId.ZCompFile, file.Id, out instance))
            {
                throw new NotImplementedException("Retrieving files from ZLib compressed archives is not supported.");
            }
            throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, "Could not find the file \"{0}\" in the specified LLB.", file.Name));
        }

        private byte ReadByte(Stream stream)
        {
            // Read both signed and unsigned bytes as unsigned.
            int input = stream.ReadByte();
            if (input < 0)
            {
                return unchecked((byte)((byte)(input + 127) + (byte)128));
            }
            return (byte)input;
        }

        #endregion
    }
}
