using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new: the host a schema's mutations find the model types of the XML names in (318's and 362's schemas pass
    // it on to their mutations once their imports are satisfied).
    public abstract partial class NamespaceSchema : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Called once the schema's imports are satisfied; a schema that builds its mutations from the host builds them here.
        /// </summary>
        public virtual void OnImportsSatisfied()
        {
        }
    }
}
