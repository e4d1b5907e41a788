using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Storage;
using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;

namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    /// Storage type that creates zip storage managers
    /// </summary>
    [Export(typeof(IStorageType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Name(typeof(ZipStorageType))]
    [ExportMetadata("UniqueID", UniqueID)]
    [Weight(1.0)]
    public class ZipStorageType : IStorageType
    {
        /// <summary>
        /// Unique identifier of this storage type
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string UniqueID = "{E5888B3E-341F-48F5-B979-051ABE86182D}";

        #region IStorageType Members

        /// <summary>
        /// Creates a storage manager object
        /// </summary>
        /// <returns></returns>
        public IStorageManager CreateStorageManager()
        {
            // Host comes from the [Import], so this works only on an instance created through
            // composition. On an instance built with new, Host is unset.
            ZipStorageManager manager = Host.CreateInstance<ZipStorageManager>();
            // The manager keeps a reference back to the storage type that created it.
            manager.StorageType = this;
            return manager;
        }

        /// <summary>
        /// Composition host provided by import
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #endregion
    }

    /// <summary>
    /// DataSource held in memory
    /// </summary>
    public class InMemoryStaticDataSource : IStaticDataSource
    {
        /// <summary>
        /// .Zip archive data held in memory
        /// </summary>
        private byte[] _source;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source"></param>
        public InMemoryStaticDataSource(byte[] source)
        {
            // The array is kept by reference. Later changes to it are seen by every stream created
            // afterwards.
            _source = source;
        }

        #region IStaticDataSource Members

        /// <summary>
        /// Gets a stream open to read the data from
        /// </summary>
        /// <returns></returns>
        public System.IO.Stream GetSource()
        {
            // Each call returns a new read-only stream positioned at zero over the same bytes.
            // Several readers can therefore exist at once, and none of them can modify the archive
            // data.
            System.IO.MemoryStream retStream = new System.IO.MemoryStream(_source, false);
            return retStream;
        }
        #endregion
    }

    /// <summary>
    /// Entry factory for input streams
    /// </summary>
    public class InMemoryEntryFactory : IEntryFactory
    {
        #region Instance data
        /// <summary>
        /// Backing instance to factory
        /// </summary>
        private ZipEntryFactory _zipEntryFactory;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public InMemoryEntryFactory()
        {
            // Every call is delegated to this single SharpZipLib factory, so its settings apply to
            // all entries made here.
            _zipEntryFactory = new ZipEntryFactory();
        }
        #endregion

        #region IEntryFactory Members

        /// <summary>
        /// Create a directory entry with default attributes
        /// </summary>
        /// <param name="directoryName">The name to use for the entry</param>
        /// <param name="useFileSystem">If true use the file system to determine file size/date attributes</param>
        /// <returns>Returns the newly created entry</returns>
        public ZipEntry MakeDirectoryEntry(string directoryName, bool useFileSystem)
        {
            return _zipEntryFactory.MakeDirectoryEntry(directoryName, useFileSystem);
        }

        /// <summary>
        /// Create a directory entry with default attributes
        /// </summary>
        /// <param name="directoryName">The name to use for the entry</param>
        /// <returns>Returns the newly created entry</returns>
        public ZipEntry MakeDirectoryEntry(string directoryName)
        {
            // The one-argument overloads pass false, so entry attributes never come from the file
            // system. This suits names that do not refer to files on disk.
            return _zipEntryFactory.MakeDirectoryEntry(directoryName, false);
        }

        /// <summary>
        /// Create a file entry with default attributes
        /// </summary>
        /// <param name="fileName">The name to use for the entry ending with a '/' if the entry is a directory</param>
        /// <param name="useFileSystem">If true use the file system to determine file size/date attributes</param>
        /// <returns>Returns the newly created entry</returns>
        public ZipEntry MakeFileEntry(string fileName, bool useFileSystem)
        {
            return _zipEntryFactory.MakeFileEntry(fileName, useFileSystem);
        }

        /// <summary>
        /// Create a file entry with default attributes
        /// </summary>
        /// <param name="fileName">The name to use for the entry ending with a '/' if the entry is a directory</param>
        /// <returns>Returns the newly created entry</returns>
        public ZipEntry MakeFileEntry(string fileName)
        {
            return _zipEntryFactory.MakeFileEntry(fileName, false);
        }

        /// <summary>
        /// Get the NameTransform for this factory.
        /// The value can be read and modified.
        /// </summary>
        public INameTransform NameTransform
        {
            get
            {
                // The NameTransform is read from and written to the wrapped factory. A change here
                // affects every entry created afterwards.
                return _zipEntryFactory.NameTransform;
            }
            set
            {
                _zipEntryFactory.NameTransform = value;
            }
        }

        public ZipEntry MakeFileEntry(string fileName, string entryName, bool useFileSystem)
        {
            return _zipEntryFactory.MakeFileEntry(fileName, entryName, useFileSystem);
        }

        public ZipEntryFactory.TimeSetting Setting
        {
            get { return _zipEntryFactory.Setting; }
        }

        public System.DateTime FixedDateTime
        {
            get { return _zipEntryFactory.FixedDateTime; }
        }
        #endregion

    }
}
