using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents set collection types in the new source code model
    /// </summary>
    public class SetCollectionType : SingleContainerType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Sets share the single-container base, but visitors receive the set-specific
            // callback.
            visitor.VisitSetCollectionType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // Typed variant that returns the visitor's result for the set.
            return visitor.VisitSetCollectionType(this);
        }
    }
}
