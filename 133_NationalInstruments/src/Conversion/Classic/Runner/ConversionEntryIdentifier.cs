using System;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.VI;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// This structure uniquely identifies (<seealso cref="ClassicFile"/>, behavior) combinations.  When converting a project, a single <seealso cref="ClassicFile"/> may be
    /// converted multiple times depending on the context in which it is used (e.g. if a single VI is used in two separate independent Multiple Internal Data Bank Windows,
    /// then two copies of the VI are created)
    /// 
    /// This structure is used to identify unique (<seealso cref="ClassicFile"/>, behavior) combinations especially for testing
    /// </summary>    
    public struct ConversionEntryIdentifier
    {
        /// <summary>
        /// The classic file being converted.  Will never be null.
        /// </summary>
        public ClassicFile File { get; }

        /// <summary>
        /// The conversion behavior that defines how the <see cref="File"/> will be converted
        /// </summary>
        public IVIConversionBehavior Behavior { get; }

        //You have to use a unique file as part of the identity of this object.
        //NOTE - we do not currently need this entry to be serializable
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="file">The unique classic file being converted</param>
        /// <param name="behavior">The conversion behavior that will be used for the conversion</param>
        public ConversionEntryIdentifier(ClassicFile file, IVIConversionBehavior behavior)
        {
            // Equality and hashing call File directly, so a null file would throw there; it is
            // rejected up front instead.
            Verifier.VerifyArgumentIsNotNull(file, nameof(file));
            File = file;
            Behavior = behavior;
        }

        //This server as the unique identitifer of this entry.
        //Here it is a unique combination of a ClassicFile and a IVIConversionBehavior
        public override bool Equals(object obj)
        {
            if (obj is ConversionEntryIdentifier)
            {
                ConversionEntryIdentifier entryObj = (ConversionEntryIdentifier)obj;
                return File.Equals(entryObj.File) && BehaviorEquals(entryObj);
            }
            return false;
        }

        /// <summary>
        /// Behaviors are compared by runtime type, not by instance, so two separately created
        /// behaviors of the same class identify the same entry. Two null behaviors are equal.
        /// </summary>
        private bool BehaviorEquals(ConversionEntryIdentifier identifier)
        {
            var otherBehavior = identifier.Behavior;
            return Behavior?.GetType() == otherBehavior?.GetType();
        }

        public override int GetHashCode()
        {
            // Hashes the behavior's type rather than the instance, to agree with BehaviorEquals; a
            // null behavior contributes 0.
            return File.GetHashCode() ^ (Behavior?.GetType().GetHashCode() ?? 0);
        }

        public static bool operator ==(ConversionEntryIdentifier left, ConversionEntryIdentifier right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ConversionEntryIdentifier left, ConversionEntryIdentifier right)
        {
            return !left.Equals(right);
        }
    }
}
