using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a reference to a FIFO class.
    /// </summary>
    public class FIFORefnumType : ContainerRefnumType, IQualifiedNameType
    {
        /// <inheritdoc/>
        public string ClassName => string.Empty;

        /// <inheritdoc/>
        public string TypeNamespace => string.Empty;

        /// <inheritdoc/>
        public QualifiedName TypeQualifiedName => new QualifiedName(nameof(FIFORefnumType));

        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see the FIFO refnum class. Its qualified name is
            // the fixed class name, and both name parts are empty strings.
            visitor.VisitFIFORefnumType(this);
        }

        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor"></param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitFIFORefnumType(this);
        }
    }
}
