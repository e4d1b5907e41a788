using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>Represents a RemoteUpdate data for a particular DCO.</summary>
    internal class RemoteUpdateRawData
    {
        private readonly byte[] _dataBuffer;
        private readonly DcoIndex _dcoIndex;
        private readonly int _chartInfoTableEntryCount;
        private readonly int _dataSize;
        // Describes whether the remote update created a new dataspace or is just updating an existing one.
        private readonly bool _update;

        /// <summary> Initializes a new RemoteUpdateForDco for a particular dco index.
        /// </summary>
        /// <param name="index">The dco index for which the remote update was received.</param>
        /// <param name="chartInfoCount">The number of entries in the chart info table</param>
        /// <param name="dataSize">The size of the data</param>
        /// <param name="update">Indicates whether the remote update is creating a new dataspace or updating the data of an existing dataspace</param>
        /// <param name="rawBuffer">The RAW flattened data for that DCO.</param>
        public RemoteUpdateRawData(DcoIndex index, int chartInfoCount, int dataSize, bool update, byte[] rawBuffer)
        {
            // DataSize is stored as given and is not checked against the buffer length, so the two
            // can differ.
            _dcoIndex = index;
            _chartInfoTableEntryCount = chartInfoCount;
            _dataSize = dataSize;
            _update = update;
            _dataBuffer = rawBuffer;
        }

        /// <summary>The dco index for which the remote update was received. </summary>
        public DcoIndex DcoIndex
        {
            get { return _dcoIndex; }
        }

        /// <summary>The ChartInfoTable count</summary>
        public int ChartInfoTableEntryCount
        {
            get { return _chartInfoTableEntryCount; }
        }

        /// <summary>The size of the raw data.</summary>
        public int DataSize
        {
            get { return _dataSize; }
        }

        /// <summary>Indicates whether the remote update is creating a new dataspace or updating an existing dataspace</summary>
        public bool Update
        {
            get { return _update; }
        }

        /// <summary>The size of the raw data.</summary>
        public int RawDataSize
        {
            get
            {
                // A null buffer reports zero here, separately from the DataSize passed in.
                if (_dataBuffer != null)
                {
                    return _dataBuffer.Length;
                }
                return 0;
            }
        }

        /// <summary>Gets the raw data.</summary>
        public byte[] RawData
        {
            get { return _dataBuffer; }
        }
    }
}
