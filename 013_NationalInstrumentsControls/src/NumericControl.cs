using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Data.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Base class for creating numeric controls.
    /// </summary>
    /// <typeparam name="TValue">The value type that the control displays.</typeparam>
    /// <typeparam name="TOffset">The offset type that the control displays.</typeparam>
    [DefaultProperty("Value")]
    public abstract class NumericControl<TValue, TOffset> : Control, Primitives.INumericControl<TValue, TOffset>, INumericControlInteractorTarget
    {
        /// <summary>
        /// Kept under a key name beside the public identifier so CoercedValue only changes through
        /// its private setter.
        /// </summary>
        private static readonly DependencyProperty CoercedValuePropertyKey;

        internal static readonly DependencyProperty CoercedValueProperty;
        
        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// Identifies the Interval dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IntervalProperty;

        private static readonly DependencyProperty IsReadOnlyPropertyKey;

        internal static readonly DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// Built once per closed generic type in the static constructor; every instance shares
        /// these value and interval operations.
        /// </summary>
        private static readonly INumericControlOperations<TValue, TOffset> _ops;

        private readonly NumericControlInteractor _interactor;
        private bool _inputBindingsInitialized;

        /// <summary>
        /// Gets the range that the value of the control is clipped against.
        /// </summary>
        protected abstract Range<TValue> ActualRange { get; }

        /// <summary>
        /// The order inside matters: _ops must exist before ValueProperty and IntervalProperty are
        /// registered, because their default values come from it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NumericControl()
        {
            // Throws from the static constructor when TValue and TOffset have no numeric
            // operations, so the type cannot be used for that pair at all.
            _ops = GetNumericControlOperations();

            CoercedValuePropertyKey = DependencyProperty.Register(
                "CoercedValue", 
                typeof(TValue), 
                typeof(NumericControl<TValue, TOffset>),
                new PropertyMetadata(default(TValue), CoercedValueChangedShim));
            // The same identifier is published internally; writes still go through the key in the
            // private setter.
            CoercedValueProperty = CoercedValuePropertyKey;

            ValueProperty = DependencyProperty.Register(
                "Value", 
                typeof(TValue), 
                typeof(NumericControl<TValue, TOffset>), 
                new PropertyMetadata(_ops.DefaultValue, ValueChangedShim));

            IntervalProperty = DependencyProperty.Register(
                "Interval",
                typeof(TOffset),
                typeof(NumericControl<TValue, TOffset>),
                new PropertyMetadata(_ops.DefaultInterval, IntervalChangedShim));

            IsReadOnlyPropertyKey = DependencyProperty.Register(
                "IsReadOnly",
                typeof(bool),
                typeof(NumericControl<TValue, TOffset>),
                new PropertyMetadata(false, IsReadOnlyChangedShim));
            // Same pattern as CoercedValue: the setter is protected, and callers outside the class
            // hierarchy only read the value.
            IsReadOnlyProperty = IsReadOnlyPropertyKey;

            // Class command bindings are registered after the properties exist, so they apply to
            // every instance of this closed type.
            InitializeType();
        }

        /// <summary>
        /// Gets the <see cref="Value"/> coerced against <see cref="Range{T}.Minimum"/> and <see cref="Range{T}.Maximum"/>.
        /// </summary>
        [Category("Data")]
        public TValue CoercedValue
        {
            get
            {
                return (TValue)GetValue(CoercedValueProperty);
            }

            private set
            {
                // Assigned only from InvalidateCoercedValue, which always clips Value against
                // ActualRange first.
                SetValue(CoercedValuePropertyKey, value);
            }
        }

        private static void CoercedValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericControl<TValue, TOffset>)d;
            control.OnCoercedValueChanged((TValue)e.OldValue, (TValue)e.NewValue);
        }

        /// <summary>
        /// Called after the property changes.
        /// </summary>
        /// <param name="oldValue">Old value that was set before property change.</param>
        /// <param name="newValue">New value as a result of property change.</param>
        protected virtual void OnCoercedValueChanged(TValue oldValue, TValue newValue)
        {
        }

        /// <summary>
        /// Gets whether the control is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }

            protected set
            {
                SetValue(IsReadOnlyPropertyKey, value);
            }
        }

        private static void IsReadOnlyChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericControl<TValue, TOffset>)d;
            control.OnIsReadOnlyChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called after the property changes.
        /// </summary>
        /// <param name="oldValue">Old value that was set before property change.</param>
        /// <param name="newValue">New value as a result of property change.</param>
        protected virtual void OnIsReadOnlyChanged(bool oldValue, bool newValue)
        {
        }
        
        /// <summary>
        /// Fires when the control's Value property is about to change. This event can be hooked to cancel value
        /// changes and modify the new value before it is committed.
        /// </summary>
        public event EventHandler<ValueChangingEventArgs<TValue>> ValueChanging;

        /// <summary>
        /// This method fires the NumericControl.ValueChanging routed event.
        /// </summary>
        /// <param name="e">A ValueChangingEventArgs that contains the event data.</param>
        protected virtual void OnValueChanging(ValueChangingEventArgs<TValue> e)
        {
            e.GuardParam("e").NotNull();
            // Reads the delegate once, so a handler removed on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = Interlocked.CompareExchange(ref ValueChanging, null, null);

            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Fires after the control's Value property changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<TValue>> ValueChanged;

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        /// <param name="e">Event arguments associated with this event.</param>
        protected virtual void OnValueChanged(ValueChangedEventArgs<TValue> e)
        {
            e.GuardParam("e").NotNull();
            // Same single read of the delegate as OnValueChanging.
            var handler = Interlocked.CompareExchange(ref ValueChanged, null, null);
            
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Category("Value")]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Property is distinct from DependencyObject.GetValue member.")]
        public virtual TValue Value
        {
            get { return (TValue)GetValue(ValueProperty); }
            // Setting Value directly skips CoerceValue and the ValueChanging veto; only
            // ChangeValue runs them. CoercedValue is still recomputed afterwards through the
            // change callback.
            set { SetValue(ValueProperty, value); }
        }

        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericControl<TValue, TOffset>)d;
            control.OnValueChanged((TValue)e.OldValue, (TValue)e.NewValue);
        }

        /// <summary>
        /// Called after the property changes.
        /// </summary>
        /// <param name="oldValue">Old value that was set before property change.</param>
        /// <param name="newValue">New value as a result of property change.</param>
        protected virtual void OnValueChanged(TValue oldValue, TValue newValue)
        {
            // Recomputes CoercedValue and raises the public ValueChanged event; overrides that
            // skip the base call stop both.
            OnValueChanged();
        }
        
        /// <summary>
        /// Gets or sets the interval added or subtracted to or from the value.
        /// </summary>
        [Category("Behavior")]
        public virtual TOffset Interval
        {
            get { return (TOffset)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        /// <summary>
        /// Called after the property changes.
        /// </summary>
        /// <param name="oldValue">Old value that was set before property change.</param>
        /// <param name="newValue">New value as a result of property change.</param>
        protected virtual void OnIntervalChanged(TOffset oldValue, TOffset newValue)
        {
        }

        /// <summary>
        /// True only while an invalid Interval is being written back, so the nested change callback
        /// returns at once instead of validating the old value again.
        /// </summary>
        bool _privateBackingFieldForProperty_Interval_RevertingDependencyPropertyChange_SL;
        private static void IntervalChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericControl<TValue, TOffset>)d;

            // Re-entry from the revert below: the restored old value was valid before, so it is
            // neither checked again nor reported as a change.
            if (control._privateBackingFieldForProperty_Interval_RevertingDependencyPropertyChange_SL)
                return;

            var newValue = e.NewValue;

            // An Interval is accepted only when it is greater than zero and not a special value;
            // zero or a negative step would make increment and decrement stand still or move the
            // wrong way.
            var canCoerce = (Internal.DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<TOffset>(newValue));

            if (!canCoerce)
            {
                // Dependency properties here have no coerce step, so the old value is written
                // back, and the flag is raised around the write so this callback ignores it.
                control._privateBackingFieldForProperty_Interval_RevertingDependencyPropertyChange_SL = true;
                control.SetValue(IntervalProperty, e.OldValue);
                control._privateBackingFieldForProperty_Interval_RevertingDependencyPropertyChange_SL = false;
                
                var g = ((object)(newValue)).GuardParam("value");
                // Always throws, because the condition is false; the revert above has already
                // restored the old Interval, so OnIntervalChanged is never called for the rejected
                // value.
                g.Satisfies(false, @"'{0}' is not a valid value for property 'Interval'.", newValue);
            }

            control.OnIntervalChanged((TOffset)e.OldValue, (TOffset)e.NewValue);
        }

        /// <summary>
        /// Starts as Programmatic; ChangeValue sets it for the length of its own update, so
        /// ValueChanged can report where the change came from.
        /// </summary>
        private readonly ScopedVariable<PropertyChangeSource> _valueChangeSource = new ScopedVariable<PropertyChangeSource>("ValueChangeSource", PropertyChangeSource.Programmatic);
        
        /// <summary>
        /// Initializes a new instance of the NumericControl&lt;TValue, TOffset&gt; class.
        /// </summary>
        protected NumericControl()
        {
            // Turns on the class command bindings registered in InitializeType for this instance.
            this.EnableSilverlightClassCommandBindings();

            _interactor = new NumericControlInteractor(this);
            // Wheel scrolling goes through the interactor, which honours
            // IsScrollWheelIncrementDecrementEnabled.
            this.MouseWheel += _interactor.ExecuteScrollWheelInteraction;
        }

        /// <summary>
        /// Gets the collection of keyboard gestures that maps to the increment
        /// command. Override this property to change which keys increment the
        /// value of the control.
        /// </summary>
        protected virtual IEnumerable<InputGesture> IncrementGestures
        {
            get
            {
                // The keyboard bindings are built from this list once, in InitializeInputBindings,
                // so overriding it has effect only before the first template is applied.
                yield return NumericControlCommands.DefaultIncrementGesture;
            }
        }

        /// <summary>
        /// Gets the collection of keyboard gestures that maps to the decrement
        /// command. Override this property to change which keys decrement the
        /// value of the control.
        /// </summary>
        protected virtual IEnumerable<InputGesture> DecrementGestures
        {
            get
            {
                yield return NumericControlCommands.DefaultDecrementGesture;
            }
        }

        /// <summary>
        /// Gets or sets whether the control increments/decrements by <see cref="Interval"/> when a key
        /// is pressed.
        /// </summary>
        protected bool IsKeyboardIncrementDecrementEnabled
        {
            get
            {
                return _interactor.EnableKeyboard;
            }

            set
            {
                _interactor.EnableKeyboard = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control increments/decrements by <see cref="Interval"/> when the
        /// mouse wheel is scrolled.
        /// </summary>
        protected bool IsScrollWheelIncrementDecrementEnabled
        {
            get
            {
                return _interactor.EnableScrollWheel;
            }

            set
            {
                _interactor.EnableScrollWheel = value;
            }
        }

        /// <summary>
        /// Changes the Value property one interval in the positive direction.
        /// </summary>
        public void MoveNext()
        {
            // Source Programmatic marks a code-driven step, as opposed to key and wheel steps from
            // the interactor, which are Interactive.
            IncrementByMultiple(1, PropertyChangeSource.Programmatic);
        }

        /// <summary>
        /// Changes the Value property one interval in the negative direction.
        /// </summary>
        public void MovePrevious()
        {
            IncrementByMultiple(-1, PropertyChangeSource.Programmatic);
        }

        /// <summary>
        /// Changes the value the given multiple of the interval from the current value.
        /// </summary>
        /// <param name="multiple">The multiple of the interval to change the value in either
        /// the positive or negative direction.</param>
        /// <param name="changeSource">The source of the property change.</param>
        protected void IncrementByMultiple(int multiple, PropertyChangeSource changeSource)
        {
            // An edit still pending in a derived class is committed first, so the step starts from
            // the value it produces.
            CommitValueChange();
            // Steps from CoercedValue rather than Value, so a Value outside the range moves from
            // the clipped value. For example, range 0 to 10, Value 15, Interval 1 and multiple -1
            // step from 10 to 9, not from 15 to 14.
            var newValue = GetMultipleIncrementValue(CoercedValue, multiple);
            ChangeValue(newValue, changeSource);
        }

        /// <summary>
        /// Given a value and a multiple of the Interval, gets the value of the incremented or decremented
        /// multiple of the interval from the control's current value.
        /// </summary>
        /// <param name="value">The value to increment or decrement.</param>
        /// <param name="multiple">The multiple of the interval to change the value. This value can be negative.</param>
        /// <returns>The incremented or decremented value.</returns>
        protected virtual TValue GetMultipleIncrementValue(TValue value, int multiple)
        {
            // The step is multiple times Interval, added to value; a negative multiple moves
            // downward. The result is not clipped here; ChangeValue clips it.
            var newValue = _ops.MultipleIncrement(value, Interval, multiple);
            return newValue;
        }

        /// <summary>
        /// Called when value of the control should change due to user interaction or programmatically.
        /// </summary>
        /// <param name="newValue">The desired new value of the control. This value can be coerced against the correct range.</param>
        /// <param name="changeSource">The method the user used to request the value change.</param>
        protected void ChangeValue(TValue newValue, PropertyChangeSource changeSource)
        {
            TValue coercedValue;
            ValueChangingEventArgs<TValue> e;

            // The change source stays in scope until the nested ValueChanged has been raised by
            // the assignment below, and is then restored.
            using (_valueChangeSource.SetValue(changeSource))
            {
                // Coercion runs before ValueChanging, so handlers see the already clipped value as
                // the proposed new value.
                coercedValue = CoerceValue(newValue);
                e = new ValueChangingEventArgs<TValue>(Value, coercedValue);

                OnValueChanging(e);
                
                if (!e.Cancel)
                {
                    // The handler's NewValue is committed as given, without clipping it again;
                    // CoercedValue is then recomputed from it by the change callback.
                    this.Value = e.NewValue;
                }
            }
        }

        /// <summary>
        /// Performs range coercion against a given value. This method is used
        /// to compute the expression returned as part of the <see cref="CoercedValue"/>
        /// property.
        /// </summary>
        /// <param name="value">The un-coerced input value.</param>
        /// <returns>The coerced value.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Pattern of using a type name as a param for a one-to-one conversion method.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification = "Pattern of using a type name as a param for a one-to-one conversion method.")]
        protected TValue CoerceValue(TValue value)
        {
            // The derived hook runs first, then range clipping, so the hook's output is always
            // brought back into ActualRange.
            var coercedValue = CoerceValueCore(value);
            var clippedCoercedValue = ClipCoercedValue(coercedValue);

            return clippedCoercedValue;
        }

        /// <summary>
        /// Clips a coerced value against the <see cref="ActualRange"/>.
        /// </summary>
        /// <param name="coercedValue">The internal value.</param>
        /// <returns>The clipped value.</returns>
        protected virtual TValue ClipCoercedValue(TValue coercedValue)
        {
            var clippedCoercedValue = ActualRange.Clip(coercedValue);
            return clippedCoercedValue;
        }

        /// <summary>
        /// Per-derived-class hook to perform model-specific value coercion.
        /// </summary>
        /// <param name="value">The un-coerced input value.</param>
        /// <returns>The coerced value.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Pattern of using a type name as a param for a one-to-one conversion method.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification = "Pattern of using a type name as a param for a one-to-one conversion method.")]
        protected virtual TValue CoerceValueCore(TValue value)
        {
            return value;
        }

        /// <summary>
        /// Required to be called by implementing subclasses to explicitly invalidate the CoercedValue from
        /// the derived subclasses, such as when their minimum or maximum settings change as a result of a
        /// property changed notification.
        /// </summary>
        protected void InvalidateCoercedValue()
        {
            // Works from Value, so a Value kept out of range is clipped again whenever the range
            // changes.
            TValue coerced = CoerceValue(this.Value);
            CoercedValue = coerced;
        }
        
        /// <summary>
        /// Indicates that a value change from the control's user interface has finished.
        /// Call this method after the user explicitly sets a new value of the control.
        /// This method is called automatically in the <see cref="NumericControl{TValue, TOffset}"/> class.
        /// Derived classes can override this method to inject additional implementation.
        /// </summary>
        /// <remarks>
        /// This method let's the implementing type explicitly indicate that data changes are
        /// complete, which is the difference between a hovering mouse in a slider and a mouse that has mouse
        /// down and is performing a drag. This method pattern is also useful because the Value may not actually
        /// be changed at the moment this method is called. It can happen on an Idle thread after other Dispatcher
        /// operations complete, effectively "committing" the value edit.
        /// </remarks>
        protected virtual void CommitValueChange()
        {
        }

        /// <summary>
        /// Indicates that a value change from the control's user interface has been cancelled.
        /// Call this method if the user explicitly cancels a value edit.
        /// This method is called automatically in the <see cref="NumericControl{TValue, TOffset}"/> class.
        /// Derived classes can override this method to inject additional implementation.
        /// </summary>
        protected virtual void CancelValueChange()
        {
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // InitializeInputBindings guards itself, so applying the template again does not add
            // the key bindings twice.
            InitializeInputBindings();
        }

        Range<TValue> Primitives.INumericControl<TValue, TOffset>.ActualRange
        {
            get
            {
                return ActualRange;
            }
        }

        private static void InitializeType()
        {
            var bindings = NumericControlCommands.AllNumericControlCommands.Select(
                command => new CommandBinding(command, NumericControlInteractor.ExecuteCommand, NumericControlInteractor.CanExecuteCommand)).ToArray();
            typeof(NumericControl<TValue, TOffset>).RegisterClassCommandBindings(bindings);
        }
        
        private static INumericControlOperations<TValue, TOffset> GetNumericControlOperations()
        {
            var maker = GenericMemberUtility.CreateTypeMaker<INumericControlOperations<TValue, TOffset>>(
                typeof(NumericControlOperations<,,>));
            var makeOperationsCtor = maker.Make(typeof(TValue), typeof(TOffset));

            // Verify that we can perform operations on the value.
            var guard = makeOperationsCtor.GuardValue("TValue");
            // A null constructor means no NumericControlOperations type could be made for this
            // TValue and TOffset pair; the guard throws with both type names.
            guard.Satisfies(makeOperationsCtor != null,
                "Data type {0} does not support required numeric operations for {1}.", 
                typeof(TValue), typeof(NumericControl<TValue, TOffset>).Name);

            var result = makeOperationsCtor();
            return result;
        }

        private static InputBinding CreateInputBinding(RoutedCommand command, InputGesture gesture, object parameter)
        {
            var binding = new InputBinding(command, gesture) { CommandParameter = parameter };
            return binding;
        }

        private static IEnumerable<InputBinding> CreateInputBindings(RoutedCommand command, IEnumerable<InputGesture> gestures)
        {
            // Key bindings carry the parameter "Keyboard", while commit and cancel carry null, so
            // the command handlers can tell the sources apart.
            return gestures.Select(gesture => CreateInputBinding(command, gesture, "Keyboard"));
        }

        internal void InitializeInputBindings()
        {
            if (!_inputBindingsInitialized)
            {
                // Set before the bindings are built, so each instance adds its gestures only once.
                _inputBindingsInitialized = true;

                var commit = CreateInputBinding(NumericControlCommands.CommitValueCommand, NumericControlCommands.DefaultCommitValueGesture, null);
                var cancel = CreateInputBinding(NumericControlCommands.CancelValueCommand, NumericControlCommands.DefaultCancelValueGesture, null);

                var increment = CreateInputBindings(NumericControlCommands.IncrementCommand, IncrementGestures);
                var decrement = CreateInputBindings(NumericControlCommands.DecrementCommand, DecrementGestures);

                var userBindings = new[] { commit, cancel }.Concat(increment).Concat(decrement);

                var collection = CommandExtensions.GetInputBindings(this);
                foreach (var binding in userBindings)
                {
                    collection.Add(binding);
                }
            }
        }

        private void OnValueChanged()
        {
            // Recalculate the coerced value
            InvalidateCoercedValue();

            // This is Programmatic unless the change came through ChangeValue while its source was
            // in scope.
            var source = _valueChangeSource.Value;
            var e = new ValueChangedEventArgs<TValue>(Value, source);

            OnValueChanged(e);
        }

        /// <inheritdoc />
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (!e.Handled && IsKeyboardIncrementDecrementEnabled)
            {
                // Takes focus on click only while keyboard stepping is enabled, so key gestures
                // reach this control; the click counts as handled only when focus was actually
                // taken.
                e.Handled = Focus();
            }
        }

        bool INumericControlInteractorTarget.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        NumericControlInteractor INumericControlInteractorTarget.Interactor
        {
            get { return _interactor; }
        }

        void INumericControlInteractorTarget.CommitValueChange()
        {
            CommitValueChange();
        }

        void INumericControlInteractorTarget.CancelValueChange()
        {
            CancelValueChange();
        }

        void INumericControlInteractorTarget.DoMultipleIncrement(int multiple)
        {
            // Key and wheel steps from the interactor are reported as Interactive; MoveNext and
            // MovePrevious report Programmatic.
            IncrementByMultiple(multiple, PropertyChangeSource.Interactive);
        }
    }
}
