using System.IO;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Class for obtaining an output stream from isolated storage.
    /// </summary>
    internal class IsolatedStorageOutput: IsolatedStorageUser, IIsolatedStorageOutput
    {
        private IsolatedStorageFile _file;
        private Stream _stream;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IsolatedStorageOutput(string filename, IsolatedStorageScope scope)
        {
            _file = DefaultStorage(scope);
            // Create truncates any existing file, so a failed save after this point leaves it
            // empty.
            try
            {
                _stream = new IsolatedStorageFileStream(filename, FileMode.Create, _file);
            }
            catch
            {
                _file.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Determine the amount of memory available for the write operation.
        /// </summary>
        public long Quota
        {
            get
            {
                // The store's whole quota, not the space left.
                return _file.Quota;
            }
        }

        /// <summary>
        /// Output Stream.
        /// </summary>
        public Stream OutputStream
        {
            get { return _stream; }
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
            _stream.Dispose();
            _file.Dispose();
        }
    }
}
