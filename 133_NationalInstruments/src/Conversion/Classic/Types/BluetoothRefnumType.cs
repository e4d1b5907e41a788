using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a bluetooth refnum type.
    /// </summary>
    public class BluetoothRefnumType : SimpleRefnumType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Each simple refnum kind has its own visit method, so visitors can tell Bluetooth
            // refnums apart.
            visitor.VisitBluetoothRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitBluetoothRefnumType(this);
        }
    }
}
#pragma warning restore 618
