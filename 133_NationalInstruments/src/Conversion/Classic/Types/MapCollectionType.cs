using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{

    /// <summary>
    /// Represents map collection types in the new source code model
    /// </summary>
    public class MapCollectionType : MultiContainerType
    {
        /// <summary>
        /// Gets the <see cref="BaseType"/> of the key on the map 
        /// </summary>
        /// <returns>The type of the map's key</returns>
        public BaseType KeyType => Elements[0];

        /// <summary>
        /// Gets the <see cref="BaseType"/> of the value on the map 
        /// </summary>
        /// <returns>The type of the map's value</returns>
        public BaseType ValueType => Elements[1];

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Double dispatch: each visitor gets a map-specific callback rather than the generic
            // container one.
            visitor.VisitMapCollectionType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // Returns the visitor's result unchanged; the generic form lets visitors compute
            // values without casting.
            return visitor.VisitMapCollectionType(this);
        }
    }
}
