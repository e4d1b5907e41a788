/*
 * Opens an existing isolated-storage file for reading. InputStream stays null when the name is
 * empty or the file is absent. The store comes from DefaultStorage for the scope, is owned here,
 * and Dispose releases it after the stream.
 */
using System;
using System.IO;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Class for obtaining an input stream from isolated storage.
    /// </summary>
    internal class IsolatedStorageInput : IsolatedStorageUser, IIsolatedStorageInput
    {
        private IsolatedStorageFile _file;
        private Stream _stream;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IsolatedStorageInput(string filename, IsolatedStorageScope scope)
        {
            _file = DefaultStorage(scope);
            if (!string.IsNullOrEmpty(filename) && _file.FileExists(filename))
            {
                try
                {
                    _stream = new IsolatedStorageFileStream(filename, FileMode.Open, _file);
                }
                catch
                {
                    // The caller never receives this object when opening fails, so the store is
                    // released here before rethrowing.
                    _file.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Input stream.
        /// </summary>
        public Stream InputStream
        {
            get { return _stream; }
        }

        /// <summary>
        /// IDisposable.
        /// </summary>
        public void Dispose() 
        {
            // A missing or unnamed file leaves _stream null.
            if (_stream != null)
            {
                _stream.Dispose();
            }

            _file.Dispose();
        }
    }
}
