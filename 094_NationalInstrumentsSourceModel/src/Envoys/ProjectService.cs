using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a project service that attaches itself to a <see cref="NationalInstruments.SourceModel.Envoys.DefinitionReferenceHandle"/>
    /// </summary>
    public abstract class ProjectService : IProjectService
    {
        /// <summary>
        /// Null until Attach and again after Detach; members that read AssociatedItem assume it is
        /// attached.
        /// </summary>
        private Envoy _associatedItem = null;

        /// <summary>
        /// Represents a project service
        /// </summary>
        protected ProjectService()
        {
        }

        /// <summary>
        /// Gets the item that this service is attached to
        /// </summary>
        public Envoy AssociatedItem { get { return _associatedItem; } }


        /// <summary>
        /// Attaches itself to an item
        /// </summary>
        /// <param name="associatedItem">item to attach to</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public virtual void Attach(Envoy associatedItem)
        {
            _associatedItem = associatedItem;
        }

        /// <summary>
        /// Detaches from an item
        /// </summary>
        public virtual void Detach()
        {
            // Only clears the reference; subclasses that hold more state on the item should
            // override and call the base.
            _associatedItem = null;
        }

        /// <summary>
        /// Called when the project is saved
        /// </summary>
        public virtual void OnProjectSave()
        {
        }
    }
}
