using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Naming;


namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// This class represents an <see cref="ElementQualifiedScope"/> that implements a local ("Outer") named scope. 
    /// An example use of this is case structure or sequence structure output tunnels that are "embedded qualified scopes",
    /// that are <i>not</i> able to be dragged elsewhere within their parent scope. In that way, this scope is local to
    /// just those diagram owners.
    /// </summary>       
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal class  EmbeddedRootQualifiedScope : EmbeddedQualifiedScopeBase
    {
        /// <summary>
        /// Creates an instance of <see cref="EmbeddedRootQualifiedScope"/>.
        /// </summary>
        /// <param name="outerElement">The element to which this scope belongs.</param>
        public EmbeddedRootQualifiedScope(Element outerElement) : base(outerElement) { }

        /// <inheritdoc/>
        public override IEnumerable<IQualifiedObject> Resolve(QualifiedName scopeName, QualifiedName qualifiedName)
        {
            // Only this scope's own cached targets are searched; there is never a parent.
            return ResolveWithCachedTargets(scopeName, qualifiedName);
        }

        /// <inheritdoc/>
        public override IEnumerable<IQualifiedObject> AllQualifiedObjects
        {
            get { return Targets; }
        }

        /// <inheritdoc/>
        public override IEnumerable<IQualifiedDependency> AllQualifiedDependencies
        {
            get { return Sources; }
        }
        
        /// <inheritdoc/>
        public override void AddQualifiedObject(IQualifiedObject target)
        {            
            // Caching comes first, so the target is in place before dependents are resolved
            // against it.
            CacheTarget(target);
            ResolveAddedQualifiedObject(target);
        }

        /// <inheritdoc/>
        public override void RemoveQualifiedObject(IQualifiedObject target)
        {            
            DecacheTarget(target);
            UnresolveRemovedQualifiedObject(target);            
        }

        /// <inheritdoc/>
        public override void AddQualifiedDependent(IQualifiedDependent source)
        {
            // Every dependency is cached and announced as Added before the dependent is resolved
            // as a whole.
            foreach (var dependency in source.Dependencies)
            {
                CacheSource(dependency);
                NotifyDependencyChanged(new DependencyChangedEventArgs(DependencyChangedReason.Added, dependency));
            }

            ResolveAddedQualifiedDependent(source);
        }

        /// <inheritdoc/>
        public override void RemoveQualifiedDependent(IQualifiedDependent source)
        {
            // Removal raises no DependencyChanged notification, unlike adding.
            foreach (var dependency in source.Dependencies)
                DecacheSource(dependency);

            UnresolveRemovedQualifiedDependent(source);
        }

        /// <inheritdoc/>
        public override void DetachParentScope()
        {
            //Don't expect this to ever be called
            throw new InvalidOperationException("Cannot have a parent");
        }

        /// <inheritdoc/>
        public override void AttachParentScope(IElementQualifiedScope parentScope)
        {
            //Don't expect this to ever be called
            throw new InvalidOperationException("Cannot have a parent");
        }

        /// <inheritdoc/>
        public override void MergeChildScope(IElementQualifiedScope childScope)
        {
            // Child scopes are always merged and extracted locally, since nothing exists to
            // forward to.
            MergeChildren(childScope);
        }

        /// <inheritdoc/>
        public override void ExtractChildScope(IElementQualifiedScope childScope)
        {
            ExtractChildren(childScope);
        }

        /// <inheritdoc/>
        public override void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName)
        {
            // Renames are always handled against this scope's own caches.
            UpdateTargetName(target, oldName);
        }

        /// <inheritdoc/>
        public override void UpdateQualifiedDependencyTargetName(IQualifiedDependency dependency,
            QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate)
        {
            UpdateSourceTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
        }
    }
}
