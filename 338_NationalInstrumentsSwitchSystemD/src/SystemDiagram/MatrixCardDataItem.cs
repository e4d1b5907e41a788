using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Row item for the Matrix Cards in system definition
    /// </summary>
    internal class MatrixCardDataItem
    {
        public MatrixCardDataItem(ISystemModelContent matrixCard)
        {
            // Formatted with the invariant culture, so the slot text and the equality checks below
            // do not depend on the user's locale.
            this.SlotNumber = matrixCard.GetValue<int>(Symbols.SlotNumber).ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.ModelName = matrixCard.GetModelName();
            // GetValue is used here, unlike TryGetValue for the serial, so the card is expected to
            // have topology info.
            this.Topology = matrixCard.GetValue<MatrixTopologyInfo>(SwitchSymbols.MatrixTopologyInfo).ToString();
            matrixCard.TryGetValue(DiscoverySymbols.SerialNumber, out string serial);
            // A missing or empty serial is replaced by the shared "not available" text. Two such
            // cards then compare equal on this field.
            this.SerialNumber = string.IsNullOrEmpty(serial) ? IdentityCommands.ValueNotAvailable : serial;
        }
        /// <summary>
        /// Gets Slot Number of the matrix card
        /// </summary>
        public string SlotNumber { get; }
        /// <summary>
        /// Gets Model Name of the matrix card
        /// </summary>
        public string ModelName { get; }
        /// <summary>
        /// Gets the Topology of the Matrix Card
        /// </summary>
        public string Topology { get; }
        /// <summary>
        /// Gets the Serial Number of the Matrix Card
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Value equality over all four display strings. This lets rows built again from the same
        /// card compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is MatrixCardDataItem item)
            {
                return item.SlotNumber == this.SlotNumber && item.ModelName == this.ModelName && item.Topology == this.Topology && item.SerialNumber == this.SerialNumber;
            }
            return false;
        }
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(this.SlotNumber.GetHashCode(), this.ModelName.GetHashCode(), this.Topology.GetHashCode(), this.SerialNumber.GetHashCode());
    }
}
