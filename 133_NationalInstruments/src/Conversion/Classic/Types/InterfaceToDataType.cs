using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Interface-to-data type, which may be resizable or fixed.
    /// </summary>
    public class InterfaceToDataType : BaseType
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InterfaceToDataType(bool resizable)
        {
            // Resizable is set only here; the setter is private, so the flag is fixed for the life
            // of the instance.
            Resizable = resizable;
        }

        /// <summary>
        /// Gets a value indicating whether the data is resizable (as opposed to fixed).
        /// </summary>
        public bool Resizable { get; private set; }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Dispatches to the interface-to-data visit method rather than any array or cluster
            // method, since this type derives straight from BaseType.
            visitor.VisitInterfaceToDataType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitInterfaceToDataType(this);
        }
    }
}
#pragma warning restore 618
