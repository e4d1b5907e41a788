using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using static NationalInstruments.SourceModel.TransactionManagerExtensions;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the base class for a view model for editing the conditions of all types of
    /// breakpoint.
    /// </summary>
    internal abstract class BreakpointConditionViewModel : ViewModelBase, IModelObserver
    {
        private BreakpointConditionControl _view;

        /// <summary>
        /// Called at most once per view model, the first time View is read.
        /// </summary>
        protected abstract BreakpointConditionControl CreateVisualControl();

        /// <summary>
        /// Gets the condition being edited.
        /// </summary>
        public BreakpointCondition Condition { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the condition is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return Condition.Enabled;
            }

            set
            {
                if (Condition.Enabled != value)
                {
                    // Enabled is changed in an undoable user transaction, and only when the value
                    // differs.
                    this.TransactionManager.TransactUser("Change Enabled", () => Condition.Enabled = value);
                }
            }
        }

        protected IModelNotificationManager NotificationManager => TransactionManager.NotificationManager;

        protected ITransactionManager TransactionManager { get; private set; }

        /// <summary>
        /// Gets the visual control.
        /// </summary>
        public override NationalInstruments.Core.PlatformVisual View
        {
            get
            {
                // The control is built lazily and given this view model as its DataContext.
                if (_view == null)
                {
                    _view = CreateVisualControl();
                    _view.DataContext = this;
                }

                return _view;
            }
        }
        /// <summary>
        /// Subscribes this view model to the notification manager
        /// </summary>
        /// <param name="condition">The condition to be viewed by the view model</param>
        public void Initialize(BreakpointCondition condition)
        {
            Condition = condition;
            TransactionManager = condition.TransactionManager;
            NotificationManager.AddObserver(Condition, this);
        }

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public virtual bool ModelDetached(Element modelElement)
        {
            // Stops observing only when the detached element is this condition.
            if (ReferenceEquals(Condition, modelElement))
            {
                NotificationManager.RemoveObserver(Condition, this);
            }

            return true;
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A change to CanBeEnabled also refreshes Enabled, because bound UI may depend on
            // both.
            if (propertyName == nameof(Enabled) || propertyName == nameof(BreakpointCondition.CanBeEnabled))
            {
                NotifyPropertyChanged(nameof(Enabled));
            }
        }
    }
}
