using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Sized Block
    /// </summary>
    public class SizedBlockType : BaseType
    {
        private int size;

        /// <summary>
        /// initialize a new instance of class SizedBlockType.
        /// </summary>
        public SizedBlockType()
        {
        }

        /// <summary>
        /// The number of bytes in this block type.
        /// </summary>
        public int Size
        {
            // Size is a signed int, so a negative value can be stored; nothing here checks the
            // range.
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Sized blocks dispatch to their own callback.
            visitor.VisitSizedBlockType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's sized-block result.
            return visitor.VisitSizedBlockType(this);
        }
    }
}
