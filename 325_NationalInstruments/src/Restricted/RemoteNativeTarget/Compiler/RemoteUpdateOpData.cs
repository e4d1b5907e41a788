using System;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>Represents a RemoteUpdate data for a particular DCO.</summary>
    internal class RemoteUpdateOpData
    {
        private readonly byte[] _dataBuffer;

        /// <summary> Initializes a new RemoteUpdateForDco for a particular dco index.
        /// </summary>
        /// <param name="index">The dco index for which the remote update was received.</param>
        /// <param name="flatData">The Flat flattened data for that DCO.</param>
        public RemoteUpdateOpData(DcoIndex index, byte[] flatData)
        {
            // AllDcos is rejected because an update must name one specific DCO.
            Verifier.Verify(index, index != DcoIndex.AllDcos,
                            (message, valueName) => { throw new ArgumentException(message, valueName); },
                            "index", "The dco index cannot be AllDcos.");

            DCOIndex = index;
            // The buffer is kept as given, not copied, and may be null.
            _dataBuffer = flatData;
        }

        /// <summary>The dco index for which the remote update was received. </summary>
        public DcoIndex DCOIndex { get; private set; }

        /// <summary>Gets the size of the raw data.</summary>
        public int OpDataSize
        {
            get
            {
                // A null buffer reports a size of zero rather than throwing.
                if (_dataBuffer != null)
                {
                    return _dataBuffer.Length;
                }
                return 0;
            }
        }

        /// <summary>Gets the raw data.</summary>
        public byte[] OpData
        {
            get { return _dataBuffer; }
        }
    }
}
