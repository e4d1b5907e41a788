using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// StringType
    /// </summary>
    public class StringType : BaseType
    {
        /// <summary>
        /// initialize a new instance of class StringType.
        /// </summary>
        public StringType()
        {
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            // Length defaults to 0 and is not checked.
            get;
            // The setter accepts any int, including a negative one.
            set;
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Subclasses such as path, picture, substring and tag types override this, so only a
            // plain StringType reaches VisitStringType.
            visitor.VisitStringType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form applies the same rule as the void form above.
            return visitor.VisitStringType(this);
        }
    }
}
