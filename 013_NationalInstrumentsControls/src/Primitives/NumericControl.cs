using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
/// <summary>
/// Provides a base class for creating specific numeric input control types.
/// </summary>
/// <typeparam name="TValue">The type of the control's <see cref="Value"/>.</typeparam>
/// <typeparam name="TOffset">The type of the control's <see cref="Interval"/>.</typeparam>
[DefaultProperty("Value")]
public abstract class NumericControl<TValue, TOffset> : Control, INumericControl<TValue, TOffset>, IValueControl<TValue>, INumericControlInteractorTarget
{
	internal static readonly INumericControlOperations<TValue, TOffset> NumericControlOperations;

	private static readonly DependencyPropertyKey CoercedValuePropertyKey;

    /// <summary>
    /// Identifies the <see cref="CoercedValue"/> dependency property.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
        Justification = "Part of standard property implementation.")]
    public static readonly DependencyProperty CoercedValueProperty;

    /// <summary>
    /// Identifies the <see cref="Value"/> dependency property.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
        Justification = "Part of standard property implementation.")]
    public static readonly DependencyProperty ValueProperty;

    /// <summary>
    /// Identifies the <see cref="Interval"/> dependency property.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
        Justification = "Part of standard property implementation.")]
    public static readonly DependencyProperty IntervalProperty;

	private static readonly DependencyPropertyKey IsReadOnlyPropertyKey;

    /// <summary>
    /// Identifies the <see cref="IsReadOnly"/> dependency property.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
        Justification = "Part of standard property implementation.")]
    public static readonly DependencyProperty IsReadOnlyProperty;

    [SuppressMessage(
        "Microsoft.Performance",
        "CA1810:InitializeReferenceTypeStaticFieldsInline",
        Justification = "AUTOGEN: Initializes static members.")]
    static NumericControl()
    {
        // The operations for this TValue and TOffset pair are resolved once per closed generic
        // type. They must be in place before the registrations below, which read DefaultValue and
        // DefaultInterval from them.
        NumericControlOperations = NumericControlInteractor.GetNumericControlOperations<TValue, TOffset>();

        CoercedValuePropertyKey = DependencyProperty.RegisterReadOnly(
            "CoercedValue",
            typeof(TValue),
            typeof(NumericControl<TValue, TOffset>),
            new PropertyMetadata(DefaultValue, CoercedValueChangedShim));
        CoercedValueProperty = CoercedValuePropertyKey.DependencyProperty;

        // Value binds two-way by default so that stepping the control writes back to a bound
        // source without needing Mode=TwoWay.
        ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(TValue),
            typeof(NumericControl<TValue, TOffset>),
            new FrameworkPropertyMetadata(DefaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValueChangedShim));

        // The validation callback rejects an Interval that is not greater than zero or is a
        // special value, so each step always moves in the direction of the sign of the multiple.
        IntervalProperty = DependencyProperty.Register(
            "Interval",
            typeof(TOffset),
            typeof(NumericControl<TValue, TOffset>),
            new PropertyMetadata(NumericControlOperations.DefaultInterval, IntervalChangedShim),
            DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<TOffset>);

        IsReadOnlyPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsReadOnly",
            typeof(bool),
            typeof(NumericControl<TValue, TOffset>),
            new PropertyMetadata(false, IsReadOnlyChangedShim));
        IsReadOnlyProperty = IsReadOnlyPropertyKey.DependencyProperty;

        // Command bindings are registered at class level, once per closed generic type, so every
        // instance shares them.
        InitializeType();
    }

	private static void InitializeType()
    {
        // The interactor supplies both execute and can-execute handlers for each numeric control
        // command, so the interactor decides whether a command is currently available.
        int c = ControlCommands.AllNumericControlCommands.Count;
        var bindings = new CommandBinding[c];
        for (int i = 0; i < c; i++)
        {
            bindings[i] = new CommandBinding(
                ControlCommands.AllNumericControlCommands[i],
                NumericControlInteractor.ExecuteCommand,
                NumericControlInteractor.CanExecuteCommand);
        }
        FrameworkExtensions.RegisterClassCommandBindings(typeof(NumericControl<TValue, TOffset>), bindings);
    }

	private readonly NumericControlInteractor _interactor;

	private bool _inputBindingsInitialized;

	private readonly ScopedVariable<PropertyChangeSource?> _valueChangeSource = new ScopedVariable<PropertyChangeSource?>(
		"ValueChangeSource",
		default(PropertyChangeSource?));

	protected abstract Range<TValue> ActualRange { get; }

	[SuppressMessage(
        "Microsoft.Usage",
        "CA2214:DoNotCallOverridableMethodsInConstructors",
        Justification = "The license check, when implemented properly, will never have consequences from a virtual method call.")]
    protected NumericControl()
	{
		_interactor = new NumericControlInteractor(this);
		InitializeInstance();
	}

	private void InitializeInstance()
	{
		MouseWheel += _interactor.ExecuteScrollWheelInteraction;

		// The licenser comes from a virtual method that is called during construction. An override
		// runs before the constructor of the derived class has executed.
		this.VerifyLicense(LicenseCheck());
	}

    /// <summary>
    /// Gets or sets a value indicating whether this control responds to keyboard interactions.
    /// </summary>
	protected bool IsKeyboardIncrementDecrementEnabled
	{
		get { return _interactor.EnableKeyboard; }
		set { _interactor.EnableKeyboard = value; }
	}

    /// <summary>
    /// Gets or sets a value indicating whether this control responds to mouse wheel interactions.
    /// </summary>
	protected bool IsScrollWheelIncrementDecrementEnabled
	{
		get { return _interactor.EnableScrollWheel; }
		set { _interactor.EnableScrollWheel = value; }
	}

	/// <summary>
	/// For testing purposes.
	/// </summary>
	public void MoveNext()
    {
        // A multiple of 1 steps up by one Interval and -1 steps down by one, for example 5 with an
        // Interval of 0.5 goes to 5.5 or 4.5 before clipping.
        IncrementByMultiple(1, PropertyChangeSource.Programmatic);
    }

	/// <summary>
	/// For testing purposes.
	/// </summary>
	public void MovePrevious()
    {
        IncrementByMultiple(-1, PropertyChangeSource.Programmatic);
    }

    /// <summary>
    /// Increments <see cref="Value"/> by one <see cref="Interval"/> using the provided changeSource.
    /// </summary>
    /// <param name="multiple">The number of increments to apply to the value.</param>
    /// <param name="changeSource">The <see cref="PropertyChangeSource"/> used during change.</param>
    protected void IncrementByMultiple(int multiple, PropertyChangeSource changeSource)
    {
        // Any pending edit is committed first, so the step starts from the committed value rather
        // than from a stale one. CoercedValue is the starting point, so a Value outside the range
        // is stepped from its clipped position.
        CommitValueChange();

        var incrementedValue = GetMultipleIncrementValue(CoercedValue, multiple);

        ChangeValue(incrementedValue, changeSource);
    }

    /// <summary>
    /// Retrieves the value that is the result of incrementing the provided value, multiple times,
    /// at the Interval.
    /// </summary>
    /// <returns>
    /// The value that is the result of incrementing the provided value, multiple times,
    /// at the Interval.
    /// </returns>
    /// <param name="value">The value to increment.</param>
    /// <param name="multiple">The number of increments to apply to the value.</param>
    protected virtual TValue GetMultipleIncrementValue(TValue value, int multiple)
    {
        return NumericControlOperations.MultipleIncrement(value, Interval, multiple);
    }

    /// <summary>
    /// Sets a new value for the control if the value has changed.
	/// Does not commit the change.
    /// </summary>
    /// <param name="newValue">The new value.</param>
    /// <param name="changeSource">The <see cref="PropertyChangeSource"/> used during change.</param>
	protected void ChangeValue(TValue newValue, PropertyChangeSource changeSource)
    {
        // The change source is held only for the duration of this scope, so OnValueChanged, which
        // runs synchronously from the property write below, can report whether the change came
        // from interaction or code. Writes made outside this scope are reported as Programmatic.
        using (_valueChangeSource.SetValue(changeSource))
        {
            var value = CoerceValue(newValue);
            var args = new ValueChangingEventArgs<TValue>(Value, value);
            OnValueChanging(args);

            // A handler of ValueChanging can cancel the change or replace NewValue; the
            // replacement is written as given and is not coerced or clipped again here.
            if (!args.Cancel)
            {
                // SafeSetCurrentValue is used rather than the Value setter, so the change comes
                // from the control and is not a local value assignment over the caller's setting.
                this.SafeSetCurrentValue(ValueProperty, args.NewValue);
            }
        }
    }

    /// <summary>
    /// This method updates the CoercedValue property whenever the Value property changes.
    /// Child types may override this method to alter the behavior of CoercedValue.
    /// </summary>
    /// <param name="oldValue">The value of the Value property before the change.</param>
    /// <param name="newValue">The value of the Value property after the change.</param>
    protected virtual void OnValueChanged(TValue oldValue, TValue newValue)
    {
        // CoercedValue is recomputed before ValueChanged is raised, so handlers of that event
        // already see the coerced value that matches the new Value.
        InvalidateCoercedValue();

        // With no change source in scope, for example a binding update or a direct Value
        // assignment, the change is reported as Programmatic.
        PropertyChangeSource changeSource = PropertyChangeSource.Programmatic;
        if (_valueChangeSource.Value != null)
        {
            changeSource = _valueChangeSource.Value.Value;
        }

        var e = new ValueChangedEventArgs<TValue>(oldValue, newValue, changeSource);
        OnValueChanged(e);
    }

    /// <summary>
    /// Coerces a value to be within a control's range.
    /// If the provided value is outside of the range after ranges are reconciled, the value will be coerced
    /// to be within the range.
    /// </summary>
    /// <returns>
    /// The newly coerced value if out of range compared to any of the range extremes.
    /// The original value otherwise.
    /// </returns>
    /// <param name="value">The value to coerce.</param>
    protected TValue CoerceValue(TValue value)
    {
        // In order to eliminate feedback loops, this method and everything called within must not write
        // to any dependency properties. They should be implemented in the subclass behaviors directly for
        // all properties.
        var coercedValue = CoerceValueCore(value);
        // Core coercion runs first and clipping last, so a rounding step in a derived
        // CoerceValueCore cannot push the result back outside ActualRange.
        return ClipCoercedValue(coercedValue);
    }

    /// <summary>
    /// Bounds the value using the coerced actual minimum and maximum.
    /// </summary>
    /// <remarks>
    /// This method will never raise the ClippedChanged event.
    /// </remarks>
    /// <param name="coercedValue">The value to clip.</param>
    /// <returns>The clipped value.</returns>
    protected virtual TValue ClipCoercedValue(TValue coercedValue)
    {
        return ActualRange.Clip(coercedValue);
    }

    /// <summary>
    /// Creates the coerced value. This is a first stage coercion and the value should be coerced
    /// to some form of precondition (be that rounding, etc). Minimum and maximum checks should not
    /// occur at this stage as they are assumed to have always already occurred outside of the control.
    /// </summary>
    /// <param name="value">Value to coerce.</param>
    /// <returns>CoercedValue, coerced according to physical properties of the implemented type.</returns>
    protected virtual TValue CoerceValueCore(TValue value)
    {
        return value;
    }

    /// <summary>
    /// Updates the CoercedValue property using the current Value.
    /// </summary>
    protected void InvalidateCoercedValue()
    {
        // Value itself is left unchanged; only the read-only CoercedValue reflects the range. A
        // Value outside the range therefore survives until the range is wide enough to hold it
        // again.
        var coercedValue = CoerceValue(Value);
        // The setter is private through the read-only key; this method is the only path in this
        // class that updates CoercedValue.
        CoercedValue = coercedValue;
    }

    /// <summary>
    /// Applies any outstanding value change. By default, does nothing.
    /// </summary>
    protected virtual void CommitValueChange() { }

    /// <summary>
    /// Cancels any outstanding value change. By default, does nothing.
    /// </summary>
    protected virtual void CancelValueChange() { }

	/// <summary>
	/// Indicates whether this control instance has an uncommitted change.
	/// </summary>
	protected virtual bool IsChangePending
	{
		get { return false; }
	}

	Range<TValue> INumericControl<TValue, TOffset>.ActualRange
	{
		get { return ActualRange; }
	}

	internal static TValue DefaultValue
	{
		get { return NumericControlOperations.DefaultValue; }
	}

	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    bool INumericControlInteractorTarget.IsChangePending
    {
        get { return IsChangePending; }
    }

    bool INumericControlInteractorTarget.EnableDispatch
    {
        get { return EnableDispatch; }
    }

    /// <summary>
    /// Gets whether the control's key gestures run its increment and decrement commands; a control that steps its value
    /// with its own keys (264's digit picker) turns it off.
    /// </summary>
    protected virtual bool EnableDispatch
    {
        get { return true; }
    }

	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    NumericControlInteractor INumericControlInteractorTarget.Interactor
    {
        get { return _interactor; }
    }

	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    void INumericControlInteractorTarget.CommitValueChange()
    {
        CommitValueChange();
    }

	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    void INumericControlInteractorTarget.CancelValueChange()
    {
        CancelValueChange();
    }

	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1611:ElementParametersMustBeDocumented",
        Justification = "Bug in rule")]
    void INumericControlInteractorTarget.DoMultipleIncrement(int multiple)
    {
        IncrementByMultiple(multiple, PropertyChangeSource.Interactive);
    }

    /// <summary>
    /// Gets the coerced value of the control.
    /// </summary>
    public TValue CoercedValue
    {
        get { return (TValue)GetValue(CoercedValueProperty); }
        private set { SetValue(CoercedValuePropertyKey, value); }
    }

    // This property may not be marked as read-only as some consumers require set access to properly control their
    // well-defined binding sources during constructor intitialization.
    /// <summary>
    /// Gets or sets the current value.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Naming",
        "CA1721:PropertyNamesShouldNotMatchGetMethods",
        Justification = "Property is distinct from DependencyObject.GetValue member.")]
    public TValue Value
    {
        get { return (TValue)GetValue(ValueProperty); }
        set { SetValue(ValueProperty, value); }
    }

    /// <summary>
    /// Gets or sets the interval of the numeric up-down.
    /// </summary>
    public TOffset Interval
    {
        get { return (TOffset)GetValue(IntervalProperty); }
        set { SetValue(IntervalProperty, value); }
    }

    private static void CoercedValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((NumericControl<TValue, TOffset>)d).OnCoercedValueChanged((TValue)e.OldValue, (TValue)e.NewValue);
    }
    private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((NumericControl<TValue, TOffset>)d).OnValueChanged((TValue)e.OldValue, (TValue)e.NewValue);
    }
    private static void IntervalChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((NumericControl<TValue, TOffset>)d).OnIntervalChanged((TOffset)e.OldValue, (TOffset)e.NewValue);
    }
    /// <summary>
    /// Called when the value of the CoercedValue property is changed.
    /// </summary>
    /// <param name="oldValue">Previous value of CoercedValue.</param>
    /// <param name="newValue">New value of CoercedValue.</param>
    protected virtual void OnCoercedValueChanged(TValue oldValue, TValue newValue)
    {
    }

    /// <summary>
    /// Called when the value of the Interval property is changed.
    /// </summary>
    /// <param name="oldValue">Previous value of Interval.</param>
    /// <param name="newValue">New value of Interval.</param>
    protected virtual void OnIntervalChanged(TOffset oldValue, TOffset newValue)
    {
    }

	/// <summary>
	/// Gets a value indicating whether the control is in a read-only mode.
	/// </summary>
	public bool IsReadOnly
	{
		get { return (bool)GetValue(IsReadOnlyProperty); }
		protected set { SetValue(IsReadOnlyPropertyKey, value); }
	}

	private static void IsReadOnlyChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		((NumericControl<TValue, TOffset>)d).OnIsReadOnlyChanged((bool)e.OldValue, (bool)e.NewValue);
	}

	/// <summary>
	/// Called when the value of the IsReadOnly property is changed.
	/// </summary>
	/// <param name="oldValue">Previous value of IsReadOnly.</param>
	/// <param name="newValue">New value of IsReadOnly.</param>
	protected virtual void OnIsReadOnlyChanged(bool oldValue, bool newValue)
	{
	}

	/// <summary>
	/// Occurs on a value change before the change occurs.
	/// </summary>
	public event EventHandler<ValueChangingEventArgs<TValue>> ValueChanging;

    /// <summary>
    /// Called just before a value change.
    /// </summary>
    /// <param name="e">A ValueChangingEventArgs that contains the event data.</param>
    protected virtual void OnValueChanging(ValueChangingEventArgs<TValue> e)
    {
        // Both change events reject a null argument before any subscriber runs.
        DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

        // The delegate is copied to a local first, so a handler that unsubscribes between the null
        // check and the call cannot cause a null invocation.
        var propertyChanging = ValueChanging;
        if (propertyChanging != null)
        {
            propertyChanging(this, e);
        }
    }

	/// <summary>
	/// Occurs when the value change has completed.
	/// </summary>
	public event EventHandler<ValueChangedEventArgs<TValue>> ValueChanged;

    /// <summary>
    /// Called by the control when the value change has completed.
    /// </summary>
    /// <param name="e">A ValueChangedEventArgs that contains the event data.</param>
    protected virtual void OnValueChanged(ValueChangedEventArgs<TValue> e)
    {
        DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

        var propertyChanged = ValueChanged;
        if (propertyChanged != null)
        {
            propertyChanged(this, e);
        }
    }

    #region Configurable user interaction

    /// <summary>
    /// Returns the collection of active input gestures for incrementing the control.
    /// </summary>
    protected virtual IEnumerable<InputGesture> IncrementGestures
    {
        get { yield return ControlCommands.DefaultIncrementGesture; }
    }

    /// <summary>
    /// Returns the collection of active input gestures for decrementing the control.
    /// </summary>
    protected virtual IEnumerable<InputGesture> DecrementGestures
    {
        get { yield return ControlCommands.DefaultDecrementGesture; }
    }

    #endregion

    /// <summary>
    /// Adds input bindings to the <paramref name="control"/>'s <see cref="Control.InputBindings"/> to
    /// support invoking the provided <paramref name="command"/>.
    /// </summary>
    /// <param name="control">The control to add bindings to.</param>
    /// <param name="command">The command to bind.</param>
    /// <param name="gestures">The sequence of input gestures to bind.</param>
    protected void BindCommand(Control control, ICommand command, IEnumerable<InputGesture> gestures)
    {
        var bindings = CreateInputBindings(command, gestures);

        var commandBindings = control.InputBindings;
        foreach (var binding in bindings)
        {
            commandBindings.Add(binding);
        }
    }

    /// <summary>
    /// Invoked when an unhandled System.Windows.Input.Keyboard.KeyDown attached event reaches
    /// an element in its route that is derived from this class. Implement this method to
    /// add class handling for this event.
    /// </summary>
    /// <param name="e">The System.Windows.Input.KeyEventArgs that contains the event data.</param>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods.",
        Justification = "Base method already does the check.")]
    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        if (!e.Handled)
        {
            // Only keys that no earlier handler has consumed reach the interactor. Its result
            // marks the event handled, so a key that steps the value does not bubble further.
            e.Handled = _interactor.ExecuteKeyInteraction(e.Key);
        }
    }

    /// <summary>
    /// Override OnLeftMouseButtonDown to steal focus from the UpDownBase text box on click.
    /// </summary>
    /// <param name="e">The System.Windows.Input.MouseButtonEventArgs that contains the event data.</param>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods.",
        Justification = "Base method already does the check.")]
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        base.OnMouseLeftButtonDown(e);
        // Taking focus here moves it to the control itself, so keyboard stepping applies to this
        // control after a click.
        Focus();
    }

    /// <summary>
    /// Invoked whenever the value of any property changes.
    /// </summary>
    /// <param name="e">Specifies the property, old value, and new value
    /// for the property as it has been changed.</param>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods.",
        Justification = "Base method already does the check.")]
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        if (NumericControlInteractor.ShouldTerminateInteraction(e.Property))
        {
            // Cancelling is dispatched rather than run inline, so the pending edit is dropped
            // after the current property change has finished instead of inside the property
            // system's change notification.
            Controls.Internal.Dispatchable.CreateAction(this.ToDispatchTarget(), CancelValueChange, DispatcherPriority.Normal).Dispatch();
        }
    }

    /// <summary>
    /// Called when this object's template changes.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The template can be applied more than once, but the flag keeps the input bindings from
        // being added a second time, which would give each gesture duplicate bindings.
        if (!_inputBindingsInitialized)
        {
            _inputBindingsInitialized = true;
            InitializeInputBindings();
        }
    }

	/// <summary>
	/// Proxy method needing to be overridden in derived class to support unique LicenseCheck() verification.
	/// </summary>
	internal virtual IProxyLicenser LicenseCheck()
	{
		return new WpfStandardLicenser(typeof(NumericControl<TValue, TOffset>));
	}

    private static IEnumerable<InputBinding> CreateInputBindings(ICommand command, IEnumerable<InputGesture> gestures)
    {
        // Each binding carries the keyboard interaction identifier as its parameter, so the
        // command handler can tell gesture input apart from other invocations.
        return gestures.Select(gesture => CreateInputBinding(command, gesture, ControlCommands.KeyboardInteractionIdentifier));
    }

    private static InputBinding CreateInputBinding(ICommand command, InputGesture gesture, object parameter)
    {
        var binding = new InputBinding(command, gesture);
        binding.CommandParameter = parameter;
        return binding;
    }

    internal virtual void InitializeInputBindings()
    {
        // Derived classes choose the gestures through IncrementGestures and DecrementGestures.
        // Each returns a single default gesture here.
        BindCommand(this, ControlCommands.IncrementCommand, IncrementGestures);
        BindCommand(this, ControlCommands.DecrementCommand, DecrementGestures);
    }
}}
