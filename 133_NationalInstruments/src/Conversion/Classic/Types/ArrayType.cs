using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Aggregate type containing one element type, but having multiple dimensions. Maps to
    /// value arrays.
    /// </summary>
    public class ArrayType : SingleContainerType
    {
        /// <summary>
        /// Starts empty; a list with no entries means rank 0, an array whose contents the caller
        /// supplies.
        /// </summary>
        private List<int> dimensions = new List<int>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArrayType()
        {
        }

        /// <summary>
        /// Length or declared subtype of each dimension in the array. Example, a 2D
        /// array with dimensions 5 and 8 will be N-dimensions=2 with dimensions (5,8)
        /// If this type is missing a type attribute, then it means it is an array of
        /// rank 0 where users can pass any contents. It is as if the array was declared
        /// to be declared with size(*). The generated code will produce an (int) that
        /// contains the rank of the actual array followed by an array of (size_t) that
        /// contain the dimension sizes.
        ///
        /// If it is a type attribute then it can be either VARIABLETYPE, INT or size_t
        /// the INT or size_t contain the number of elements in each dimension. A value
        /// of 0 is declared to the user as size(0) which means an empty dimension. A
        /// value of -1 is declared to the user as size(*) which is the way we pass
        /// change the type on a subVI call to be more specific. If the variant attribute
        /// has an 'S' then the element appears in a VIA.
        /// </summary>
        public List<int> Dimensions
        {
            get
            {
                return dimensions;
            }
            set
            {
                // The setter swaps in the caller's list by reference, so later changes to that
                // list show through here.
                this.dimensions = value;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitArrayType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitArrayType(this);
        }
    }
}
#pragma warning restore 618
