/*
 * A qualified-name scope embedded in an element that has two modes, chosen by whether a parent
 * scope is attached. While a parent is attached, every lookup, add, remove, rename, merge and
 * extract request is handed unchanged to that parent. While no parent is attached, the scope keeps
 * its own cached targets and sources and uses the base class's cache, resolve and unresolve
 * helpers, as a root scope would. AttachParentScope and DetachParentScope switch between the two
 * modes, emptying the local state on attach and rebuilding it on detach.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Works like an <see cref="EmbeddedRootQualifiedScope"/> only within a parent scope. Requests are forwarded to its
    /// parent and when a request is forwarded any pertinent cached items are decached. A request is not forwarded if the
    /// child is still considered a root scope.
    /// </summary>
    public class EmbeddedNestedQualifiedScope : EmbeddedQualifiedScopeBase
    {
        /// <summary>
        /// The mode switch for every member below: non-null means forward to this scope, null means
        /// work on the local caches. Only AttachParentScope sets it and only DetachParentScope
        /// clears it.
        /// </summary>
        private IElementQualifiedScope _cachedParentScope;

        /// <summary>
        /// Creates an instance of <see cref="EmbeddedNestedQualifiedScope"/>.
        /// </summary>
        /// <param name="outerElement">The element to which this scope belongs.</param>
        public EmbeddedNestedQualifiedScope(Element outerElement) : base(outerElement) { }

        /// <inheritdoc/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public override IEnumerable<IQualifiedObject> Resolve(QualifiedName scopeName, QualifiedName qualifiedName)
        {
            // When forwarded, the lookup runs against whatever the parent holds rather than this
            // scope's cache. The scope and qualified names are passed through unchanged.
            if (_cachedParentScope != null) 
                return _cachedParentScope.Resolve(scopeName, qualifiedName);
            else return ResolveWithCachedTargets(scopeName, qualifiedName);
        }

        /// <inheritdoc/>
        public override IEnumerable<IQualifiedObject> AllQualifiedObjects
        {
            get 
            {             
                // While attached, this returns the parent's full set of objects, not just those
                // contributed by this element.
                if (_cachedParentScope != null)
                    return _cachedParentScope.AllQualifiedObjects;
                else return Targets;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IQualifiedDependency> AllQualifiedDependencies
        {
            get 
            {
                if (_cachedParentScope != null)
                    return _cachedParentScope.AllQualifiedDependencies;
                else return Sources; 
            }
        }
        
        /// <inheritdoc/>
        public override void AddQualifiedObject(IQualifiedObject target)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.AddQualifiedObject(target);
            }
            else
            {
                // Adding caches before resolving, and removing decaches before unresolving, so the
                // two paths are mirror images in their order of steps.
                CacheTarget(target);
                ResolveAddedQualifiedObject(target);
            }
        }

        /// <inheritdoc/>
        public override void RemoveQualifiedObject(IQualifiedObject target)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.RemoveQualifiedObject(target);
            }
            else
            {
                DecacheTarget(target);
                UnresolveRemovedQualifiedObject(target);            
            }
        }

        /// <inheritdoc/>
        public override void AddQualifiedDependent(IQualifiedDependent source)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.AddQualifiedDependent(source);
            }
            else
            {
                // Each dependency is cached and announced with an Added notification, one at a
                // time, before the dependent as a whole is resolved. A dependent with no
                // dependencies raises no notification but still reaches
                // ResolveAddedQualifiedDependent.
                foreach (var dependency in source.Dependencies)
                {
                    CacheSource(dependency);
                    NotifyDependencyChanged(new DependencyChangedEventArgs(DependencyChangedReason.Added, dependency));
                }

                ResolveAddedQualifiedDependent(source);
            }
        }

        /// <inheritdoc/>
        public override void RemoveQualifiedDependent(IQualifiedDependent source)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.RemoveQualifiedDependent(source);
            }
            else
            {
                // Unlike the add path, removal raises no change notification: the sources are
                // decached and then the dependent is unresolved.
                foreach (var dependency in source.Dependencies)
                    DecacheSource(dependency);

                UnresolveRemovedQualifiedDependent(source);
            }
        }

        /// <inheritdoc/>
        public override void DetachParentScope()
        {
            // The parent is cleared before rebuilding, so any call made during the rebuild takes
            // the local branches. The rebuild refills the caches and relationships that
            // AttachParentScope emptied.
            _cachedParentScope = null;
            RebuildCaches();
            RebuildRelationships();
        }

        /// <inheritdoc/>
        public override void AttachParentScope(IElementQualifiedScope parentScope)
        {
            // The local relationships and caches are emptied before the parent is stored, because
            // from here on all requests go to parentScope and nothing local is consulted until
            // DetachParentScope rebuilds it.
            ClearRelationships();
            ClearCaches();
            _cachedParentScope = parentScope;
        }

        /// <inheritdoc/>
        public override void ExtractChildScope(IElementQualifiedScope childScope)
        {
            // When attached, the child scope is handed to the parent, which is the scope that
            // receives this scope's requests.
            if (_cachedParentScope != null)
            {
                _cachedParentScope.ExtractChildScope(childScope);
            }
            else
            {
                ExtractChildren(childScope);            
            }
        }

        /// <inheritdoc/>
        public override void MergeChildScope(IElementQualifiedScope childScope)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.MergeChildScope(childScope);
            }
            else
            {
                MergeChildren(childScope);
            }
        }

        /// <inheritdoc/>
        public override void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName)
        {
            if (_cachedParentScope != null)
            {
                _cachedParentScope.UpdateQualifiedObjectName(target, oldName);
            }
            else
            {
                UpdateTargetName(target, oldName);
            }
        }

        /// <inheritdoc/>
        public override void UpdateQualifiedDependencyTargetName(IQualifiedDependency dependency, QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate)
        {
            // The flag is passed through unchanged in both branches.
            if (_cachedParentScope != null)
            {
                _cachedParentScope.UpdateQualifiedDependencyTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
            }
            else
            {
                UpdateSourceTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
            }
        }
    }
}
