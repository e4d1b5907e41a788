using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// All the possible scope types of a tag.
    /// ttBegin tags correspond to -3 SIntX tags.
    /// ttSelfContained tags correspond to any positive tag ID that is not an attribute tag ID.
    /// ttEnd tags correspond to the -1 SIntX tag.
    /// Note: Because of the way we're converting, ttBegin tags should have sub tags in the IValidTags
    /// collection used for parsing, but most self contained tags will not.
    /// </summary>
    public enum TagScope
    {
        /// <summary>
        /// The beginning of a tag 'scope'.
        /// </summary>
        Begin,

        /// <summary>
        /// A self contained tag.
        /// </summary>
        SelfContained,

        /// <summary>
        /// The end of a tag 'scope'.
        /// </summary>
        End
    }
}
