using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Event arguments for System events
    /// </summary>
    public class SystemEventArgs : EventArgs
    {
        /// <summary>
        /// The array is kept by reference and exposed unchanged, so it may be null and changes by
        /// either side are visible to both.
        /// </summary>
        string[] _itemUris;

        /// <summary>
        /// Creates an instance of <see cref="SystemEventArgs"/>
        /// </summary>
        public SystemEventArgs(string[] itemUris)
        {
            _itemUris = itemUris;
        }

        /// <summary>
        /// Item URIs
        /// </summary>
        public string[] ItemUris
        {
            get { return _itemUris; }
        }
    }
}
