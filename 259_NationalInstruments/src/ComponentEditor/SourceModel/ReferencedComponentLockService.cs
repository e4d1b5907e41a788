using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Envoy service that must be included in any referenced component to disallow modifications and/or deletion of the
    /// referenced component.
    /// </summary>
    internal class ReferencedComponentLockService : EnvoyService, ILockDocument, INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Fires off a <see cref="PropertyChanged"/> event
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers PropertyChanged is null, and raising becomes a no-op. IsLocked
            // is constant true, so delete, rename and move are always refused.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc />
        public bool IsLocked => true;

        /// <inheritdoc />
        public bool CanDeleteLockedDocument => !IsLocked;

        /// <inheritdoc />
        public bool CanRenameLockedDocument => !IsLocked;

        /// <inheritdoc />
        public bool CanMoveLockedDocument => !IsLocked;
    }

}
