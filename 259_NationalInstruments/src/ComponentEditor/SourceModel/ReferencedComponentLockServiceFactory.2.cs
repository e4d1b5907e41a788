using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A service factory for the lock service
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [BindsToModelDefinitionType("ReferencedComponentDefinition")]
    public class ReferencedComponentLockServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a return polymorphic service.
        /// </summary>
        /// <returns>The service to return</returns>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service. The binding attribute limits it to
            // "ReferencedComponentDefinition" models, so only referenced components are locked
            // this way.
            return new ReferencedComponentLockService();
        }
    }

    /// <summary>
    /// A lock document implementation for <see cref="ReferencedComponentDefinition" />
    /// Returns <see cref="IsLocked" /> true, which in turn means you cannot edit, rename or delete or move the
    /// referenced components
    /// </summary>
    internal class ReferencedComponentLockService : EnvoyService, ILockDocument, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property changes for this instance
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Raised only through this helper. The lock properties below are constants, so the
            // shown properties have no change of their own to report.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// When true, the DStar file is lockd (read-only).
        /// </summary>
        public bool IsLocked => true;

        /// <summary>
        /// Returns if the document can be deleted.
        /// </summary>
        public bool CanDeleteLockedDocument => !IsLocked;

        /// <summary>
        /// Returns if the document can be renamed.
        /// </summary>
        public bool CanRenameLockedDocument => !IsLocked;

        /// <summary>
        /// Returns if the document can be moved.
        /// </summary>
        public bool CanMoveLockedDocument => !IsLocked;
    }
}
