using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{

    /// <summary>
    /// Holds one resource's raw bytes, keyed by its id within a ResourceType. Data is stored by
    /// reference.
    /// </summary>
    internal class ResourceInstance
    {
        public ResourceType ResourceType { get; private set; }
        public int Id { get; private set; }
        public string Name { get; private set; }
        public byte[] Data { get; private set; }

        public ResourceInstance(ResourceType resourceType, int id, string name, byte[] data)
        {
            ResourceType = resourceType;
            Id = id;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// This constructor leaves ResourceType and Name null.
        /// </summary>
        internal ResourceInstance(int id, byte[] data) // CTOR for accepting the quasi-fake resources of the header section
        {
            Id = id;
            Data = data;
        }


    }

    /// <summary>
    /// Manages a collection of ResourceInstance objects, via the dictionaries
    /// </summary>
    internal class ResourceStore : IDisposable
    {
        #region Members

        /// <summary>
        /// This is created on the first read of Types. TryToGetInstance and LoadAllInstancesOfType
        /// use the field directly, so it must already exist when they run.
        /// </summary>
        Dictionary<ResourceTypeFourLetterId, ResourceType> _resources;

        /// <summary>
        /// This is null before Load, after a failed Load and after Dispose. On-demand parsing in
        /// TryToGetInstance needs it.
        /// </summary>
        ResourceStoreParser _parser;
        #endregion
        #region Public properties

        public ResourceFileCreator FileCreator { get; set; }

        public ResourceFileType FileType { get; set; }
        public bool LoadSuccess { get; set; }

        public Dictionary<ResourceTypeFourLetterId, ResourceType> Types
        {
            get
            {
                if (_resources == null)
                {
                    _resources = new Dictionary<ResourceTypeFourLetterId, ResourceType>();
                }

                return _resources;
            }
        }


        #endregion
        #region constructors

        private readonly ICompositionHost _host;
    
        /// <summary>
        /// CTOR - should be called by whatever factory is going to use this store object 
        /// </summary>
        internal ResourceStore(ICompositionHost host)
        {

            // Both converters use the shared FromBigEndian endianizer, so resource data is always
            // read as big-endian regardless of machine order.
            _host = host;
            UncompressedBitConverter =
                _host.GetSharedExportedValue<UncompressedBitConverterFactory>().
                CreateInstance(
                _host.GetSharedExportedValue<FromBigEndian>());
            CompressedBitConverter =
                _host.GetSharedExportedValue<CompressedBitConverterFactory>().
                CreateInstance(
                _host.GetSharedExportedValue<FromBigEndian>());
        }
        #endregion


        #region Methods

        // just proxying for the caller
        /// <summary>
        /// TryToGetInstance - looks in the resource to get stuff. on demand parsing of resources.
        /// <remarks>
        /// This is a read only method. If the store was in some mode where it was creating new resources,
        /// then it would want its own TryToGet method.
        /// </remarks>
        /// </summary>
        public bool TryToGetInstance(ResourceTypeFourLetterId typeId, Int32 instanceId, out ResourceInstance instance)
        {
            // On every false return, the out value stays null.
            instance = null;

            ResourceType type;
            if (!_resources.TryGetValue(typeId, out type))
            {
                return false;
            }

            // so, do we have this instance?
            if (!type.Instances.TryGetValue(instanceId, out instance))
            {
                // A cache miss falls back to the parser. A null result means the instance does not
                // exist.
                if ((instance = _parser.ParseResourceInstance(type, instanceId)) == null)
                {
                    return false;
                }
            }

            return true;

        }


        /// <summary>
        /// Loads all instances of the given type.
        /// </summary>
        public void LoadAllInstancesOfType(ResourceTypeFourLetterId typeID)
        {
            ResourceType type;
            if (_resources.TryGetValue(typeID, out type))
            {
                _parser.ParseAllInstancesOfType(type);
            }
        }

        /// <summary>
        /// Loads the store from the given stream.
        /// </summary>
        public void Load(Stream stream, System.Text.Encoding stringEncoding)
        {
            // Exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts are logged and not
            // rethrown. The store is then left with FileType Invalid and no parser.
            try
            {
                if (_parser != null)
                    _parser.Dispose();
                _parser = null;
                _parser = new ResourceStoreParser(stream, stringEncoding, this);
                _parser.Initialize();
                // FileType is copied only after Initialize completes.
                FileType = _parser.FileType;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                if (_parser != null)
                    _parser.Dispose();
                _parser = null;
                FileType = ResourceFileType.Invalid;
                // This logs with an empty path.
                ConversionEventSource.Log.ExceptionLoadingFile(LVPathHelper.CreateLVPath(string.Empty), e);
            }
        }

        public UncompressedBitConverter UncompressedBitConverter
        {
            get;
            private set;
        }

        public CompressedBitConverter CompressedBitConverter
        {
            get;
            private set;
        }

        /// <summary>
        /// The reader shares the store's uncompressed converter.
        /// </summary>
        public EndianBinaryReader MakeUncompressedBinaryReader(Stream stream, System.Text.Encoding stringEncoding)
        {
            return _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, UncompressedBitConverter, stringEncoding);
        }

        /// <summary>
        /// The reader shares the store's compressed converter, so short integer arrays are widened.
        /// </summary>
        public EndianBinaryReader MakeCompressedBinaryReader(Stream stream, System.Text.Encoding stringEncoding)
        {
            return _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, CompressedBitConverter, stringEncoding);
        }

        #endregion
 
        #region IDisposable Members

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Call to allow subclasses to implement dispose properly.
            Dispose(true);

            // Because IDisposable is publicly defined to be a non-virtual method
            // we need to not let the virtual "Dispose(bool)" method to be considered for running
            // the finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// calls through dispose
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the parser is released. There is no finalizer in this class.
            if (disposing)
            {
                // dispose this
                if (_parser != null)
                    _parser.Dispose();
                _parser = null;
            }
        }
        #endregion

    }

    /// <summary>
    /// Models a 4-character resource type id, i.e. CONP or LIBN or CPRH
    /// </summary>
    internal class ResourceType
    {
        /// <summary>
        /// This caches the parsed instances by id, and TryToGetInstance checks it before parsing.
        /// </summary>
        readonly Dictionary<int, ResourceInstance> _instances = new Dictionary<int, ResourceInstance>();
        /// <summary>
        /// CTOR
        /// </summary>
        public ResourceType(ResourceTypeFourLetterId id, ResourceStore store)
        {
            Store = store;
            Id = id;
        }

        public ResourceStore Store { get; private set; }
        public ResourceTypeFourLetterId Id { get; private set; }
        internal Dictionary<int, ResourceInstance> Instances
        {
            get { return _instances; }
        }
    }
}
