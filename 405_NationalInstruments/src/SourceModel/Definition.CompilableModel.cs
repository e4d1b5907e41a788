using System;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new: a definition is the model the compiler compiles and reflects onto. The first commit shows it so: the
    // compile's creation arguments hand the model as an ICompilableModel that the component compiler casts to its sealed
    // ComponentDefinition, reflectors cast their IReflectableModel to their definition (351's VirtualInstrument), and
    // 267's text code definition overrides NeedsLoading. And the content lookup by name that 341's definitions override.
    public abstract partial class Definition : IReflectableModel
    {
        /// <summary>
        /// Gets whether the definition must still be loaded before it can be compiled (a definition standing for a file
        /// whose content isn't loaded yet); a definition that holds its content doesn't.
        /// </summary>
        public virtual bool NeedsLoading => false;

        /// <inheritdoc />
        Envoy ICompilableModel.ModelReference => ReferencingEnvoy;

        /// <inheritdoc />
        IQualifiedScope ICompilableModel.Scope => ParentScope;

        /// <inheritdoc />
        Element ICompilableModel.TopLevelMessageTarget => this;

        /// <inheritdoc />
        IDisposable ICompilableModel.AcquireReadLock() => AcquireModelReadLock();

        /// <summary>
        /// Finds a content of the model by the name a definition of its kind gives its contents (a system diagram's
        /// content path, say); a definition that names none of its contents so finds none.
        /// </summary>
        /// <param name="contentName">The name.</param>
        /// <returns>The content, or null.</returns>
        public virtual Content FindContent(string contentName)
        {
            return null;
        }
    }
}
