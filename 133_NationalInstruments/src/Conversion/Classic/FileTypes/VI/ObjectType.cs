using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Represents the type of a dataspace node's tag in the VI file.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// The data node is a "tag" refnum.
        /// </summary>
        Tag,
        /// <summary>
        /// The data node is a "refnum" refnum.
        /// </summary>
        Refnum,
        /// <summary>
        /// The data node is a tag refnum.
        /// </summary>
        TagRefnum,
        /// <summary>
        /// The data node is a "tag-flatten" refnum.
        /// </summary>
        TagFlattenRefnum,
        /// <summary>
        /// The data node is an "IVI" refnum.
        /// </summary>
        IVIRefnum,
        /// <summary>
        /// The data node is a "IMAQ" refnum.
        /// </summary>
        IMAQRefnum,
        /// <summary>
        /// The data node is a "VISA" refnum.
        /// </summary>
        VISARefnum
    }
}
