using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Naming;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A building block class for on-demand resolution of dependencies. When a qualified object is added to a scope,
    /// an <see cref="EmbeddedQualifiedScopeResolve"/> class is queued which determines if an element is interested in
    /// the added qualified object.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal abstract class EmbeddedQualifiedScopeWork : IQueuedTransactedWork
    {                
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="scope">The scope on which the dependency resolution occurs.</param>
        /// <param name="target">The qualified object target.</param>
        /// <param name="source">The qualified dependency from the dependent.</param>
        public EmbeddedQualifiedScopeWork(EmbeddedQualifiedScopeBase scope, TransactedObject<IQualifiedObject> target, TransactedObject<IQualifiedDependency> source)
        {
            _scope = scope;
            _target = target;
            _source = source;
        }

        /// <inheritdoc/>
        public abstract void ManagePostTransactionDelegate();

        /// <inheritdoc/>
        public abstract void ExecuteWorkInTransaction();

        #region IQueuedTransactedWork Members
        #region [Pseudo-Auto]Properties
        /// <inheritdoc/>
        public IEnumerable<ITransactionManager> TransactionManagers
        {
            // Source comes first, then target, and null managers are skipped. When both share one
            // manager it is yielded twice.
            get
            {
                if (this._source.TransactionManager != null)
                    yield return this._source.TransactionManager;

                if (this._target.TransactionManager != null)
                    yield return this._target.TransactionManager;
            }
        }

        /// <inheritdoc/>
        public bool CanTransact
        {
            get
            {
                // Depends only on the source's manager. A target manager alone is not enough.
                return this._source.TransactionManager != null;
            }
        }

        /// <inheritdoc/>
        public bool IsSpanning
        {
            get
            {
                // Also true when exactly one side has a manager. For example, a source manager
                // with a null target counts as spanning.
                return this._source.TransactionManager != this._target.TransactionManager;
            }
        }
        #endregion
        #endregion

        /// <inheritdoc/>
        public void ExecuteWork()
        {
            //Priority is given to ITransactionManager from source
            if (this._source.TransactionManager != null)
            {
                // With no source manager the work runs directly, without any transaction.
                var sourceManager = this._source.TransactionManager;
                var targetManager = this._target.TransactionManager;
                // A shared manager is treated as the source alone, so only one transaction is
                // begun and committed.
                if (targetManager == sourceManager)
                    targetManager = null;

                var shouldBeginSource = sourceManager.ShouldBeginTransaction();
                // A missing target counts as AddItemsDirectly, so it never blocks or defers the
                // work.
                var shouldBeginTarget = BeginTransactionState.AddItemsDirectly;
                if (targetManager != null)
                    shouldBeginTarget = targetManager.ShouldBeginTransaction();

                // Runs now only if each side either begins a transaction or adds items directly.
                // Any other state sends the work to a queue.
                if ((shouldBeginSource == BeginTransactionState.ShouldBeginTransaction || shouldBeginSource == BeginTransactionState.AddItemsDirectly) &&
                    (shouldBeginTarget == BeginTransactionState.ShouldBeginTransaction || shouldBeginTarget == BeginTransactionState.AddItemsDirectly))
                {
                    IActiveTransaction sourceTransaction = null;
                    IActiveTransaction targetTransaction = null;

                    // AddItemsDirectly leaves that transaction null, so it is neither committed
                    // nor cancelled here.
                    if (shouldBeginSource == BeginTransactionState.ShouldBeginTransaction)
                        sourceTransaction = sourceManager.BeginTransaction("DependencyResolutionDependent",
                            TransactionPurpose.NonUser);

                    if (shouldBeginTarget == BeginTransactionState.ShouldBeginTransaction)
                        targetTransaction = targetManager.BeginTransaction("DependencyResolutionResolver", 
                            TransactionPurpose.NonUser);

                    try
                    {
                        ExecuteWorkInTransaction();

                        //Post-Transact need to go here!
                        if (IsSpanning)
                            ManagePostTransactionDelegate();

                        // The source is committed before the target.
                        if (sourceTransaction != null)
                            sourceTransaction.Commit();

                        if (targetTransaction != null)
                            targetTransaction.Commit();
                    }
                    catch
                    {
                        // Any failure cancels whichever transactions were begun here, then
                        // rethrows.
                        if (sourceTransaction != null)
                            sourceTransaction.Cancel();

                        if (targetTransaction != null)
                            targetTransaction.Cancel();

                        throw;
                    }
                }
                else
                {
                    // The target's deferral wins; otherwise the source manager queues the work.
                    // ShouldDefer implies a non-null target, because a missing target reads as
                    // AddItemsDirectly.
                    if (shouldBeginTarget == BeginTransactionState.ShouldDefer)
                        targetManager.QueueWork(this);
                    else
                        sourceManager.QueueWork(this);
                }
            }
            else
            {
                // No transaction is begun and no post-transaction delegate is handled on this
                // path.
                ExecuteWorkInTransaction();
            }            
        }

        /// <summary>The scope on which the resolution occurs.</summary>
        protected EmbeddedQualifiedScopeBase _scope;
        /// <summary>The qualified object target.</summary>
        protected TransactedObject<IQualifiedObject> _target;
        /// <summary>The qualified dependency from the dependent.</summary>
        protected TransactedObject<IQualifiedDependency> _source;

    }

    /// <summary>
    /// Used to determine if a target is interested in a source.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class EmbeddedQualifiedScopeResolve : EmbeddedQualifiedScopeWork
    {
        /// <summary>
        /// By default a resolve attaches no post-transaction delegate. It does so only when the
        /// caller asks.
        /// </summary>
        private bool _resolveShouldManagePostTransactionDelegate = false;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="scope">The scope on which the resolution occurs.</param>
        /// <param name="target">The qualified object target.</param>
        /// <param name="source">The qualified dependency from the dependent.</param>
        /// <param name="resolveShouldManagePostTransactionDelegate">Determines whether it is the delegates responsibility to run this work in post transaction.</param>
        public EmbeddedQualifiedScopeResolve(EmbeddedQualifiedScopeBase scope, TransactedObject<IQualifiedObject> target, TransactedObject<IQualifiedDependency> source, bool resolveShouldManagePostTransactionDelegate)
            : base(scope, target, source)
        {
            _resolveShouldManagePostTransactionDelegate = resolveShouldManagePostTransactionDelegate;
        }

        /// <inheritdoc/>
        public override void ExecuteWorkInTransaction()
        {
            var result = _source.Object.EvaluateResolve(_target.Object);
            // Any other result leaves the scope unchanged.
            if (result == DependencyResolutionResult.ObjectResolvesDependency)
            {
                _scope.CompleteTransactedResolve(_source, _target);
            }
        }

        /// <inheritdoc/>
        public override void ManagePostTransactionDelegate()
        {
            if (_resolveShouldManagePostTransactionDelegate)
            {
                _source.TransactionManager.AttachPostTransactionDelegate(_source.Object.Dependent, _source.Object.EnsureStateFromQualifiedObjects);
            }
        }
    }

    /// <summary>
    /// Used to determine if a source requires a name change with a target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class EmbeddedQualifiedScopeNameChange : EmbeddedQualifiedScopeWork
    {
        private QualifiedName _oldTargetName;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="scope">The scope on which the name change occurs.</param>
        /// <param name="target">The qualified object target.</param>
        /// <param name="source">The qualified dependency from the dependent.</param>
        /// <param name="oldTargetName">The old target name that needs to be changed on the source.</param>
        public EmbeddedQualifiedScopeNameChange(EmbeddedQualifiedScopeBase scope, TransactedObject<IQualifiedObject> target, TransactedObject<IQualifiedDependency> source, QualifiedName oldTargetName)
            : base(scope, target, source)
        {
            _oldTargetName = oldTargetName;
        }

        /// <inheritdoc/>
        public override void ExecuteWorkInTransaction()
        {
            // A source that no longer has a parent scope is skipped entirely.
            if (_source.Object.ParentScope != null)
            {
                var result = _source.Object.EvaluateNameChange(_target.Object);
                // If the new name no longer matches, the dependency is unresolved as Renamed.
                // Otherwise the rename is applied and the source's manager is marked dirty.
                if (result == DependencyResolutionResult.ObjectUnresolvesDependency)
                {
                    _scope.CompleteTransactedUnresolve(_source, _target, DependencyUnresolveReason.Renamed);                                       
                }
                else
                {
                    _scope.CompleteTransactedNameChange(_source, _target, _oldTargetName);
                    if (_source.TransactionManager != null)
                        _source.TransactionManager.DefaultDirtyState = true;
                }
            }
        }

        /// <inheritdoc/>
        public override void ManagePostTransactionDelegate()
        {
            // Attached unconditionally, unlike the resolve work, which depends on its flag.
            _source.TransactionManager.AttachPostTransactionDelegate(_source.Object.Dependent, _source.Object.EnsureStateFromQualifiedObjects);
        }
    }

    /// <summary>
    /// Used to determine if a target removed, requiring a unresolve.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class EmbeddedQualifiedScopeUnresolve : EmbeddedQualifiedScopeWork
    {
        private DependencyUnresolveReason _reason;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="scope">The scope on which the unresolution occurs.</param>
        /// <param name="target">The qualified object target.</param>
        /// <param name="source">The qualified dependency from the dependent.</param>
        /// <param name="reason">The reason why this dependency is being unresolved.</param>
        public EmbeddedQualifiedScopeUnresolve(EmbeddedQualifiedScopeBase scope, TransactedObject<IQualifiedObject> target, TransactedObject<IQualifiedDependency> source, DependencyUnresolveReason reason)
            : base(scope, target, source)
        {
            _reason = reason;
        }

        /// <inheritdoc/>
        public override void ExecuteWorkInTransaction()
        {
            // Completion runs whatever the evaluation does.
            _source.Object.EvaluateUnresolve(_target.Object, _reason);
            _scope.CompleteTransactedUnresolve(_source, _target, _reason);
        }

        /// <inheritdoc/>
        public override void ManagePostTransactionDelegate()
        {
            // Removes the delegate that resolve or rename work may have attached.
            _source.TransactionManager.RemovePostTransactionDelegate(_source.Object.Dependent, _source.Object.EnsureStateFromQualifiedObjects);
        }
    }
}
