using System.ComponentModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides an API for locking a <see cref="VIDocument"/> element and all of its references so that keyboard, mouse and other
    /// interactions are not possible on the specified document.
    /// </summary>
    public interface ILockVIDocument : ILockDocument, INotifyPropertyChanged
    {
        /// <summary>
        /// Property indicating if the document should be forced to show a docked unplaced item palette regardless of
        /// the corresponding document supported tool bar settting.
        /// </summary>
        bool ForceShowDockedUnplacedItemPalette { get; }
    }
}
