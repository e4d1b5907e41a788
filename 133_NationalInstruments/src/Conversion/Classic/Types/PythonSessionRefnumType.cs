using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents Python Session Refnum types in the new source code model
    /// </summary>
    public sealed class PythonSessionRefnumType : SimpleRefnumType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Dispatches to the Python-session-specific callback, so visitors can treat it apart
            // from other simple refnums.
            visitor.VisitPythonSessionRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // Typed variant of the same dispatch, returning the visitor's result.
            return visitor.VisitPythonSessionRefnumType(this);
        }
    }
}
