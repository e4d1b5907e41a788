using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// This is the interface that maps a list of valid tags including their type information.  It will be used by the TagParser to determine
    /// what tags are valid and also if the tag is a subtag it should no longer print the tag numeric value since it's already in context.
    /// </summary>
    public interface IValidTags
    { 
        /// <summary>
        /// Returns true if the tagID is valid in this collection.
        /// </summary>
        bool HasTag(int tagID);
    }
}
