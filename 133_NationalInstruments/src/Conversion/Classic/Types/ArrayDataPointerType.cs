using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Unmanaged data pointer type. Arrays can be passed to external code in this format. The
    /// array object follows the pointer in memory (U32/U64 pointer + dim-size(s) + element
    /// data). Primarily used in extcode targets. IBaseCodeGenerator implementations will
    /// need special handling for these.
    /// </summary>
    public class ArrayDataPointerType : ArrayType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Double dispatch: the visitor receives this concrete type, so code generators can
            // treat data-pointer arrays apart from ordinary arrays even though this class derives
            // from ArrayType.
            visitor.VisitArrayDataPointerType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The typed overload must route to the same visit method as the void one so both
            // traversal styles agree.
            return visitor.VisitArrayDataPointerType(this);
        }
    }
}
#pragma warning restore 618
