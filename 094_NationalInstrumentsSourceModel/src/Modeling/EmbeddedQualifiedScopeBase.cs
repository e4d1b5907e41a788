using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Base class for embedded qualified scopes.
    /// </summary>
    /// <remarks>
    /// This base class provides all the infrastructure for qualified scopes.
    /// Implementers are free to use any mechanism they wish to implement their
    /// relationships while obeying the interface provided here.
    /// This base class is not thread safe. Accessing members from multiple threads,
    /// even just for reading, will have unpredictable results. Threads must be locked
    /// prior to accessing members in this base class.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "BatchLoadContext is a transitory object that should nevery be disposed direclty this type")]
    public abstract class EmbeddedQualifiedScopeBase : IElementQualifiedScope
    {
        private readonly Element _outerElement;
        private EventHandler<DependencyChangedEventArgs> _dependencyChanged;
        private BatchLoadContext _batchLoadContext;

        /// <summary>
        /// Constructs an embedded qualified scope.
        /// </summary>
        /// <param name="outerElement">The element that hosts the scope.</param>
        protected EmbeddedQualifiedScopeBase(Element outerElement)
        {
            if (outerElement == null)
            {
                throw new ArgumentNullException("outerElement");
            }
            _outerElement = outerElement;
        }

        /// <summary>
        /// Gets the outer scope.
        /// </summary>
        public IElementQualifiedScope OuterElementScope
        {
            get { return (IElementQualifiedScope)_outerElement; }
        }

        /// <summary>
        /// Resolve all dependencies in this scope.
        /// </summary>
        public void ResolveDependencies()
        {
            // This walks every cached dependency and queues nothing. Each missing link is executed
            // directly and immediately, even during a batch load.
            foreach (IQualifiedDependency source in _descendantSources.SelectMany(d => d.Value))
            {
                foreach (IQualifiedObject target in GetTargets(source))
                {
                    if (!HasRelationship(source, target))
                    {
                        EmbeddedQualifiedScopeWork work = CreateResolveWork(target, source, true);
                        work.ExecuteWork();
                    }
                }
            }
        }

        #region IElementQualifiedScope

        /// <summary>
        /// Resolves a name into a set of qualified objects.
        /// </summary>
        /// <param name="targetScopeName">Name of the relative scope.</param>
        /// <param name="targetName">Name of the target.</param>
        /// <returns>The set of qualified objects that resolve the name in the context of a scope.</returns>
        public abstract IEnumerable<IQualifiedObject> Resolve(QualifiedName targetScopeName, QualifiedName targetName);

        /// <summary>
        /// Gets all qualified objects in this scope.
        /// </summary>
        public abstract IEnumerable<IQualifiedObject> AllQualifiedObjects { get; }

        /// <summary>
        /// Gets all qualified dependencies in this scope.
        /// </summary>
        public abstract IEnumerable<IQualifiedDependency> AllQualifiedDependencies { get; }

        /// <summary>
        /// Signals that a new qualified object was added to the scope.
        /// </summary>
        /// <param name="target">The new qualified object.</param>
        public abstract void AddQualifiedObject(IQualifiedObject target);

        /// <summary>
        /// Signals that a qualified object is about to be removed from the scope.
        /// </summary>
        /// <param name="target">The qualified object to remove.</param>
        public abstract void RemoveQualifiedObject(IQualifiedObject target);

        /// <summary>
        /// Signals that a new qualified dependent was added to the scope.
        /// </summary>
        /// <param name="source">The new qualified dependent.</param>
        public abstract void AddQualifiedDependent(IQualifiedDependent source);

        /// <summary>
        /// Signals that a qualified dependent is about to be removed from the scope.
        /// </summary>
        /// <param name="source">The qualified dependent to remove.</param>
        public abstract void RemoveQualifiedDependent(IQualifiedDependent source);

        /// <summary>
        /// Signals that the parent scope was cut from its parent scope.
        /// </summary>
        public abstract void DetachParentScope();

        /// <summary>
        /// Signals that the parent scope was pasted into a new parent scope.
        /// </summary>
        /// <param name="parentScope">The new parent to which the scope was pasted.</param>
        public abstract void AttachParentScope(IElementQualifiedScope parentScope);

        /// <summary>
        /// Signals that an existing child was extracted from the parent scope.
        /// </summary>
        /// <param name="childScope">The child scope to extract.</param>
        public abstract void ExtractChildScope(IElementQualifiedScope childScope);

        /// <summary>
        /// Signals that two child scopes were merged in this scope.
        /// </summary>
        /// <param name="childScope">The child scope to merge.</param>
        public abstract void MergeChildScope(IElementQualifiedScope childScope);

        /// <summary>
        /// Signals that a new name is going to be replaced for a qualified object in this scope.
        /// </summary>
        /// <param name="target">The qualified object whose name is being replaced.</param>
        /// <param name="oldName">The old name before it is replaced.</param>
        public abstract void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName);

        /// <summary>
        /// Signals that a new target name is going to be replaced for a qualified dependency in this scope.
        /// </summary>
        /// <param name="dependency">The qualified dependency whose target name is being replaced.</param>
        /// <param name="oldTargetName">The old target name before it is replaced.</param>
        /// <param name="resolveShouldManagePostTransactionDelegate">True if the qualified scope should manage the post transaction delegate.</param>
        public abstract void UpdateQualifiedDependencyTargetName(IQualifiedDependency dependency, QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate);

        #endregion

        #region IQualifiedScope

        /// <summary>
        /// Gets the parent qualified scope.
        /// </summary>
        public IQualifiedScope ParentScope
        {
            get { return _outerElement.GetParentScope(); }
        }

        /// <summary>
        /// Gets or sets whether the scope is partially loaded.
        /// </summary>
        public bool Partial { get; set; }

        #endregion

        #region IQualifiedObject

        private QualifiedName _name = QualifiedName.Empty;

        /// <summary>
        /// Gets or sets the name of the scope.
        /// </summary>
        public QualifiedName Name
        {
            get { return _name; }

            // ReSharper disable ImplicitlyCapturedClosure
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // The name is set first. Then the old and new values and a setter are enlisted, so
                // the transaction can restore either value through SetNameField. That also
                // renotifies the parent scope.
                if (!_name.Equals(value))
                {
                    QualifiedName oldName = _name;
                    SetNameField(value);

                    _outerElement.TransactionRecruiter.EnlistPropertyItem
                    (
                        _outerElement,
                        "Name",
                        oldName,
                        _name,
                        (n, reason) => SetNameField(n),
                        TransactionHints.Semantic);
                }
            }

            // ReSharper restore ImplicitlyCapturedClosure
        }

        #endregion

        #region IElementQualifiedScope

        private Dictionary<string, List<IQualifiedObject>> _descendantTargets = new Dictionary<string, List<IQualifiedObject>>();
        private Dictionary<string, List<IQualifiedDependency>> _descendantSources = new Dictionary<string, List<IQualifiedDependency>>();
        private Dictionary<IQualifiedObject, List<TransactedQualifiedRelationship>> _targetRelationships = new Dictionary<IQualifiedObject, List<TransactedQualifiedRelationship>>();
        private Dictionary<IQualifiedDependency, List<TransactedQualifiedRelationship>> _sourceRelationships = new Dictionary<IQualifiedDependency, List<TransactedQualifiedRelationship>>();
        private List<IElementQualifiedScope> _cachedChildScopes = new List<IElementQualifiedScope>();

        /// <summary>
        /// Gets all the child scopes.
        /// </summary>
        public IEnumerable<IQualifiedScope> ChildScopes
        {
            get { return _outerElement.GetDescendantsDepthFirst(d => !(d is IQualifiedScope)).OfType<IQualifiedScope>(); }
        }

        /// <summary>
        /// Gets all the qualified objects in this scope.
        /// </summary>
        public IEnumerable<IQualifiedObject> QualifiedObjects
        {
            get { return AllQualifiedObjects.Where(t => t.ParentScope == _outerElement); }
        }

        /// <summary>
        /// Gets all the qualified dependencies in this scope
        /// </summary>
        public IEnumerable<IQualifiedDependency> QualifiedDependencies
        {
            get { return AllQualifiedDependencies.Where(t => t.Dependent.ParentScope == _outerElement); }
        }

        /// <summary>
        /// Gets the dependencies for the specified target.
        /// </summary>
        /// <param name="target">The target for which to get source dependencies.</param>
        /// <returns>The sources with dependencies on the specified target.</returns>
        public IEnumerable<IQualifiedDependency> GetDependencySources(IQualifiedObject target)
        {
            List<TransactedQualifiedRelationship> relationships;
            if (_targetRelationships.TryGetValue(target, out relationships))
            {
                return relationships.Select(r => r.TransactedSource.Object);
            }
            return Enumerable.Empty<IQualifiedDependency>();
        }

        /// <summary>
        /// Gets the targets for the specfied dependency.
        /// </summary>
        /// <param name="source">The source dependency for which to get targets.</param>
        /// <returns>The targets for the specified source dependency.</returns>
        public IEnumerable<IQualifiedObject> GetDependencyTargets(IQualifiedDependency source)
        {
            List<TransactedQualifiedRelationship> relationships;
            if (_sourceRelationships.TryGetValue(source, out relationships))
            {
                return relationships.Select(r => r.TransactedTarget.Object);
            }
            return Enumerable.Empty<IQualifiedObject>();
        }

        /// <summary>
        /// Returns a unique name by appending a positive number to the end of the base.
        /// </summary>
        /// <param name="baseName">The base name to which to append a number to form a unique name.</param>
        /// <param name="transform">The transform from base name to final name.</param>
        /// <param name="comparisonMode">Whether the name should be considered case sensitive or insensitive when checking whether it is unique.</param>
        /// <returns>The unique name.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparisonMode)
        {
            return GetUniqueNameAvoidingReservedNames(baseName, transform, comparisonMode, null);
        }

        /// <summary>
        /// Returns a unique name by appending a positive number to the end of the base.
        /// Avoids names from an external set of reserved names.
        /// </summary>
        /// <param name="baseName">The base name to which to append a number to form a unique name.</param>
        /// <param name="transform">The transform from base name to final name.</param>
        /// <param name="comparisonMode">Whether the name should be considered case sensitive or insensitive when checking whether it is unique.</param>
        /// <param name="reservedNames">An enumerable collection of reserved names that are not yet in the scope's hierarchy.</param>
        /// <returns>The unique name.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public string GetUniqueNameAvoidingReservedNames(string baseName, Func<string, string> transform, StringComparison comparisonMode, IEnumerable<QualifiedName> reservedNames)
        {
            // The first candidate is the unmodified base name, so a name that is already free is
            // returned as is, trailing digits included.
            string name = baseName;
            int nextMatchNumber = 2;
            // The objects are copied into a list once, because QualifiedObjects filters
            // AllQualifiedObjects on every pass and the loop below enumerates names once per
            // candidate.
            IEnumerable<QualifiedName> names = QualifiedObjects.ToList().Select(t => t.Name).Concat(reservedNames ?? Enumerable.Empty<QualifiedName>());
            // Unless the name ends in a space, a zero and more digits (for example "Loop 01"),
            // trailing digits are stripped so "Loop 3" numbers from "Loop", not "Loop 3". A name
            // made only of digits is left empty, so candidates become "2", "3" and so on.
            baseName = !Regex.Match(baseName, ".* 0[0-9]+$").Success ? baseName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') : baseName;
            // A single separating space is added unless the base already ends in one or is empty.
            // So "Loop" gives the candidates "Loop 2", "Loop 3".
            baseName += !string.IsNullOrEmpty(baseName) && baseName[baseName.Length - 1] != ' ' ? " " : string.Empty;

            // This loop has no upper bound. It ends only when a candidate is free, and each
            // candidate costs a full scan of the names.
            while (true)
            {
                // Only the candidate goes through transform, never the existing names. Comparison
                // honours comparisonMode, so under a case-insensitive mode "loop 2" conflicts with
                // "Loop 2".
                IEnumerable<QualifiedName> conflictingNames = names.Where(t => t.TestEquality(new QualifiedName(transform != null ? transform(name) : name), comparisonMode));
                if (!conflictingNames.Any())
                {
                    return name;
                }
                // A fresh NumberFormatInfo gives culture-invariant digits, so the suffix does not
                // vary with the current culture.
                name = baseName + nextMatchNumber.ToString(new NumberFormatInfo());
                nextMatchNumber++;
            }
        }

        /// <summary>
        /// Gets all relationships in this scope.
        /// </summary>
        public IEnumerable<QualifiedRelationship> AllRelationships
        {
            get
            {
                foreach (TransactedQualifiedRelationship r in _targetRelationships.SelectMany(r => r.Value))
                {
                    yield return new QualifiedRelationship(r.TransactedSource.Object, r.TransactedTarget.Object);
                }
            }
        }

        #endregion

        /// <summary>
        /// Raised when a dependency on change over time
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<DependencyChangedEventArgs> DependencyChanged
        {
            add
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _dependencyChanged += value;
            }
            remove
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _dependencyChanged -= value;
            }
        }

        /// <summary>
        /// Notifies of a change to a dependency target and/or source.
        /// </summary>
        /// <param name="e">The event args containing data about the change.</param>
        public void NotifyDependencyChanged(DependencyChangedEventArgs e)
        {
            // The event fires only on the scope that directly contains the dependent. Otherwise it
            // is forwarded to every cached child scope, and each repeats the same test.
            if (e.Dependency.Dependent.ParentScope == _outerElement)
            {
                var eventHandler = _dependencyChanged;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            else
            {
                foreach (IElementQualifiedScope child in _cachedChildScopes)
                {
                    child.NotifyDependencyChanged(e);
                }
            }
        }

        /// <summary>
        /// Starts a batch load.
        /// </summary>
        /// <returns>The batch load.</returns>
        public BatchLoadContext BeginBatchLoad()
        {
            // Only one batch load may be open per scope at a time.
            if (_batchLoadContext != null)
            {
                throw new InvalidOperationException("Cannot nest batch loads");
            }
            _batchLoadContext = new BatchLoadContext(this);
            return _batchLoadContext;
        }

        /// <summary>
        /// The context must be the one returned by BeginBatchLoad. The field is cleared before any
        /// work runs, so a failure below still leaves the scope free to start a new batch.
        /// </summary>
        internal void EndBatchLoad(BatchLoadContext batchLoadContext, IEnumerable<EmbeddedQualifiedScopeWork> works)
        {
            if (_batchLoadContext != batchLoadContext)
            {
                throw new InvalidOperationException("Cannot nest batch loads");
            }
            _batchLoadContext = null;

            // One transaction manager may serve many work items, so duplicates are removed before
            // asking each whether a transaction should begin.
            IEnumerable<ITransactionManager> managers = works.SelectMany(w => w.TransactionManagers).Distinct();
            IEnumerable<IGrouping<BeginTransactionState, ITransactionManager>> groups = managers.GroupBy(tm => tm.ShouldBeginTransaction());

            // If any manager is busy, the batch is rejected before any transaction is opened or
            // any work runs. The batch context is already cleared at this point.
            if (groups.Any(s => s.Key == BeginTransactionState.CannotBeginOne))
            {
                throw new InvalidOperationException("Cannot commit the batch load because one of the transaction managers is busy");
            }

            // Managers in any other state are not given a new transaction by this method; their
            // work runs without one started here.
            IEnumerable<ITransactionManager> beginList = groups.Where(s => s.Key == BeginTransactionState.ShouldBeginTransaction).SelectMany(s => s);
            List<IActiveTransaction> transactions = beginList.Select(t => t.BeginTransaction("Batch Resolve", TransactionPurpose.NonUser)).ToList();

            try
            {
                // Work runs in the order it was batched. Spanning work also manages its
                // post-transaction delegate right after executing.
                foreach (EmbeddedQualifiedScopeWork work in works)
                {
                    work.ExecuteWorkInTransaction();
                    if (work.IsSpanning)
                    {
                        work.ManagePostTransactionDelegate();
                    }
                }

                transactions.ForEach(t => t.Commit());
            }
            catch
            {
                transactions.ForEach(t => t.Cancel());
                throw;
            }
        }

        /// <summary>
        /// This is called when resolve work completes. The link is recorded in both directions
        /// before the event is raised, so handlers see the new relationship.
        /// </summary>
        internal void CompleteTransactedResolve(TransactedObject<IQualifiedDependency> source, TransactedObject<IQualifiedObject> target)
        {
            CacheTransactedRelationships(source, target);
            NotifyDependencyChanged(new DependencyChangedEventArgs(DependencyChangedReason.Resolved, source.Object));
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "reason", Justification = "TODO")]
        internal void CompleteTransactedUnresolve(TransactedObject<IQualifiedDependency> source, TransactedObject<IQualifiedObject> target, DependencyUnresolveReason reason)
        {
            DecacheTransactedRelationship(source, target);
            NotifyDependencyChanged(new DependencyChangedEventArgs(DependencyChangedReason.Unresolved, source.Object));
        }

        /// <summary>
        /// The dependency was cached under its old leaf. It is moved to its current leaf so later
        /// lookups find it under the new name.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldName", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "target", Justification = "TODO")]
        internal void CompleteTransactedNameChange(TransactedObject<IQualifiedDependency> source, TransactedObject<IQualifiedObject> target, QualifiedName oldName)
        {
            DecacheSourceByName(source.Object, oldName);
            CacheSource(source.Object);
            NotifyDependencyChanged(new DependencyChangedEventArgs(DependencyChangedReason.Resolved, source.Object));
        }

        /// <summary>
        /// Gets the targets from the descendant dependencies.
        /// </summary>            
        protected IEnumerable<IQualifiedObject> Targets
        {
            get { return _descendantTargets.Values.SelectMany(v => v); }
        }

        /// <summary>
        /// Gets the sources from the descendant dependencies.
        /// </summary>
        protected IEnumerable<IQualifiedDependency> Sources
        {
            get { return _descendantSources.Values.SelectMany(v => v); }
        }

        /// <summary>
        /// Adds a child scope.
        /// </summary>
        /// <param name="scope">The scope to add.</param>
        protected void AddChildScope(IElementQualifiedScope scope)
        {
            _cachedChildScopes.Add(scope);
        }

        /// <summary>
        /// Removes a child scope.
        /// </summary>
        /// <param name="scope">The scope to remove.</param>
        protected void RemoveChildScope(IElementQualifiedScope scope)
        {
            _cachedChildScopes.Remove(scope);
        }

        /// <summary>
        /// Resolves a name using cached targets.
        /// </summary>
        /// <param name="sourceScopeName">Name of the relative scope.</param>
        /// <param name="sourceName">Name of the target.</param>
        /// <returns>The set of qualified objects that resolve the name in the context of a scope.</returns>
        protected IEnumerable<IQualifiedObject> ResolveWithCachedTargets(QualifiedName sourceScopeName, QualifiedName sourceName)
        {
            IQualifiedObject result;
            List<IQualifiedObject> objects;
            // Only the leaf picks candidates. Each candidate's scope, or the candidate itself when
            // it has no scope, is then matched against the scope and branch.
            if (_descendantTargets.TryGetValue(sourceName.Leaf, out objects))
            {
                QualifiedName sourcePrefixName = sourceName.Branch;
                foreach (IQualifiedObject target in objects)
                {
                    result = target.ParentScope ?? target;
                    if (IsResolvingMatch(sourceScopeName, sourcePrefixName, result.MakeAbsoluteQualifiedName()))
                    {
                        yield return target;
                    }
                }
            }
        }

        /// <summary>
        /// Fixes up qualified dependencies to resolve to a new qualified object that was added to the scope.
        /// </summary>
        /// <param name="target">The new target that was added to the scope.</param>
        protected void ResolveAddedQualifiedObject(IQualifiedObject target)
        {
            List<IQualifiedDependency> sources = GetNewSources(target, Enumerable.Empty<IQualifiedDependency>());
            if (sources.Any())
            {
                QueueResolve(target, sources);
            }
        }

        /// <summary>
        /// Fixes up qualified dependencies unresolve them from a qualified object that was removed from the scope.
        /// </summary>
        /// <param name="target">The target that was removed.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve", Justification = "TODO")]
        protected void UnresolveRemovedQualifiedObject(IQualifiedObject target)
        {
            List<TransactedQualifiedRelationship> relationships;
            if (_targetRelationships.TryGetValue(target, out relationships))
            {
                QueueUnresolve(relationships, DependencyUnresolveReason.Deleted);
            }
        }

        /// <summary>
        /// Fixes up qualified dependencies to resolve to a new dependent that was added to the scope.
        /// </summary>
        /// <param name="source">The source that was added.</param>
        protected void ResolveAddedQualifiedDependent(IQualifiedDependent source)
        {
            foreach (IQualifiedDependency dependency in source.Dependencies)
            {
                IEnumerable<IQualifiedObject> targets = GetTargets(dependency);
                if (targets.Any())
                {
                    QueueResolve(targets, dependency, true);
                }
            }
        }

        /// <summary>
        /// Fixes up qualified dependencies to unresolve to a dependent that was removed from the scope.
        /// </summary>
        /// <param name="source">The source that was removed.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve", Justification = "TODO")]
        protected void UnresolveRemovedQualifiedDependent(IQualifiedDependent source)
        {
            foreach (IQualifiedDependency dependency in source.Dependencies)
            {
                UnresolveRemovedQualifiedDependency(dependency);
            }
        }

        /// <summary>
        /// Fixes up qualified dependencies to unresolve to a dependent that was removed from the scope.
        /// </summary>
        /// <param name="source">The source that was removed.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve", Justification = "TODO")]
        protected void UnresolveRemovedQualifiedDependency(IQualifiedDependency source)
        {
            List<TransactedQualifiedRelationship> relationships;
            if (_sourceRelationships.TryGetValue(source, out relationships))
            {
                QueueUnresolve(relationships, DependencyUnresolveReason.Deleted);
            }
        }

        /// <summary>
        /// Rebuilds the scope caches from the scope hierarchy.
        /// </summary>
        protected void RebuildCaches()
        {
            // Entries are appended to the current caches. Clear them first, or sources will be
            // listed twice.
            var targets = _outerElement.GetDescendantsDepthFirst(null).OfType<IQualifiedObject>();
            foreach (IQualifiedObject target in targets)
            {
                CacheTarget(target);
            }

            var dependents = _outerElement.GetDescendantsDepthFirst(null).OfType<IQualifiedDependent>();
            foreach (IQualifiedDependent dependent in dependents)
            {
                foreach (IQualifiedDependency source in dependent.Dependencies)
                {
                    CacheSource(source);
                }
            }
        }

        /// <summary>
        /// Clears the scope caches.
        /// </summary>
        protected void ClearCaches()
        {
            _descendantTargets.Clear();
            _descendantSources.Clear();
        }

        /// <summary>
        /// Rebuilds the scope relationships from the scope caches.
        /// </summary>
        protected void RebuildRelationships()
        {
            // Every link found is recorded directly without queuing work. Clear the relationships
            // first, or links will be duplicated.
            foreach (IQualifiedObject target in _descendantTargets.SelectMany(t => t.Value))
            {
                List<IQualifiedDependency> sources = GetNewSources(target, Enumerable.Empty<IQualifiedDependency>());
                foreach (IQualifiedDependency source in sources)
                {
                    CacheTransactedRelationships(ToTransactedObject(source), ToTransactedObject(target));
                }
            }
        }

        /// <summary>
        /// Clears the scope relationships.
        /// </summary>
        protected void ClearRelationships()
        {
            _sourceRelationships.Clear();
            _targetRelationships.Clear();
        }

        /// <summary>
        /// Caches sources in a dependent.
        /// </summary>
        /// <param name="source">The dependent whose sources to cache.</param>
        protected void CacheSources(IQualifiedDependent source)
        {
            List<IQualifiedDependency> sources;
            foreach (IQualifiedDependency dependency in source.Dependencies)
            {
                if (!_descendantSources.TryGetValue(dependency.Name.Leaf, out sources))
                {
                    sources = new List<IQualifiedDependency>();
                    _descendantSources.Add(dependency.Name.Leaf, sources);
                }
                sources.Add(dependency);
            }
        }

        /// <summary>
        /// Caches a source.
        /// </summary>
        /// <param name="source">The source to cache.</param>
        protected void CacheSource(IQualifiedDependency source)
        {
            List<IQualifiedDependency> sources;
            if (!_descendantSources.TryGetValue(source.Name.Leaf, out sources))
            {
                sources = new List<IQualifiedDependency>();
                _descendantSources.Add(source.Name.Leaf, sources);
            }
            sources.Add(source);
        }

        /// <summary>
        /// Caches a target.
        /// </summary>
        /// <param name="target">The target to cache.</param>
        protected void CacheTarget(IQualifiedObject target)
        {
            List<IQualifiedObject> targets;
            if (!_descendantTargets.TryGetValue(target.Name.Leaf, out targets))
            {
                targets = new List<IQualifiedObject>();
                _descendantTargets.Add(target.Name.Leaf, targets);
            }

            // Targets are never listed twice under a leaf. Sources in CacheSource and CacheSources
            // have no such check.
            if (!targets.Contains(target))
            {
                targets.Add(target);
            }
        }

        /// <summary>
        /// Decaches a source.
        /// </summary>
        /// <param name="source">The source to decache.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decache", Justification = "TODO")]
        protected bool DecacheSource(IQualifiedDependency source)
        {
            return DecacheSourceByName(source, source.Name);
        }

        /// <summary>
        /// Decaches a target.
        /// </summary>
        /// <param name="target">The target to decache.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decache", Justification = "TODO")]
        protected bool DecacheTarget(IQualifiedObject target)
        {
            return DecacheTargetByName(target, target.Name);
        }

        /// <summary>
        /// Updates a target name.  May cause a resolve or unresolve.
        /// </summary>
        /// <param name="target">The target whose name was updated.</param>
        /// <param name="oldName">The old name.</param>        
        protected void UpdateTargetName(IQualifiedObject target, QualifiedName oldName)
        {
            // The target is re-filed from its old leaf to the new one before lookups. Existing
            // links get name-change work, and dependencies that only now match are queued for
            // resolve, excluding those already linked.
            DecacheTargetByName(target, oldName);
            CacheTarget(target);

            List<TransactedQualifiedRelationship> oldRelationships;
            if (_targetRelationships.TryGetValue(target, out oldRelationships))
            {
                QueueNameChange(oldRelationships, oldName);
            }
            else
            {
                oldRelationships = new List<TransactedQualifiedRelationship>();
            }

            List<IQualifiedDependency> newSources = GetNewSources(target, oldRelationships.Select(r => r.TransactedSource.Object));
            if (newSources.Any())
            {
                QueueResolve(target, newSources);
            }
        }

        /// <summary>
        /// Updates a source target name.  May cause a resolve or unresolve.
        /// </summary>
        /// <param name="source">The source whose target name changed.</param>
        /// <param name="oldTargetName">The old target name.</param>
        /// <param name="resolveShouldManagePostTransactionDelegate">True if the qualified scope should manage the post transaction delegate.</param>
        protected void UpdateSourceTargetName(IQualifiedDependency source, QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate)
        {
            // The dependency is recached under its new leaf, every existing link is queued for
            // unresolve, and then all matching targets are queued for resolve. A target that still
            // matches is therefore unlinked and relinked.
            DecacheSourceByName(source, oldTargetName);
            CacheSource(source);

            UnresolveRemovedQualifiedDependency(source);

            IEnumerable<IQualifiedObject> targets = GetTargets(source);
            if (targets.Any())
            {
                QueueResolve(targets, source, resolveShouldManagePostTransactionDelegate);
            }
        }

        /// <summary>
        /// Decaches targets and sources that were extract from the current scope.
        /// </summary>
        /// <param name="targets">The targets to decache.</param>
        /// <param name="sources">The sources to decache.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decache", Justification = "TODO")]
        protected void DecacheExtractingScope(IEnumerable<IQualifiedObject> targets, IEnumerable<IQualifiedDependency> sources)
        {
            foreach (IQualifiedObject target in targets)
            {
                DecacheTarget(target);
            }

            foreach (IQualifiedDependency source in sources)
            {
                DecacheSource(source);
            }
        }

        /// <summary>
        /// Unresolves targets from sources that have been extract from the current scope.
        /// </summary>
        /// <param name="targets">The targets to unresolve.</param>
        /// <param name="sources">The sources to unresolve.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve", Justification = "TODO")]
        protected void UnresolveExtractingScope(IEnumerable<IQualifiedObject> targets, IEnumerable<IQualifiedDependency> sources)
        {
            var list = new List<TransactedQualifiedRelationship>();
            List<TransactedQualifiedRelationship> relationships;

            foreach (IQualifiedObject target in targets)
            {
                if (_targetRelationships.TryGetValue(target, out relationships))
                {
                    list.AddRange(relationships);
                }
            }

            foreach (IQualifiedDependency source in sources)
            {
                if (_sourceRelationships.TryGetValue(source, out relationships))
                {
                    list.AddRange(relationships);
                }
            }

            QueueUnresolve(list.Distinct().ToList(), DependencyUnresolveReason.Deleted);
        }

        /// <summary>
        /// Caches child scope's targets and sources after a merge.
        /// </summary>
        /// <param name="targets">The child targets to cache.</param>
        /// <param name="sources">The child sources to cache.</param>
        protected void CacheMergingScope(IEnumerable<IQualifiedObject> targets, IEnumerable<IQualifiedDependency> sources)
        {
            foreach (IQualifiedObject target in targets)
            {
                CacheTarget(target);
            }

            foreach (IQualifiedDependency source in sources)
            {
                CacheSource(source);
            }
        }

        /// <summary>
        /// Resolves the targets and sources from the child scope to existing configuration items in the hierarchy.
        /// </summary>
        /// <param name="relationships">The relationships that caused targets and sources to be added to the hierarchy.</param>
        /// <param name="targets">The targets to resolve.</param>
        /// <param name="sources">The sources to resolve.</param>
        protected void ResolveMergingScope(IEnumerable<QualifiedRelationship> relationships, IEnumerable<IQualifiedObject> targets, IEnumerable<IQualifiedDependency> sources)
        {
            // The child's existing links are copied in directly without queuing work. Only links
            // between the child's objects and this scope's objects are queued.
            foreach (QualifiedRelationship relationship in relationships)
            {
                CacheTransactedRelationships(ToTransactedObject(relationship.Source), ToTransactedObject(relationship.Target));
            }

            // Child dependencies are first matched against the child's own objects only; links
            // already present are skipped.
            ResolveDependencies(targets, sources);

            foreach (IQualifiedObject target in targets)
            {
                // Parent dependencies are matched against the child targets here. The child
                // targets are not yet in this scope's caches, so GetNewSources only sees
                // dependencies already cached.
                List<IQualifiedDependency> newSources = GetNewSources(target, Enumerable.Empty<IQualifiedDependency>());
                if (newSources.Any())
                {
                    QueueResolve(target, newSources);
                }
            }

            foreach (IQualifiedDependency source in sources)
            {
                IEnumerable<IQualifiedObject> newTargets = GetTargets(source);
                if (newTargets.Any())
                {
                    QueueResolve(newTargets, source, true);
                }
            }
        }

        /// <summary>
        /// Extracts all the children from this parent and adds them to a child scope.
        /// </summary>
        /// <param name="childScope">The scope into which to extract the children.</param>
        protected void ExtractChildren(IElementQualifiedScope childScope)
        {
            // The child is dropped from event forwarding and decached before its links are queued
            // for unresolve. Its relationship entries stay until each unresolve completes.
            RemoveChildScope(childScope);
            DecacheExtractingScope(childScope.AllQualifiedObjects, childScope.AllQualifiedDependencies);
            UnresolveExtractingScope(childScope.AllQualifiedObjects, childScope.AllQualifiedDependencies);
        }

        /// <summary>
        /// Merges all the children from a child scope into this parent scope.
        /// </summary>
        /// <param name="childScope">The child scope to merge.</param>
        protected void MergeChildren(IElementQualifiedScope childScope)
        {
            // The merge order matters. Resolving happens before caching the child's objects, so
            // lookups against this scope's caches do not yet include the child's entries.
            ResolveMergingScope(childScope.AllRelationships, childScope.AllQualifiedObjects, childScope.AllQualifiedDependencies);
            CacheMergingScope(childScope.AllQualifiedObjects, childScope.AllQualifiedDependencies);
            AddChildScope(childScope);
        }

        private EmbeddedQualifiedScopeWork CreateResolveWork(IQualifiedObject target, IQualifiedDependency source, bool resolveShouldManagePostTransactionDelegate)
        {
            return new EmbeddedQualifiedScopeResolve(this, ToTransactedObject(target), ToTransactedObject(source), resolveShouldManagePostTransactionDelegate);
        }

        private void QueueResolve(IQualifiedObject target, List<IQualifiedDependency> sources)
        {
            foreach (IQualifiedDependency source in sources)
            {
                QueueResolve(target, source);
            }
        }

        private void QueueResolve(IQualifiedObject target, IQualifiedDependency source)
        {
            QueueWork(CreateResolveWork(target, source, true));
        }

        private void QueueResolve(IEnumerable<IQualifiedObject> targets, IQualifiedDependency source, bool resolveShouldManagePostTransactionDelegate)
        {
            foreach (IQualifiedObject target in targets)
            {
                QueueWork(CreateResolveWork(target, source, resolveShouldManagePostTransactionDelegate));
            }
        }

        private void QueueNameChange(List<TransactedQualifiedRelationship> relationships, QualifiedName oldTargetName)
        {
            // A copy is taken because completing a work item can change the same relationship list
            // while it is being looped over.
            foreach (TransactedQualifiedRelationship relationship in relationships.ToList())
            {
                QueueWork(new EmbeddedQualifiedScopeNameChange(this, relationship.TransactedTarget, relationship.TransactedSource, oldTargetName));
            }
        }

        private void QueueUnresolve(List<TransactedQualifiedRelationship> relationships, DependencyUnresolveReason reason)
        {
            // A copy is taken because executed unresolve work removes entries from this very list
            // while it is being looped over.
            foreach (TransactedQualifiedRelationship relationship in relationships.ToList())
            {
                QueueWork(new EmbeddedQualifiedScopeUnresolve(this, relationship.TransactedTarget, relationship.TransactedSource, reason));
            }
        }

        /// <summary>
        /// Outside a batch load, work runs at once but only if it can transact; otherwise it is
        /// dropped, not deferred. Inside a batch, every item is handed to the batch context
        /// whatever its CanTransact value.
        /// </summary>
        private void QueueWork(EmbeddedQualifiedScopeWork op)
        {
            if (_batchLoadContext == null)
            {
                if (op.CanTransact)
                {
                    op.ExecuteWork();
                }
            }
            else
            {
                _batchLoadContext.BatchRelationshipWork(op);
            }
        }

        /// <summary>
        /// Targets that are elements carry their transaction manager. Other objects are wrapped
        /// without one.
        /// </summary>
        private static TransactedObject<IQualifiedObject> ToTransactedObject(IQualifiedObject o)
        {
            var e = o as Element;
            if (e != null)
            {
                return new TransactedObject<IQualifiedObject>(o, e.TransactionManager);
            }
            return new TransactedObject<IQualifiedObject>(o);
        }

        /// <summary>
        /// The manager comes from the dependent, not the dependency itself.
        /// </summary>
        private static TransactedObject<IQualifiedDependency> ToTransactedObject(IQualifiedDependency d)
        {
            var e = d.Dependent as Element;
            if (e != null)
            {
                return new TransactedObject<IQualifiedDependency>(d, e.TransactionManager);
            }
            return new TransactedObject<IQualifiedDependency>(d);
        }

        /// <summary>
        /// This returns false if the leaf has no entry or the dependency is not in it. Emptied
        /// lists stay in the dictionary.
        /// </summary>
        private bool DecacheSourceByName(IQualifiedDependency source, QualifiedName oldName)
        {
            List<IQualifiedDependency> sources;
            return _descendantSources.TryGetValue(oldName.Leaf, out sources) && sources.Remove(source);
        }

        private bool DecacheTargetByName(IQualifiedObject target, QualifiedName name)
        {
            List<IQualifiedObject> targets;
            return _descendantTargets.TryGetValue(name.Leaf, out targets) && targets.Remove(target);
        }

        /// <summary>
        /// A new relationship object is added to both indexes. Nothing checks for duplicates, so
        /// callers check HasRelationship or GetNewSources first.
        /// </summary>
        private void CacheTransactedRelationships(TransactedObject<IQualifiedDependency> source, TransactedObject<IQualifiedObject> target)
        {
            List<TransactedQualifiedRelationship> targetRelationships;
            if (!_targetRelationships.TryGetValue(target.Object, out targetRelationships))
            {
                targetRelationships = new List<TransactedQualifiedRelationship>();
                _targetRelationships.Add(target.Object, targetRelationships);
            }

            List<TransactedQualifiedRelationship> sourceRelationships;
            if (!_sourceRelationships.TryGetValue(source.Object, out sourceRelationships))
            {
                sourceRelationships = new List<TransactedQualifiedRelationship>();
                _sourceRelationships.Add(source.Object, sourceRelationships);
            }

            var relationship = new TransactedQualifiedRelationship(target, source);
            targetRelationships.Add(relationship);
            sourceRelationships.Add(relationship);
        }

        /// <summary>
        /// The relationship is found by matching both transacted sides. A list that becomes empty
        /// is removed from the dictionary, so having a key always means there is at least one link.
        /// </summary>
        private void DecacheTransactedRelationship(TransactedObject<IQualifiedDependency> source, TransactedObject<IQualifiedObject> target)
        {
            List<TransactedQualifiedRelationship> targetRelationships;
            if (_targetRelationships.TryGetValue(target.Object, out targetRelationships))
            {
                TransactedQualifiedRelationship relationship = targetRelationships.FirstOrDefault(r => r.TransactedSource == source && r.TransactedTarget == target);
                if (relationship != null)
                {
                    targetRelationships.Remove(relationship);
                    if (targetRelationships.Count == 0)
                    {
                        _targetRelationships.Remove(target.Object);
                    }
                }
            }

            List<TransactedQualifiedRelationship> sourceRelationships;
            if (_sourceRelationships.TryGetValue(source.Object, out sourceRelationships))
            {
                TransactedQualifiedRelationship relationship = sourceRelationships.FirstOrDefault(r => r.TransactedSource == source && r.TransactedTarget == target);
                if (relationship != null)
                {
                    sourceRelationships.Remove(relationship);
                    if (sourceRelationships.Count == 0)
                    {
                        _sourceRelationships.Remove(source.Object);
                    }
                }
            }
        }

        /// <summary>
        /// Finds cached dependencies naming this target's leaf that would match it now and are not
        /// already linked to it. Dependencies in sourceExceptList are skipped, so links that a
        /// rename is already re-queuing are not resolved twice.
        /// </summary>
        private List<IQualifiedDependency> GetNewSources(IQualifiedObject target, IEnumerable<IQualifiedDependency> sourceExceptList)
        {
            var result = new List<IQualifiedDependency>();
            // A target with no parent scope is treated as living at the root.
            QualifiedName targetScopeName = target.ParentScope == null ? QualifiedName.Root : target.ParentScope.MakeAbsoluteQualifiedName();
            List<IQualifiedDependency> sources;
            if (_descendantSources.TryGetValue(target.Name.Leaf, out sources))
            {
                foreach (IQualifiedDependency source in sourceExceptList == null ? sources : sources.Except(sourceExceptList))
                {
                    QualifiedName sourceScopeName;
                    QualifiedName sourcePrefixName = QualifiedName.Empty;
                    GetDependencyNames(source, out sourceScopeName, out sourcePrefixName);
                    if (IsResolvingMatch(sourceScopeName, sourcePrefixName, targetScopeName))
                    {
                        // This is checked before CanResolve, so a dependency already bound to this
                        // target is never queued again.
                        if (!source.QualifiedObjects.Contains(target))
                        {
                            if (source.CanResolve(target))
                            {
                                result.Add(source);
                            }
                        }
                    }
                }
            }
            return result;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private IEnumerable<IQualifiedDependency> GetExistingSources(IQualifiedObject target, QualifiedName oldName)
        {
            var result = new List<IQualifiedDependency>();
            List<IQualifiedDependency> sources;
            if (_descendantSources.TryGetValue(oldName.Leaf, out sources))
            {
                foreach (IQualifiedDependency source in sources)
                {
                    if (source.QualifiedObjects.Contains(target))
                    {
                        result.Add(source);
                    }
                }
            }
            return result;
        }

        private IEnumerable<IQualifiedObject> GetTargets(IQualifiedDependency source)
        {
            return GetTargets(source, _descendantTargets);
        }

        /// <summary>
        /// Lookup is by leaf name first, so only targets sharing the dependency's last name segment
        /// are tested for scope match and CanResolve. It is lazy, so the caches must not change
        /// while the result is being enumerated.
        /// </summary>
        private static IEnumerable<IQualifiedObject> GetTargets(IQualifiedDependency source, IDictionary<string, List<IQualifiedObject>> targets)
        {
            QualifiedName sourceScopeName;
            QualifiedName sourcePrefixName = QualifiedName.Empty;
            GetDependencyNames(source, out sourceScopeName, out sourcePrefixName);

            QualifiedName targetScopeName;
            List<IQualifiedObject> objects;
            if (targets.TryGetValue(source.Name.Leaf, out objects))
            {
                foreach (IQualifiedObject target in objects)
                {
                    targetScopeName = target.ParentScope == null ? QualifiedName.Root : target.ParentScope.MakeAbsoluteQualifiedName();
                    if (IsResolvingMatch(sourceScopeName, sourcePrefixName, targetScopeName))
                    {
                        if (source.CanResolve(target))
                        {
                            yield return target;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// There are three cases. For an absolute name, its branch is the scope and there is no
        /// prefix. For a bare leaf, the dependent's enclosing scope is used. For a relative path,
        /// the branch becomes the prefix and the enclosing scope is still the base. The leaf and
        /// relative cases assume the dependent has a parent scope.
        /// </summary>
        private static void GetDependencyNames(IQualifiedDependency source, out QualifiedName sourceScopeName, out QualifiedName sourcePrefixName)
        {
            sourcePrefixName = QualifiedName.Empty;

            if (source.Name.IsAbsolute)
            {
                sourceScopeName = source.Name.Branch;
            }
            else if (source.Name.IsLeaf)
            {
                sourceScopeName = source.Dependent.ParentScope.MakeAbsoluteQualifiedName();
            }
            else
            {
                sourcePrefixName = source.Name.Branch;
                sourceScopeName = source.Dependent.ParentScope.MakeAbsoluteQualifiedName();
            }
        }

        /// <summary>
        /// The prefix and scope names come from GetDependencyNames and the target scope is
        /// absolute. Without a prefix, the dependency matches targets in its own scope or in a
        /// scope that TryTrim strips from it. With a prefix, the target scope must equal the
        /// prefix, or it must end with the prefix and the part before it must equal or be trimmable
        /// from the source scope.
        /// </summary>
        private static bool IsResolvingMatch(QualifiedName sourceScopeName, QualifiedName sourcePrefixName, QualifiedName targetScopeName)
        {
            QualifiedName trimmedTargetScopeName;
            QualifiedName trimmedSourceScopeName;

            // A relative dependency name such as "A.B.x" gives the prefix "A.B". The match then
            // depends on the target's scope ending with that prefix, not only on the source's own
            // scope.
            if (sourcePrefixName != QualifiedName.Empty)
            {
                if (sourcePrefixName.Equals(targetScopeName))
                {
                    return true;
                }

                if (targetScopeName.TryTrimLeaf(sourcePrefixName, out trimmedTargetScopeName))
                {
                    if (trimmedTargetScopeName.Equals(sourceScopeName))
                    {
                        return true;
                    }

                    if (sourceScopeName.TryTrim(trimmedTargetScopeName, out trimmedSourceScopeName))
                    {
                        return true;
                    }
                }
                return false;
            }

            QualifiedName trimmedScopeName;
            if (sourceScopeName.Equals(targetScopeName) ||
                sourceScopeName.TryTrim(targetScopeName, out trimmedScopeName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every assignment, including undo and redo, tells the enclosing scope about the rename so
        /// it can recache this element by its new leaf and fix links. The outer element is cast to
        /// IQualifiedObject, so it must implement it.
        /// </summary>
        private void SetNameField(QualifiedName newName)
        {
            QualifiedName oldName = _name;
            _name = newName;
            var scope = _outerElement.GetParentScope() as IElementQualifiedScope;
            if (scope != null)
            {
                scope.UpdateQualifiedObjectName((IQualifiedObject)_outerElement, oldName);
            }
        }

        private bool HasRelationship(IQualifiedDependency source, IQualifiedObject target)
        {
            List<TransactedQualifiedRelationship> relationships;
            if (_targetRelationships.TryGetValue(target, out relationships))
            {
                return relationships.Any(r => r.TransactedSource.Object == source);
            }
            return false;
        }

        private void ResolveDependencies(IEnumerable<IQualifiedObject> targets, IEnumerable<IQualifiedDependency> sources)
        {
            // The given targets are indexed by leaf so matching is limited to this set and not the
            // whole cache.
            Dictionary<string, List<IQualifiedObject>> targetCache = IndexTargets(targets);
            foreach (IQualifiedDependency source in sources)
            {
                foreach (IQualifiedObject target in GetTargets(source, targetCache))
                {
                    if (!HasRelationship(source, target))
                    {
                        QueueResolve(target, source);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Dictionary<string, List<IQualifiedObject>> IndexTargets(IEnumerable<IQualifiedObject> targets)
        {
            var targetCache = new Dictionary<string, List<IQualifiedObject>>();
            List<IQualifiedObject> objects;
            foreach (IQualifiedObject target in targets)
            {
                if (!targetCache.TryGetValue(target.Name.Leaf, out objects))
                {
                    objects = new List<IQualifiedObject>();
                    targetCache.Add(target.Name.Leaf, objects);
                }
                objects.Add(target);
            }
            return targetCache;
        }
    }
}
