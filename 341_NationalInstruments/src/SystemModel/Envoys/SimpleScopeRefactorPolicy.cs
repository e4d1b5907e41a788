using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Provides a base implementation of <see cref="IScopeRefactorPolicy"/>
    /// that will trigger refactoring if any content of <typeparamref name="TKind"/>
    /// is in the scope, or if a descendant of <typeparamref name="TKind"/> is modified.
    /// </summary>
    /// <typeparam name="TKind">The type of kind to trigger refactoring</typeparam>
    public class SimpleScopeRefactorPolicy<TKind> : IScopeRefactorPolicy
        where TKind : Kind
    {
        /// <inheritdoc/>
        public virtual bool ShouldRefactorForScopeRename(ISystemModelContent scope)
        {
            // Any content of TKind anywhere under the scope, including the scope itself, is enough
            // to require refactoring; a scope with no such content returns false.
            return scope.SelfAndDescendantContent.OfKind<TKind>().Any();
        }

        /// <inheritdoc/>
        public virtual IEnumerable<ISystemModelContent> AdditionalContentToRenameWithScope(ISystemModelContent scope)
        {
            // By default nothing beyond the scope itself is renamed along with it.
            return Enumerable.Empty<ISystemModelContent>();
        }

        /// <inheritdoc/>
        public virtual bool ShouldRefactorForDescendantRenameOrReparent(ISystemModelContent scope, ISystemModelContent modifiedContent)
        {
            // Only the kind of the modified content matters here; the scope argument is ignored in
            // this base implementation.
            return modifiedContent.IsKind<TKind>();
        }
    } // end class SimpleScopeRefactorPolicy<T>
} // end namespace NationalInstruments.SystemModel.Envoys
