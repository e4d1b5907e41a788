using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Single Container
    /// </summary>
    public class SingleContainerType : ContainerType
    {
        /// <summary>
        /// Private field corresponding to the ElementType property.
        /// </summary>
        private BaseType elementType;

        /// <summary>
        /// Instantiates a new instance of the SingleContainerType class.
        /// </summary>
        public SingleContainerType()
        {
        }

        /// <summary>
        /// The type contained in this container.
        /// </summary>
        public BaseType ElementType
        {
            get
            {
                // This may be null until a reader or a subclass constructor assigns it, as
                // WaveformType does.
                return this.elementType;
            }

            set
            {
                // No validation is done, so null or a cyclic reference back to this container is
                // accepted.
                this.elementType = value;
            }
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Subclasses such as PointerToType and VoidBlockType override this, so only the base
            // container reaches this callback.
            visitor.VisitSingleContainerType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's single-container result.
            return visitor.VisitSingleContainerType(this);
        }
    }
}
