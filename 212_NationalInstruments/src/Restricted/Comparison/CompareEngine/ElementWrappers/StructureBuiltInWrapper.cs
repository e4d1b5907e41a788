using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// StructureBuiltInWrapper
    /// </summary>
    public class StructureBuiltInWrapper : NodeWrapper
    {
        /// <summary>
        /// Get the structure built in
        /// </summary>
        public StructureBuiltIn SpecificStructureBuiltIn
        {
            get
            {
                // This is a direct cast, so it throws InvalidCastException when Content is not a
                // StructureBuiltIn.
                return (StructureBuiltIn)Content;
            }
        }

        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="structureBuiltIn"></param>
        /// <param name="owner"></param>
        public StructureBuiltInWrapper(StructureBuiltIn structureBuiltIn, ContentWrapper owner)
            : base(structureBuiltIn, owner)
        {
            // Set in the constructor so the flag is in place before this wrapper takes part in any
            // match.
            FollowerMatchAsStandalone = true;
        }
    }
}
