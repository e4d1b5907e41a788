using System.Linq;
using System.IO;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    ///	The contract for serializing objects.
    /// </summary>
    public interface ISerializable
    {
        /// <summary>
        /// The size of the serialized data.
        /// </summary>
        int SerializationSize { get; }

        /// <summary>
        /// Serialize the object into a flex data format.
        /// </summary>
        /// <param name="stream">The steam to write the data to.</param>
        void Serialize(BinaryWriter stream);

        /// <summary>
        /// Deserialize the object into a flex data format.
        /// </summary>
        /// <param name="stream">The steam to read the data from.</param>
        void Deserialize(BinaryReader stream);
    }
}
