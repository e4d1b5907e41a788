using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Defines a base class for graph components that rely on the behaviors provided by the <see cref="ViewMonitor{TView,TModel}"/>.
    /// </summary>
    /// <typeparam name="TView">The type of view owned by the owner view model.</typeparam>
    /// <typeparam name="TModel">The type of the source model that backs this component.</typeparam>
    public abstract class GraphComponentViewMonitor<TView, TModel> : ViewMonitor<TView, TModel>
        where TView : DependencyObject
        where TModel : Element
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphComponentViewMonitor{TView,TModel}" /> class.
        /// </summary>
        /// <param name="owner">The owner view model for the view being monitored.</param>
        /// <param name="view">The view being monitored.</param>
        /// <param name="properties">The dependency properties being monitored on the view.</param>
        protected GraphComponentViewMonitor(ElementViewModel owner, TView view, params DependencyProperty[] properties)
            : base(owner, view, properties)
        {
        }

        /// <summary>
        /// Returns whether the model property should be updated.
        /// </summary>
        protected override bool ShouldUpdateModelProperty(TModel model)
        {
            var updateModelProperty = true;

            // Don't update the model if the owner component is not present or if its graph owner is flagged for model
            // updates. Note that this addresses the problem described in CAR820483. When moving a (style owning) plot
            // component, that component's change in position triggered an update to its model's position. That update
            // results a change in the associated view model's bounds data that tries to update the component's position.
            // Back at the start of the cycle, the original position change tries to update the model's position. This
            // causes an infinite loop of position changes.
            var underlyingComponent = (IGraphViewModelComponent)Owner;
            // A null owner, or a graph owner that is in the middle of a model update, blocks the
            // write. Otherwise a moved component's position feeds back through the view model
            // bounds and loops forever.
            if (underlyingComponent is null || underlyingComponent.GraphOwner is object && underlyingComponent.GraphOwner.IsModelUpdate.IsSet)
            {
                updateModelProperty = false;
            }

            // Both checks must pass; the base rule can still veto a write that this class allows.
            return updateModelProperty && base.ShouldUpdateModelProperty(model);
        }

        /// <summary>
        /// Returns the transaction purpose to use for a particular model.
        /// </summary>
        protected override TransactionPurpose GetTransactionPurpose(TModel model)
        {
            // If the view is loaded, and we are not in an interactive transaction, mark the transaction as internal.
            var viewModel = (IGraphViewModelComponent)Owner;
            // A missing graph owner gives a null view, so the purpose falls through to NonUser.
            var graphView = viewModel.GraphOwner is object ? viewModel.GraphOwner.ProxiedElement as LayeredGraph : null;
            if (graphView != null
                && graphView.IsLoaded
                && model.TransactionManager.InteractiveTransactionOwner == null)
            {
                // View-driven syncs on a loaded graph, outside any interactive transaction, are
                // marked Internal and are not treated as user edits.
                return TransactionPurpose.Internal;
            }

            // This covers unloaded views and changes made during an interactive transaction.
            return TransactionPurpose.NonUser;
        }
    }
}
