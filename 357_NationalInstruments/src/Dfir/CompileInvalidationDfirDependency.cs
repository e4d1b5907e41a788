using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Dfir
{
    /// <summary> Base DFIR dependency type for dependencies that track compiled information from the refee.
    /// These types of dependencies have types that have different 'refee should be recompiled' and
    /// 'refee should be re-analyzed' semantics. </summary>
    public abstract class CompileInvalidationDfirDependency : DfirDependency
    {
        #region Constructors
        /// <inheritdoc/>
        protected CompileInvalidationDfirDependency(DfirDependencyName dependeeName, bool mustBeDeployed, SemanticRevisionId revisionId) :
            base(dependeeName, mustBeDeployed, revisionId)
        {
        }

        /// <inheritdoc/>
        protected CompileInvalidationDfirDependency(DfirDependencyName name, ValriTor signature, bool mustBeDeployed) :
            base(name, signature, mustBeDeployed)
        {
        }
        #endregion

        /// <inheritdoc/>
        public abstract bool IsUpToDateWithRefee(SemanticCacheEntry entry);

        /// <inheritdoc/>
        public abstract bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry);

        /// <inheritdoc/>
        public virtual bool CanBePersisted(DfirDependencyCanBePersistedArguments canBePersistedArguments)
        {
            // By default every dependency may be persisted; subclasses override this to refuse
            // when the supplied revision or token getters say so.
            return true;
        }

        /// <inheritdoc/>
        public virtual InvalidationProperties InvalidationProperties => InvalidationProperties.Signature;
    }
}
