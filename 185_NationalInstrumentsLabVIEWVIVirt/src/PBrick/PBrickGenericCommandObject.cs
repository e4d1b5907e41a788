using System.IO;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Typed wrapper for an PBrick generic command object which has inline data values of varying types.
    /// Instances of this class are mutable and not thread-safe.
    /// </summary>
    public class PBrickGenericCommandObject : BinaryWriter
    {
        internal MemoryStream _Stream;

        /// <summary>
        /// PBrickCommandObject constructor
        /// </summary>
        public PBrickGenericCommandObject()
        {
            // The writer base is given its own memory stream so ToArray can return everything
            // written so far, including the header bytes written by derived constructors.
            _Stream = new MemoryStream();
            OutStream = _Stream;
        }

        /// <summary>
        /// Converts the command object to a byte array.
        /// </summary>
        /// <returns>The serialized command object.</returns>
        public byte[] ToArray()
        {
            // Returns a copy of the whole buffer regardless of the current position, so it can be
            // called repeatedly while writing continues.
            var array = _Stream.ToArray();
            return array;
        }
    }
}
