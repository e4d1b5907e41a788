using System.IO.IsolatedStorage;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Provides a persisted object that will be accessible after an application session ends. 
    /// Unlike standard Silverlight profiles, a reference to the IsolatedStorageDictionary can be
    /// held after loading a previous persisted instance.  In addition, the IsolatedStorageDictionary
    /// is backed by an actual dictionary.
    /// </summary>
    public class IsolatedStorageDictionary : IsolatedStorageDictionary<object, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsolatedStorageDictionary"/> class.
        /// </summary>
        public IsolatedStorageDictionary()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolatedStorageDictionary"/> class.
        /// </summary>
        /// <param name="fileName">Filename to use to persist the file.</param>
        public IsolatedStorageDictionary(string fileName)
            : this(fileName, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolatedStorageDictionary"/> class.
        /// </summary>
        /// <param name="fileName">Filename to use to persist the file.</param>
        /// <param name="saveOnExit">True to defer save until closing, false to save immediately on modification.</param>
        public IsolatedStorageDictionary(string fileName, bool saveOnExit)
            : this(fileName, saveOnExit, IsolatedStorageScope.User | IsolatedStorageScope.Assembly)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolatedStorageDictionary"/> class.
        /// </summary>
        /// <param name="fileName">Filename to use to persist the file.</param>
        /// <param name="saveOnExit">True to defer save until closing, false to save immediately on modification.</param>
        /// <param name="scope">The scope of storage.</param>
        public IsolatedStorageDictionary(string fileName, bool saveOnExit, IsolatedStorageScope scope)
            : base(fileName, saveOnExit, scope)
        {
        }
    }
}
