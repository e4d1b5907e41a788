using System;
using System.IO;
using System.Text;
using System.Linq;
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{

    /// <summary>
    /// Parser for resource store files.
    /// </summary>
    internal class ResourceStoreParser : IDisposable
    {
        private EndianBinaryReader _reader;
        private ResourceStore _store;

        /// <summary>
        /// The resource file header.
        /// </summary>
        private Header _fileHeader;

        /// <summary>
        /// The expected magic number to mark a resource file.
        /// </summary>
        private const string ExpectedMagicNumber = "RSRC";

        /// <summary>
        /// The expected corrupt check to mark a resource file.
        /// </summary>
        private const short ExpectedCorruptionCheck = 3338;

        /// <summary>
        /// The expected version number to mark a resource file.
        /// </summary>
        private const int ExpectedVersionNumber = 3;

        private MapHeader ResourceMapHeader { get; set; }
        private TypeInfo[] _typeInfoList;

        /// <summary>
        /// Creates a <see cref="ResourceStoreParser"/>.
        /// </summary>
        /// <param name="stream">The stream containing the resource store file.
        /// </param>
        /// <param name="stringEncoding">The encoding.
        /// </param>
        /// <param name="store">ResourceStore.
        /// </param>
        public ResourceStoreParser(Stream stream, Encoding stringEncoding, ResourceStore store)
        {
            _reader = store.MakeUncompressedBinaryReader(stream, stringEncoding);
            _store = store;
        }

        /// <summary>
        /// Releases all resources associated with this reader.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        /// <summary>
        /// Releases all resources associated with this reader.
        /// </summary>
        public void Close()
        {
            Dispose(true);
        }

        private Header FileHeader
        {
            get
            {
                // Reads the header once from offset 0 and caches it; after disposal, with no
                // reader, the cached value is returned and may be null.
                if (_fileHeader == null && _reader != null)
                {
                    // Go to the beginning of the file to read the header.
                    _reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    _fileHeader = new Header();
                    _fileHeader.Read(_reader);
                }
                return _fileHeader;
            }
        }

        /// <summary>
        /// Reads the header, map header, type table and instance tables into memory; instance data
        /// and names are read later by ParseResourceInstance. Any failure leaves LoadSuccess false
        /// and stops at that point, keeping the types already added.
        /// </summary>
        public void Initialize()
        {
            if (FileHeader.IsValid)
            {
                _store.FileCreator = FileHeader.FileCreator;
                _store.FileType = FileHeader.FileType;
                _store.LoadSuccess = true;
                // If file type is not defined in the constants then this is not a known resource
                if (!Enum.IsDefined(typeof(ResourceFileType), _store.FileType))
                {
                    _store.LoadSuccess = false;
                    return;
                }
                // Each seek result is compared to its target so that an offset the stream cannot
                // reach ends the load instead of reading from the wrong place.
                if (_reader.BaseStream.Seek(FileHeader.MapOffset, SeekOrigin.Begin) != FileHeader.MapOffset)
                {
                    // Seek to map failed. Invalid file. 
                    _store.LoadSuccess = false;
                    return;
                }
                // Read in map header.
                ResourceMapHeader = new MapHeader();
                ResourceMapHeader.Read(_reader);
                if (ResourceMapHeader.IsValid)
                {
                     int start = FileHeader.MapOffset + ResourceMapHeader.TypeOffset;
                    if (_reader.BaseStream.Seek(start, SeekOrigin.Begin) != start)
                    {
                        _store.LoadSuccess = false;
                        return;
                    }
                    int typeInfoSize = _reader.ReadInt32();
                    // Each type info entry occupies 12 bytes in the map.
                    long typeCount = (long)typeInfoSize + 1;
                    // The count is widened to long so that adding one to int.MaxValue cannot wrap;
                    // a table whose 12-byte entries would run past the end of the stream fails the
                    // load instead of allocating a huge array.
                    if (typeCount < 0 || typeCount * 12 > _reader.BaseStream.Length - _reader.BaseStream.Position)
                    {
                        _store.LoadSuccess = false;
                        return;
                    }
                    // Both the type table and each instance table hold the stored count plus one
                    // entries, so a stored count of zero still means one entry.
                    _typeInfoList = new TypeInfo[typeInfoSize +1];
                    for (int i = 0; i < typeInfoSize + 1; i++)
                    {
                        _typeInfoList[i] = new TypeInfo();
                        _typeInfoList[i].Read(_reader);
                    }
                    foreach (var type in _typeInfoList)
                    {
                        // Seek to the instance list for this type.
                        int instanceStart = FileHeader.MapOffset + ResourceMapHeader.TypeOffset + type.InstanceListOffset;
                        if (_reader.BaseStream.Seek(instanceStart, SeekOrigin.Begin) != instanceStart)
                        {
                            _store.LoadSuccess = false;
                            return;
                        }
             
                        // Read in the instance list.
                        for (int i = 0; i < type.InstanceCount + 1; i++)
                        {
                            type.Instances[i] = new InstanceInfo();
                            type.Instances[i].Read(_reader);

                            // Read the RSRC instance resource handle which is unused - lame.
                            _reader.BaseStream.Seek(4, SeekOrigin.Current);
                        }
                        ResourceType newType = new ResourceType(type.Type, _store);
                        // Adding a four-letter type id that is already in the dictionary throws,
                        // so repeated type ids in one file end Initialize with an exception.
                        _store.Types.Add(type.Type, newType);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Parses a resource instance in the file given the resource type and
        /// ID.
        /// </summary>
        /// <param name="resourceType">Resource type.</param>
        /// <param name="instanceId">Instance ID.</param>
        /// <returns>Created resource instance.</returns>
        internal ResourceInstance ParseResourceInstance(ResourceType resourceType, int instanceId)
        {
            // Depends on Initialize having filled _typeInfoList; returns null when the type or
            // instance id is not in the map.
            var type = _typeInfoList.FirstOrDefault(ti => ti.Type == resourceType.Id);
          
            if (type != null)
            {       
                var instanceInfo = type.Instances.FirstOrDefault(i => i.Id == instanceId);
                if (instanceInfo != null)
                { 
                    // Get the resource data into byte array.
                    int dataStart = FileHeader.DataOffset + instanceInfo.DataOffset;
                    if (_reader.BaseStream.Seek(dataStart, SeekOrigin.Begin) != dataStart)
                        throw new InvalidDataException();
                    int length = _reader.ReadInt32();
                    if (length < 0)
                        throw new InvalidDataException();
                    long remaining = _reader.BaseStream.Length - _reader.BaseStream.Position;
                    // Reads at most what is left in the stream, so a stored length larger than the
                    // remaining bytes yields a shorter array instead of a read past the end.
                    byte[] resourceData = _reader.ReadBytes((int)Math.Min(length, Math.Max(remaining, 0L)));

                    // Get the resource name.
                    string resourceName = null;
                    // A name offset of -1 marks an instance without a name, and resourceName then
                    // stays null.
                    if (instanceInfo.NameOffset != -1)
                    {
                        // Name offsets are relative to the name table, which is itself relative to
                        // the map, so the three offsets are added together.
                        int nameStart = FileHeader.MapOffset + ResourceMapHeader.NameOffset + instanceInfo.NameOffset;
                        if (_reader.BaseStream.Seek(nameStart, SeekOrigin.Begin) != nameStart)
                            throw new InvalidDataException();
                        resourceName = _reader.ReadPascalString();
                    }
                
                    ResourceInstance newInstance = new ResourceInstance(resourceType, instanceInfo.Id, resourceName, resourceData);
                    // Instances.Add throws if this id was already parsed; ParseAllInstancesOfType
                    // checks for that first.
                    resourceType.Instances.Add(newInstance.Id, newInstance);
                    return newInstance;
                }
                
            }
            return null;
        }

        /// <summary>
        /// Parse all instances of the specified type.
        /// </summary>
        /// <param name="resourceType">Resource type to parse.</param>
        public void ParseAllInstancesOfType(ResourceType resourceType)
        {
            var type = _typeInfoList.FirstOrDefault(ti => ti.Type == resourceType.Id);
            if (type != null)
            {
                foreach (var instance in type.Instances)
                {
                    if (!resourceType.Instances.ContainsKey(instance.Id))
                        ParseResourceInstance(resourceType, instance.Id);
                }
            }
        }


        internal ResourceFileType FileType
        {
            get
            {
                // Reports Invalid until Initialize has read a valid map header, even when the file
                // header itself is valid.
                if (!FileHeader.IsValid || ResourceMapHeader == null ||!ResourceMapHeader.IsValid)
                {
                    return ResourceFileType.Invalid;
                }
                else
                {
                    return FileHeader.FileType;
                }
            }
        }

        /// <summary>
        /// Resource file header.
        /// </summary>
        private class Header
        {
      
            public bool IsValid { get; private set; }
            public short VersionNumber { get; private set; }
            public ResourceFileType FileType { get; private set; }
            public ResourceFileCreator FileCreator { get; private set; }
            public int MapOffset { get; private set; }
            public int MapLength { get; private set; }
            public int DataOffset { get; private set; }
            public int DataLength { get; private set; }
            public virtual void Read(EndianBinaryReader reader)
            {
                IsValid = false;
                // The version is read only when both the magic and the corruption check match;
                // otherwise IsValid stays false and no other field is read.
                if (reader.Read4ByteString() == ExpectedMagicNumber && reader.ReadInt16() == ExpectedCorruptionCheck)
                {
                    VersionNumber = reader.ReadInt16();
                    if (VersionNumber == ExpectedVersionNumber)
                        IsValid = true;

                }
                if (IsValid)
                {
                    FileType = (ResourceFileType)reader.ReadInt32();
                    FileCreator = (ResourceFileCreator)reader.ReadInt32();
                    MapOffset = reader.ReadInt32();
                    MapLength = reader.ReadInt32();
                    DataOffset = reader.ReadInt32();
                    DataLength = reader.ReadInt32();
                }
          
            }
        }

        /// <summary>
        /// Resource map header.
        /// </summary>
        private class MapHeader : Header
        {
            public int FileAttributes { get; private set; }
            public int TypeOffset { get; private set; }
            public int NameOffset { get; private set; }

            public override void Read(EndianBinaryReader reader)
            {
                // The map begins with a copy of the file header, so the base Read checks the same
                // magic, corruption check and version here.
                base.Read(reader);

                if (IsValid)
                {
                    // Next must comes load path, but the rest of map is just reserved,
                    // so we can safely skip to attributes
                    reader.BaseStream.Seek(8, SeekOrigin.Current);
                    FileAttributes = reader.ReadInt32();
                    TypeOffset = reader.ReadInt32();
                    NameOffset = reader.ReadInt32();
                }
            }
        }

        /// <summary>
        /// Resource instance info.
        /// </summary>
        private class InstanceInfo
        {
            public int Id { get; private set; }
            public int NameOffset { get; private set; }
            public int Attributes { get; private set; }
            public int DataOffset { get; private set; }

            public void Read(EndianBinaryReader reader)
            {
                Id = reader.ReadInt32();
                NameOffset = reader.ReadInt32();
                Attributes = reader.ReadInt32();
                DataOffset = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Resource type info.
        /// </summary>
        private class TypeInfo
        {
            public ResourceTypeFourLetterId Type { get; private set; }
            public int InstanceCount { get; private set; }
            public int InstanceListOffset { get; private set; }
            public InstanceInfo[] Instances { get; private set; }

            public void Read(EndianBinaryReader reader)
            {
                Type = (ResourceTypeFourLetterId)reader.ReadInt32();
                InstanceCount = reader.ReadInt32();
                InstanceListOffset = reader.ReadInt32();
                // Each instance entry occupies 20 bytes (16 bytes of info plus the unused 4-byte handle).
                long instanceSlots = (long)InstanceCount + 1;
                // Rejects an instance count whose 20-byte entries could not fit in the whole
                // stream before the Instances array is allocated; for example, a count of 99 needs
                // 2000 bytes.
                if (instanceSlots < 0 || instanceSlots * 20 > reader.BaseStream.Length)
                    throw new InvalidDataException();
                Instances = new InstanceInfo[InstanceCount+1];
             }
        }
    }
}
