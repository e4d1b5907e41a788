using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for a breakpoint
    /// </summary>
    public class BreakpointViewModel : DebugItemViewModel
    {
        /// <summary>
        /// The condition view model is null when the breakpoint has no condition.
        /// </summary>
        private BreakpointConditionViewModel _conditionViewModel = null;
        private ViewModelFactoryManager _viewModelFactoryManager = null;

        /// <summary>
        /// Subscribers attach straight to the model breakpoint's event, so this view model holds no
        /// handler list of its own.
        /// </summary>
        internal event EventHandler ConditionCreated
        {
            add { Breakpoint.ConditionCreated += value; }
            remove { Breakpoint.ConditionCreated -= value; }
        }

        /// <summary>
        /// The factory manager is looked up on first use from the breakpoint's host and then
        /// cached.
        /// </summary>
        private ViewModelFactoryManager ViewModelFactoryManager
        {
            get
            {
                if (_viewModelFactoryManager == null)
                {
                    _viewModelFactoryManager = Breakpoint.Host.GetSharedExportedValue<ViewModelFactoryManager>();
                }
                return _viewModelFactoryManager;
            }
        }

        public BreakpointViewModel(Breakpoint breakpoint) : base(breakpoint)
        {
            // A condition already on the model gets its view model at construction; later changes
            // arrive through the model callbacks below.
            if(breakpoint.Condition != null)
            {
                Condition = CreateBreakpointConditionViewModel(breakpoint.Condition);
            }
        }

        /// <summary>
        /// The underlying breakpoint in the model.
        /// </summary>
        public Breakpoint Breakpoint
        {
            get
            {
                return (Breakpoint)Element;
            }
        }
        
        internal BreakpointConditionViewModel Condition
        {
            get { return _conditionViewModel; }
            private set
            {
                // Assigning the same instance does nothing, which prevents duplicate subscriptions
                // and notifications.
                if (_conditionViewModel != value)
                {
                    UnsubscribeFromConditionPropertyChanged();
                    _conditionViewModel = value;
                    SubscribeToConditionPropertyChanged();
                    // IsSetToPauseOnCondition depends on the condition, so it is raised along with
                    // Condition.
                    NotifyPropertyChanged(nameof(Condition)); NotifyPropertyChanged(nameof(IsSetToPauseOnCondition));
                }
            }
        }

        /// <summary>
        /// True if the breakpoint should cause execution to pause.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return Breakpoint.Enabled;
            }
            set
            {
                Breakpoint.Enabled = value;
            }
        }

        /// <summary>
        /// True if the model element allows the breakpoint to be set to pause when
        /// a condition is met. 
        /// </summary>
        public bool CanHaveCondition
        {
            get
            {
                return Breakpoint.CanHaveCondition;
            }
        }

        /// <summary>
        /// True if the breakpoint is enabled and is set to pause only if a condition
        /// is met.
        /// </summary>
        public bool IsSetToPauseOnCondition
        {
            get
            {
                // This is false when the breakpoint is disabled, even if an enabled condition
                // exists.
                return (Condition?.Enabled ?? false) && Enabled;
            }
        }

        private void UnsubscribeFromConditionPropertyChanged()
        {
            if(Condition != null)
            {
                Condition.PropertyChanged -= ConditionPropertyChanged;
            }
        }

        private void SubscribeToConditionPropertyChanged()
        {
            if(Condition != null)
            {
                Condition.PropertyChanged += ConditionPropertyChanged;
            }
        }

        /// <summary>
        /// A change to the condition's Enabled only matters while the breakpoint is enabled.
        /// Otherwise IsSetToPauseOnCondition stays false.
        /// </summary>
        private void ConditionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Condition.Enabled))
            {
                if (Breakpoint.Enabled)
                {
                    NotifyPropertyChanged(nameof(IsSetToPauseOnCondition));
                }
            }
        }

        /// <summary>
        /// Delete the breakpoint from the underlying model.
        /// </summary>
        public override void Delete()
        {
            BreakpointManager.GetBreakpointManager(Breakpoint).ClearBreakpoint(Breakpoint);
        }

        /// <summary>
        /// Create a view model for a breakpoint condition.
        /// </summary>
        private BreakpointConditionViewModel CreateBreakpointConditionViewModel(BreakpointCondition condition)
        {
            // The view model is chosen by matching both keywords. The result is cast with "as", so
            // if no factory matches, vm is null when Initialize is called.
            var keywords = new BindingKeyword[] { new BindingKeyword("UserSettings"), condition.BreakpointConditionKeyword };
            var vm = ViewModelFactoryManager.CreateViewModelForKeywords(keywords) as BreakpointConditionViewModel;
            vm.Initialize(condition);
            return vm;
        }

        /// <summary>
        /// Updates the condition view model property as needed whenever 
        /// the underlying model for the breakpoint condition changes.
        /// </summary>
        private void RefreshCondition()
        {
            var newCondition = Breakpoint.Condition;

            // the breakpoint condition was deleted
            if (newCondition == null)
            {
                Condition = null;
            }

            // the breakpoint condition is new or replaced
            else if (newCondition != Condition?.Condition)
            {
                Condition = CreateBreakpointConditionViewModel(newCondition);
            }
        }

        /// <summary>
        /// Called from the model when a component is added.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The base class handles the component first; this override then wraps any new
            // condition.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // if a new breakpoint condition has been added, create a view model for it
            if (newComponent is BreakpointCondition breakpointCondition)
            {
                Condition = CreateBreakpointConditionViewModel(breakpointCondition);
            }
        }

        /// <summary>
        /// Called from the model when a component is removed.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Condition is cleared before the base class processes the removal, so no handler
            // stays on the removed condition's view model.
            if (oldComponent is BreakpointCondition)
            {
                Condition = null;
            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <summary>
        /// Called from the model when a model property changes.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            switch (propertyName)
            {
                case nameof(Breakpoint.Enabled):
                    NotifyPropertyChanged(nameof(Enabled));
                    // The pause-on-condition state changes with Enabled only when an enabled
                    // condition exists.
                    if (Condition?.Enabled ?? false)
                    {
                        NotifyPropertyChanged(nameof(IsSetToPauseOnCondition));
                    }
                    break;
                case nameof(Breakpoint.Index):
                    NotifyPropertyChanged(nameof(Index));
                    break;
                case nameof(Breakpoint.Location):
                    NotifyPropertyChanged(nameof(Location));
                    break;
                case nameof(Breakpoint.Element):
                    NotifyPropertyChanged(nameof(ElementName));
                    break;
                // Condition changes go through RefreshCondition so that replacing or deleting the
                // condition rebuilds or drops its view model.
                case nameof(Breakpoint.Condition):
                    RefreshCondition();
                    break;
                case nameof(Breakpoint.CanHaveCondition):
                    NotifyPropertyChanged(nameof(CanHaveCondition));
                    break;
            }
        }
    }
}
