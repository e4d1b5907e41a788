using System;
using System.Windows.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Common;
namespace NationalInstruments.SourceModel.Storage
{
    ///<summary>
    /// Storage manager that allows streams to be opened for read/write access to ZIP files
    ///</summary>
    public partial class ZipStorageManager : StorageManager, IDisposable
    {
        private const CompressionMethod ZipCompressionMethod = CompressionMethod.Deflated;
        /// <summary>
        /// The name of the BackingStorageFilename property
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public const string BackingStorageFilenamePropertyName = "BackingStorageFilename";
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        private string _backingStorageFilename;
        private ZipFile _zipFile;
        private MemoryStream _zipStream;
        /// <summary>
        /// This storage manager’s backing manager
        /// </summary>
        public IStorageManager BackingStorageManager { get; set; }
        
        /// <summary>
        /// Feature set for the current application, useful to key off of.
        /// </summary>
        [Import]
        public IApplicationFeatureSet FeatureSet { get; set; }

        /// <summary>
        /// Backing storage filename when saving to a backing storage
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public string BackingStorageFilename
        {
            get
            {
                return _backingStorageFilename;
            }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (value != _backingStorageFilename)
                {
                    _backingStorageFilename = value;
                    OnPropertyChanged(BackingStorageFilenamePropertyName);
                }
            }
        }
        
        /// <summary>
        /// Copies the stream from zip.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>
        public bool CopyZipToStream(Stream stream)
        {
            if (_zipStream != null)
            {
                // CopyZipToStream starts from position 0 and copies the whole archive; it returns
                // false if nothing is loaded.
                _zipStream.Position = 0;
                _zipStream.CopyTo(stream);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handles the error by passing off the reporting to the backing storage manager, if available
        /// </summary>
        /// <param name="caption">Caption of error message</param>
        /// <param name="error">Error to handle</param>
        public override void HandleError(string caption, Exception error)
        {
            if (BackingStorageManager != null)
            {
                // Errors go to the backing manager when there is one, so its user interface
                // reports them.
                BackingStorageManager.HandleError(caption, error);
            }
            else
            {
                base.HandleError(caption, error);
            }
        }
        /// <summary>
        /// Creates a zip storage over the given stream
        /// </summary>
        /// <param name="zipStream">Stream containing zip data. To create a new one, simply pass an empty stream</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        public void SetZipStorage(Stream zipStream)
        {
            try
            {
                try
                {
                    Close();
                    if (zipStream != null)
                    {
                        // The caller's stream is copied into memory so that the archive does not
                        // depend on the caller's stream.
                        _zipStream = GetMemoryStream(zipStream);
                    }
                    else
                    {
                        // A null stream starts an empty archive.
                        _zipStream = new MemoryStream();
                    }
                    _zipFile = new ZipFile(_zipStream);
                    // This entry factory is set only after the archive is opened.
                    _zipFile.EntryFactory = new InMemoryEntryFactory();
                }
                catch (ZipException)
                {
                    // After a failed open both fields are cleared, so later calls throw "not
                    // initialized" and do not use a half-open archive.
                    if (_zipFile != null)
                    {
                        _zipFile.Close();
                        _zipFile = null;
                    }
                    if (_zipStream != null)
                    {
                        _zipStream.Dispose();
                        _zipStream = null;
                    }

                    throw new ArgumentException("Error reading the given stream as a ZIP", "zipStream");
                }
            }
            finally
            {
                // The caller's stream is always closed, even on success and even when opening
                // fails.
                if (zipStream != null)
                {
                    // Any archive loaded earlier has already been closed before this one is opened.
                    zipStream.Close();
                }
            }
        }
        #region IDisposable Members
        bool _disposed = false;
        /// <summary>
        /// Disposes this zip's resources (as well as any backing storage manager)
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                // The flag makes a second Dispose do nothing. Close can still be called directly
                // and does nothing when the fields are null.
                _disposed = true;
                Dispose(true);
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs closing operations
        /// </summary>
        /// <param name="disposing">True to indicate we're disposing and freeing resources</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing", Justification = "TODO")]
        private void Dispose(bool disposing)
        {
            Close();
        }

        /// <summary>
        /// Closes this ZIP (performs same function as Dispose)
        /// </summary>
        public void Close()
        {
            if (_zipFile != null)
            {
                _zipFile.Close();
                _zipFile = null;
            }
            if (_zipStream != null)
            {
                // Both fields are set to null, so this archive must be loaded again with
                // SetZipStorage before it can be used.
                _zipStream.Flush();
                _zipStream.Close();
                _zipStream = null;
            }
        }
        #endregion
    }
}
