using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Document lock that adds a design specific property.
    /// </summary>
    public interface ILockVIDocument :ILockDocument, INotifyPropertyChanged
    {
        /// <summary>
        /// Whether the docked unplaced item palette is forced to show
        /// </summary>
        bool ForceShowDockedUnplacedItemPalette { get; }
    }
}
