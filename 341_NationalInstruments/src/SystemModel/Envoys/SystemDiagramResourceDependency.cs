/*
 * Defines a dependency whose target lives in the source property named "Target" and which reacts
 * when that target's exports change. The public constructor wraps the owning element and a
 * caller-supplied adapt callback in a private observer, and the private constructor registers that
 * observer with the base dependency. On an export change, the observer does nothing if the owner
 * is not an Element, if the shared helper rejects the change, or if handling is deferred.
 * Otherwise it runs the callback inside a non-user transaction and also attaches it as a named
 * post-transaction side effect.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Defines a dependency upon a SystemResource.
    /// </summary>
    public class SystemDiagramResourceDependency : Dependency, NationalInstruments.MocCommon.SourceModel.INameControlDependency
    {
        /// <summary>
        /// Observer created once per dependency and registered with the base class in the private
        /// constructor.
        /// </summary>
        private readonly DependencyTargetExportChanged _dependencyTargetExportChanged;

        /// <summary>
        /// Initializes a new instance of the SystemDiagramResourceDependency class.
        /// </summary>
        public SystemDiagramResourceDependency(
            IQualifiedSource owningElement,
            Action<ExportsChangeReason> adapt,
            bool signatureImpactingDependency) : this(
            owningElement,
            new DependencyTargetExportChanged(owningElement as NationalInstruments.SourceModel.Element, adapt),
            signatureImpactingDependency)
        {
        }

        /// <summary>
        /// Name of Source property that holds target.
        /// </summary>
        public override string SourcePropertyName
        {
            get { return "Target"; }
        }

        /// <summary>
        /// Transaction hints.
        /// </summary>
        protected virtual TransactionHints Hints
        {
            // Defaults to no hints; derived classes can override it to supply others.
            get { return TransactionHints.None; }
        }

        /// <summary>
        /// Passes null for the base constructor's other two arguments and registers the observer
        /// straight away, so notifications can arrive as soon as construction finishes.
        /// </summary>
        private SystemDiagramResourceDependency(
            IQualifiedSource owningElement,
            DependencyTargetExportChanged dependencyTargetExportChanged,
            bool signatureImpactingDependency) : base(owningElement, null, null)
        {
            _dependencyTargetExportChanged = dependencyTargetExportChanged;
            RegisterExportChangedObserver(_dependencyTargetExportChanged);
        }

        /// <summary>
        /// Holds the owner cast to Element, so the owner is null when the owning source is not an
        /// Element, and then every notification is ignored.
        /// </summary>
        private class DependencyTargetExportChanged : IDependencyTargetExportChanged
        {
            private readonly NationalInstruments.SourceModel.Element _owningElement;
            private readonly Action<ExportsChangeReason> _adapt;

            internal DependencyTargetExportChanged(
                NationalInstruments.SourceModel.Element owningElement,
                Action<ExportsChangeReason> adapt)
            {
                _owningElement = owningElement;
                _adapt = adapt;
            }

            /// <summary>
            /// Handling for the envoy export changed.
            /// </summary>
            /// <param name="envoy">The envoy.</param>
            /// <param name="data">Data for export changed event.</param>
            public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                // A null owner or a change the helper filters out ends the call synchronously with
                // no adaptation.
                if (_owningElement == null ||
                    !DependencyTargetExportChangedHelpers.ShouldProcessExportChange(_owningElement, envoy, data))
                {
                    return AsyncHelpers.CompletedTask;
                }

                // When handling is deferred, nothing runs now; the deferred handler receives this
                // observer together with the envoy and data.
                if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
                {
                    return AsyncHelpers.CompletedTask;
                }

                // Without a callback there is nothing to adapt, so no transaction is opened.
                if (_adapt != null)
                {
                    // The result may be null, as the check below allows; only a transaction begun
                    // here is committed here.
                    using (var activeTransaction = TransactionManager.BeginTransactionIfNecessary("Adapt", TransactionPurpose.NonUser))
                    {
                        // Adapts at once so the change takes effect within the current
                        // transaction.
                        Adapt(data.Reason);

                        // Also schedules the same adaptation to run after the transaction; because
                        // the name comes from SelectAdaptReason, an unhandled reason throws here,
                        // after the immediate Adapt has already run.
                        TransactionManager.AttachNamedPostTransactionSideEffect(_owningElement, SelectAdaptReason(data.Reason), () => Adapt(data.Reason));

                        if (activeTransaction != null)
                        {
                            activeTransaction.Commit();
                        }
                    }
                }

                return AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// Maps each of the four handled reasons to a fixed side-effect name, for example
            /// Rename gives "AdaptForRename"; any other reason throws ArgumentOutOfRangeException.
            /// </summary>
            private string SelectAdaptReason(ExportsChangeReason reason)
            {
                switch (reason)
                {
                    case ExportsChangeReason.Resolve:
                        return "AdaptForResolve";
                    case ExportsChangeReason.Unresolve:
                        return "AdaptForUnresolve";
                    case ExportsChangeReason.Rename:
                        return "AdaptForRename";
                    case ExportsChangeReason.PropertyChange:
                        return "AdaptForPropertyChange";
                    default:
                        throw new System.ArgumentOutOfRangeException("reason");
                }
            }

            /// <summary>
            /// Reached only after the null check on _adapt, so the callback is non-null here.
            /// </summary>
            private void Adapt(ExportsChangeReason reason)
            {
                _adapt.Invoke(reason);
            }

            /// <summary>
            /// Null when the owner is null; OnExportsChangedAsync reads it only after confirming
            /// the owner is non-null.
            /// </summary>
            private ITransactionManager TransactionManager
            {
                get
                {
                    return _owningElement?.TransactionManager;
                }
            }
        }
    }
}
