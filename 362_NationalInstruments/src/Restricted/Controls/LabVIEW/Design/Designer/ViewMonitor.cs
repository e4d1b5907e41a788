/*
 * Keeps a source model element in step with properties of its WPF view. The constructor binds each
 * given dependency property on the monitor to the same-named property of the view, and derived
 * classes register OnPropertyChanged as their change callback. OnPropertyChanged resolves the
 * model through GetModel and checks ShouldUpdateModelProperty. SetModelProperty then compares the
 * converted view value with the model's current value and writes through SetProperty inside a
 * transaction only when they differ. IsFromView is true during that write, and
 * DisableViewNotifications lets the owner mute the monitor while it pushes model values into the
 * view.
 */
using System;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Binding base class for a SourceModel element and its Presentation view.
    /// </summary>
    public abstract class ViewMonitor<TView, TModel> : DependencyObject, IViewMonitor
        where TView : DependencyObject
        where TModel : Element
    {
        private readonly ElementViewModel _owner;
        private readonly TView _view;
        private bool _isFromView;

        bool IViewMonitor.IsFromView => _isFromView;

        bool IViewMonitor.DisableViewNotifications { get; set; }

        protected ViewMonitor(ElementViewModel owner, TView view, params DependencyProperty[] properties)
        {
            foreach (var dependencyProperty in properties)
            {
                // The binding path is the dependency property's name, so each registered property
                // must share its name with a property on the view.
                var binding = new Binding(dependencyProperty.Name)
                              {
                                  Source = view
                              };
            
                BindingOperations.SetBinding(this, dependencyProperty, binding);
            }

            // The owner is assigned only after the bindings, so a change callback raised while
            // binding sees a null owner and OnPropertyChanged returns early.
            _owner = owner;
            _view = view;
        }

        protected static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DependencyProperty property = e.Property;
            String propertyName = property.Name;
            ViewMonitor<TView, TModel> viewMonitor = (ViewMonitor<TView, TModel>)d;
            // Without an owner the model is default(TModel), which is null for an Element type, so
            // nothing is written.
            TModel owner = viewMonitor._owner == null ? default(TModel) : viewMonitor.GetModel(viewMonitor._owner, viewMonitor._view);

            if (owner == null)
            {
                return;
            }

            if (!viewMonitor.ShouldUpdateModelProperty(owner))
            {
                return;
            }

            viewMonitor.SetModelProperty(owner, propertyName, e.NewValue);
        }

        protected virtual void SetModelProperty(TModel model, string propertyName, object value)
        {
            // Stays true for the whole write so that IViewMonitor.IsFromView reports changes
            // originating from the view.
            _isFromView = true;

            // Expression values are compared by their current value, and view enums are converted
            // to model types, so equivalent values compare equal.
            object modelValue = GetCurrentValue(GetModelValue(model, propertyName));
            object viewValue = GetConvertedViewValue(value);

            // Equal values skip the transaction; for example, a horizontal view orientation whose
            // converted value equals the model's orientation writes nothing.
            if (!Object.Equals(modelValue, viewValue))
            {
                TransactionPurpose transactionPurpose = GetTransactionPurpose(model);
                // Uses a top-level transaction when the manager says to ignore beginning one or no
                // interactive owner exists; otherwise it opens a nested transaction and commits
                // it.
                if (model.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Ignore || model.TransactionManager.InteractiveTransactionOwner == null)
                {
                    model.TransactionManager.TransactTopLevel(LocalizationHelpers.NotLocalized("editing view property: ") + propertyName, transactionPurpose, () =>
                    {
                        SetProperty(model, propertyName, value);
                    });
                }
                else
                {
                    using (var transaction = model.TransactionManager.BeginTransaction(LocalizationHelpers.NotLocalized("editing view property: ") + propertyName, transactionPurpose))
                    {
                        SetProperty(model, propertyName, value);
                        transaction.Commit();
                    }
                }
            }

            _isFromView = false;
        }

        private static object GetCurrentValue(object modelValue)
        {
            PropertyExpression propertyExpression = modelValue as PropertyExpression;
            return propertyExpression == null ? modelValue : propertyExpression.CurrentValue;
        }

        /// <summary>
        /// Return a flag indicating whether we should modify the source model.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected virtual bool ShouldUpdateModelProperty(TModel model)
        {
            // Rollback, recommit or disabled notifications each block the write, so view changes
            // caused by those operations are not written back to the model.
            return model != null && 
                   model.TransactionManager != null && 
                   !model.TransactionManager.IsInRollback && 
                   !model.TransactionManager.IsInRecommit &&
                   !((IViewMonitor)this).DisableViewNotifications;
        }

        protected virtual TransactionPurpose GetTransactionPurpose(TModel model)
        {
            return TransactionPurpose.NotApplicable;
        }

        protected virtual object GetModelValue(TModel model, string propertyName)
        {
            object value;
            PropertySymbol symbol = model.GetSymbolForParsing(propertyName);
            // The boolean result is ignored; whatever the lookup places in value is returned.
            model.TryGetValue(symbol, out value);
            return value;
        }

        protected virtual object GetConvertedViewValue(object viewValue)
        {
            if (viewValue == null)
            {
                return null;
            }

            // Visibility and Orientation are converted to their source model equivalents; every
            // other value passes through unchanged.
            if (viewValue.GetType() == typeof(Visibility))
            {
                return NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility)viewValue);
            }

            if (viewValue.GetType() == typeof(System.Windows.Controls.Orientation))
            {
                return NationalInstruments.Controls.Runtime.SMOrientationConverter.FromOrientation((System.Windows.Controls.Orientation)viewValue);
            }

            return viewValue;
        }

        protected abstract TModel GetModel(ElementViewModel owner, TView view);

        protected abstract void SetProperty(TModel model, string propertyName, object value);

        /// <summary>
        /// Owner ViewModel for this view monitor.
        /// </summary>
        protected ElementViewModel Owner => _owner;
    }
}
