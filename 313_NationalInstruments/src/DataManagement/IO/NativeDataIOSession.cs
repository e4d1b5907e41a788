using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// Uses native data io session to represent an instance of the native dll
    /// </summary>
    internal class NativeDataIOSession : IDataIOSession, IDisposable
    {
        /// <summary>
        /// All native calls go through the provider that opened the file, because the refnum is
        /// only meaningful to that interop instance.
        /// </summary>
        private readonly NativeDataIOProvider _provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeDataIOSession"/> class.
        /// </summary>
        public NativeDataIOSession(
            uint refnum, NativeDataIOProvider provider, string filePath)
        {
            Refnum = refnum;
            _provider = provider;
            FilePath = filePath;
        }

        /// <summary>
        /// Refnum of NI-File
        /// </summary>
        public uint Refnum { get; private set; }

        /// <summary>
        /// Dispose of the session.  This will close the data IO session if it is still valid
        /// </summary>
        public void Dispose()
        {
            // Zero marks a session that is already closed. Resetting Refnum after closing means a
            // second Dispose does nothing, so the refnum is never closed twice.
            if (Refnum != 0)
            {
                _provider.CloseData(Refnum);
                Refnum = 0;
            }
        }

        /// <summary>
        /// Gets the provider of the session
        /// </summary>
        public IDataIOProvider IOProvider => _provider;

        /// <summary>
        /// Gets the path to the file being exposed via this session
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Specifies whether data names should be interpreted strictly as Channel names. If so, name
        /// comparisons are made in the same manner that a matching call to Read Data or Write Data would
        /// do (exact match to group/channel name).  If false, it will fall back to case-insensitive
        /// comparison if no exact match is found.
        /// </summary>
        /// <value><c>true</c> if [only channel names]; otherwise, <c>false</c>.</value>
        public bool TreatDataNamesAsChannelNames { get; set; }
    }
}
