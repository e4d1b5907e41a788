using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Pseudo type used internally. If it occurs on the diagram it will throw a compiler
    /// exception if it appears in a heap. It is only the parent type of elements which include
    /// blocks, alignment-markers, and general containers.
    /// </summary>
    public class ContainerType : BaseType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // The base container dispatches to its own visit method rather than failing here.
            visitor.VisitContainerType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitContainerType(this);
        }
    }
}
#pragma warning restore 618
