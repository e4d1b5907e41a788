using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a container refnum's type
    /// </summary>
    public class ContainerRefnumType : RefnumType
    {
        /// <summary>
        /// The datatype of the elements in the container. Element is not allowed to be an array
        /// </summary>
        public BaseType SubType
        {
            get
            {
                // Uses "as": an identifier that is not a ContainerRefnumID gives a
                // NullReferenceException.
                return (Identifier as ContainerRefnumID).SubType;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitContainerRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitContainerRefnumType(this);
        }
    }
}
#pragma warning restore 618
