using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A decorator <see cref="TypeDefinitionReferenceViewModel"/>
    /// that adds text editing and resizing services
    /// and connects to the model, providing control property commands.
    /// </summary>
    public class TypeDefinitionControlViewModel : TypeDefinitionReferenceViewModel
    {
        private readonly IUIViewModel _primaryViewModel;

        /// <summary>
        /// Initializes an instance of the <see cref="TypeDefinitionControlViewModel"/> class.
        /// </summary>
        public TypeDefinitionControlViewModel(Element model, IUIViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
            _primaryViewModel = primaryViewModel;

            // Only UIModel elements carry data item bindings to observe; other elements get no
            // observers.
            if (Element is UIModel element)
            {
                BindToModel(element);
            }
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Text support
            if (typeof(T) == typeof(ITextEditable))
            {
                // CreateIfNeeded may return null, in which case the query falls through to the
                // base services rather than returning an empty result.
                var textEditable = TypeDefinitionTextEditable.CreateIfNeeded(PrimaryViewModel);
                if (textEditable != null)
                {
                    return new QueryResult<T>(textEditable as T);
                }
            }

            // Resizing
            if (typeof(T) == typeof(IResizableItem))
            {
                var resizable = TypeDefinitionResizableItem.CreateIfNeeded(PrimaryViewModel);
                if (resizable != null)
                {
                    return new QueryResult<T>(resizable as T);
                }
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            // Show the control specific instance name header for the control, rather than the
            // generic BD instance name header provided by the TD.
            // Note: if additional headers would be added (e.g. for the rep), this selection
            // check should be done for the individual controls, rather than collectively on the
            // selection
            if (context.Selection.HasExactly(1))
            {
                // A single selection shows the control's own instance name header; several
                // selected items fall back to the shared header content.
                AddTypeDefinitionHeaderIfApplicable(context, PanelCommonCommands.HeaderInstanceNameCommand);
            }
            else
            {
                ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context);
            }
        }

        /// <remarks>
        /// This behavior may not be appropriate for all type-definition items, but is appropriate for the UI items
        /// (i.e. controls and indicators) we want to provide in this base class.
        /// </remarks>
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);
            ControlIndicatorCommands.AddControlIndicatorEditorIfSupported(context);
        }

        /// <inheritdoc />
        public override void Removed()
        {
            // Observers added in the constructor must be removed before the base teardown, or the
            // data items would keep notifying a removed view model.
            if (Element is UIModel element)
            {
                UnbindFromModel(element);
            }
            base.Removed();
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement is DataItem dataItem)
            {
                // When the default value is changed we need to
                // push that down to the view if we're bound to it
                // via CurrentValue.
                if (propertyName == nameof(DataItem.CurrentValue) ||
                    propertyName == nameof(DataItem.DefaultValue))
                {
                    // The cast assumes the element is a UIModel; a data item notification can only
                    // arrive here after BindToModel or AttachToDataItem registered this view
                    // model, which happens only for a UIModel.
                    var model = (UIModel)Element;
                    var owner = model.GetDataItemOwner();
                    if (owner?.BindingManager is DataItemBindingManager manager)
                    {
                        // Only bindings whose target is the changed data item are pushed, so one
                        // item bound to several properties updates each of them and unrelated
                        // bindings are left alone.
                        var bindings = manager.GetBindings(model.ToBindable())
                            .Where(b => b.Target == dataItem);
                        foreach (var binding in bindings)
                        {
                            // The current value is pushed for a DefaultValue change too, since the
                            // view shows CurrentValue rather than the default.
                            _primaryViewModel.UpdateViewProperty(binding.PropertySymbol, dataItem.CurrentValue);
                        }
                    }
                }
            }
            if (modelElement == Model)
            {
                if (transactionItem is PropertyExpressionSetTransactionItem propSetItem)
                {
                    var state = transactionItem.State;
                    // For these states the item is replayed in its recorded direction, so the old
                    // expression is detached and the new one attached; for any other state the
                    // roles swap so that an undo or rollback restores the earlier binding.
                    var forwards = state == TransactionState.Arriving || state == TransactionState.Undone || state == TransactionState.Delete || state == TransactionState.Cancelling;
                    var oldExpression = forwards ? propSetItem.OldExpression : propSetItem.NewExpression;
                    var newExpression = forwards ? propSetItem.NewExpression : propSetItem.OldExpression;

                    if (oldExpression is DataItemBindingExpression)
                    {
                        // Detaching before attaching keeps the observer count balanced when the
                        // same data item appears in both expressions.
                        DetachFromDataItem(oldExpression as DataItemBindingExpression);
                    }
                    if (newExpression is DataItemBindingExpression)
                    {
                        AttachToDataItem(newExpression as DataItemBindingExpression, propSetItem.Property);
                    }
                }
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        private void AttachToDataItem(DataItemBindingExpression dataItemExpression, PropertySymbol property)
        {
            var item = dataItemExpression.Target;
            if (item != null)
            {
                // Observing the data item routes its CurrentValue and DefaultValue changes into
                // ModelPropertyChanged.
                item.AddObserver(this);
                // A data item whose current value was never set leaves the view property untouched
                // instead of overwriting it with an unset value.
                if (dataItemExpression.Target.CurrentValueSet)
                {
                    _primaryViewModel.UpdateViewProperty(property, dataItemExpression.Target.CurrentValue);
                }
            }
        }

        /// <summary>
        /// Binds the UIModel properties to update the associated ViewModel
        /// </summary>
        private void BindToModel(UIModel model)
        {
            // Bind to data items
            foreach (var property in model.AllPropertyExpressions)
            {
                var dataItemBinding = property.Value as DataItemBindingExpression;
                if (dataItemBinding != null)
                {
                    AttachToDataItem(dataItemBinding, property.Key);
                }
            }
        }

        private void DetachFromDataItem(DataItemBindingExpression dataItemExpression)
        {
            var item = dataItemExpression.Target;
            if (item != null)
            {
                item.RemoveObserver(this);
            }
        }

        /// <summary>
        /// Unbinds the UIModel properties to update the associated ViewModel
        /// </summary>
        private void UnbindFromModel(UIModel model)
        {
            // Unbind from data items
            foreach (var property in model.AllPropertyExpressions)
            {
                var dataItemBinding = property.Value as DataItemBindingExpression;
                if (dataItemBinding != null)
                {
                    DetachFromDataItem(dataItemBinding);
                }
            }
        }
    }
}
