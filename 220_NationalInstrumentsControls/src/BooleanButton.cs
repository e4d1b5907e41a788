using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a control that has two possible states.
	/// </summary>
	[DefaultProperty("Value")]
	public partial class BooleanButton : ButtonBase, IButtonInteractorTarget
	{
		private ButtonInteractor _interactor;

		#region Constructors
		/// <summary>
		/// Static constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static BooleanButton()
		{
			// ValueChanging tunnels, so ancestors see it before the button does. Any handler can
			// set Handled to veto the toggle in ToggleValue.
			ValueChangingEvent = EventManager.RegisterRoutedEvent(
				"ValueChanging",
				RoutingStrategy.Tunnel,
				typeof(RoutedPropertyChangedEventHandler<bool>),
				typeof(BooleanButton));
			ValueChangedEvent = EventManager.RegisterRoutedEvent(
				"ValueChanged",
				RoutingStrategy.Bubble,
				typeof(RoutedPropertyChangedEventHandler<bool>),
				typeof(BooleanButton));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(BooleanButton), new FrameworkPropertyMetadata(typeof(BooleanButton)));
			// RenderPressed is read-only to callers. It is set only through the key, from the
			// interactor via IButtonInteractorTarget.SetRenderPressed, and is separate from
			// IsPressed.
			RenderPressedPropertyKey = DependencyProperty.RegisterReadOnly("RenderPressed", typeof(bool), typeof(BooleanButton), new PropertyMetadata(false));
			RenderPressedProperty = RenderPressedPropertyKey.DependencyProperty;

			// AUTOGEN: Initializes dependency property

			ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(BooleanButton), new FrameworkPropertyMetadata(false,FrameworkPropertyMetadataOptions.AffectsRender
			, ValueChangedShim));
			// Defaults to true here. LED and PowerButton override it to false.
			IsMomentaryProperty = DependencyProperty.Register("IsMomentary", typeof(bool), typeof(BooleanButton), new PropertyMetadata(true));
			IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BooleanButton), new PropertyMetadata(false));
			ContentVisibilityProperty = DependencyProperty.Register("ContentVisibility", typeof(Visibility), typeof(BooleanButton), new FrameworkPropertyMetadata(Visibility.Visible,FrameworkPropertyMetadataOptions.AffectsRender
			), DependencyPropertyCallbacks.IsValidEnum<Visibility>);
			

			// Center content horizontally by default
			HorizontalContentAlignmentProperty.OverrideMetadata(
				typeof(BooleanButton),
				new FrameworkPropertyMetadata(HorizontalAlignment.Center));

			// Center content vertically by default
			VerticalContentAlignmentProperty.OverrideMetadata(
				typeof(BooleanButton),
				new FrameworkPropertyMetadata(VerticalAlignment.Center));
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Toggles the logical value of the <see cref="BooleanButton"/>.
		/// </summary>
		public void ToggleValue()
		{
			// A disabled button raises no ValueChanging and keeps its value.
			if (!IsEnabled)
				return;
			bool oldValue = Value;
			bool proposedNewValue = !oldValue;

			RoutedPropertyChangedEventArgs<bool> valueChangingEventArgs = new RoutedPropertyChangedEventArgs<bool>(oldValue, proposedNewValue);
			OnValueChanging(valueChangingEventArgs);
			// A handled ValueChanging cancels the toggle: Value keeps its old state and
			// ValueChanged is not raised.
			if (!valueChangingEventArgs.Handled)
			{
				// Setting Value runs ValueChangedShim and then OnValueChanged. Code that assigns
				// Value directly skips ValueChanging entirely.
				Value = proposedNewValue;
			}
		}

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		/// <param name="oldValue">The prevoius value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnValueChanged(bool oldValue, bool newValue)
		{
			// The interactor is updated before the routed ValueChanged event is raised.
			_interactor.HandleValueChanged();
			UpdateStateForeground();
			RaiseValueChanged(oldValue, newValue);
		}

		#endregion

		#region Overridden Subclass Hooks
		/// <summary>
		/// Called when the <see cref="Control.Template"/> property is set to a value other than null.
		/// </summary>
		/// <SubQualityConceptRef qualityConcept = "DependencyPropertyOptimization"/>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}

		#endregion

		#region Dependency Properties
		private static readonly DependencyPropertyKey RenderPressedPropertyKey;
		/// <summary>
		/// Gets whether the button visuals representation is pressed.
		/// </summary>
		public static readonly DependencyProperty RenderPressedProperty;

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty;
		/// <summary>
		/// Identifies the <see cref="IsMomentary"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMomentaryProperty;
		/// <summary>
		/// Identifies the <see cref="IsReadOnly"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty;

		/// <summary>
		/// Identifies the <see cref="ContentVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentVisibilityProperty;
		

		/// <summary>
		/// Gets whether the button visuals are rendered as pressed.
		/// </summary>
		/// <value>The default value is false.</value>
		/// <SubQualityConceptRef qualityConcept = "DependencyProperty"/>
		public bool RenderPressed
		{
			get
			{
				return (bool)GetValue(RenderPressedProperty);
			}
			private set
			{
				SetValue(RenderPressedPropertyKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the current value of the control.
		/// </summary>
		/// <value>The default value is false.</value>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Desired.")]
		public bool Value
		{
			get
			{
				return (bool)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}
		private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((BooleanButton)(object)d).OnValueChanged((bool)e.OldValue, (bool)e.NewValue);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="BooleanButton"/> should toggle with the mouse.
		/// </summary>
		public bool IsMomentary
		{
			get
			{
				return (bool)GetValue(IsMomentaryProperty);
			}
			set
			{
				SetValue(IsMomentaryProperty, value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="BooleanButton"/> can be modified by the user.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return (bool)GetValue(IsReadOnlyProperty);
			}
			set
			{
				SetValue(IsReadOnlyProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the visibility of the button content.
		/// </summary>
		public Visibility ContentVisibility
		{
			get
			{
				return (Visibility)GetValue(ContentVisibilityProperty);
			}
			set
			{
				SetValue(ContentVisibilityProperty, value);
			}
		}

		#endregion

		#region Routed Events
		/// <summary>
		/// Identifies the <see cref="ValueChanging"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ValueChangingEvent;

		/// <summary>
		/// Identifies the <see cref="ValueChanged"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ValueChangedEvent;

		/// <summary>
		/// Constructs a new <see cref="BooleanButton"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The licensing check should never cause the bad side effects.")]
		public BooleanButton()
		{
			InitializeInstance();
		}

		#region Event Overrides
		/// <inheritdoc/>
		protected override void OnIsPressedChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnIsPressedChanged(e);
			_interactor.HandleIsPressedChanged();
		}

		/// <inheritdoc/>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			// A read-only button ignores the press completely. The base class is not called, so
			// there is no capture and no IsPressed change.
			if (IsReadOnly)
				return;
			base.OnMouseLeftButtonDown(e);
			_interactor.HandleMouseLeftButtonDown();
		}

		/// <inheritdoc/>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			bool isMouseOver = IsAncestorOf((DependencyObject)e.OriginalSource);
			// The interactor runs before the base class releases capture and raises Click, so it
			// still sees the pressed state.
			_interactor.HandleMouseLeftButtonUp(isMouseOver);
			base.OnMouseLeftButtonUp(e);
		}

		/// <inheritdoc/>
		protected override void OnMouseEnter(MouseEventArgs e)
		{
			// Hover is skipped for read-only buttons, but leave is always forwarded, so a hover
			// state ends even if IsReadOnly changed in between.
			if (!IsReadOnly)
				_interactor.HandleMouseEnter();
			base.OnMouseEnter(e);
		}

		/// <inheritdoc/>
		protected override void OnMouseLeave(MouseEventArgs e)
		{
			_interactor.HandleMouseLeave();
			base.OnMouseLeave(e);
		}

		/// <inheritdoc/>
		protected override void OnLostMouseCapture(MouseEventArgs e)
		{
			_interactor.HandleLostMouseCapture();
			base.OnLostMouseCapture(e);
		}

		/// <inheritdoc/>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			_interactor.HandleKeyUp(e.Key);
			base.OnKeyUp(e);
		}

		/// <inheritdoc/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			_interactor.HandleKeyDown(e.Key);
			base.OnKeyDown(e);
		}

		/// <inheritdoc/>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new BooleanButtonAutomationPeer(this);
		}
		#endregion

		/// <summary>
		/// Simulates a full press and release for automation. IsPressed is forced true across the
		/// release and the Click, then restored. Unlike the mouse path, this does not check
		/// IsReadOnly.
		/// </summary>
		internal void AutomationClick()
		{
			_interactor.HandleMouseLeftButtonDown();
			bool wasPressed = IsPressed;
			this.IsPressed = true;
			_interactor.HandleMouseLeftButtonUp(true);
			OnClick();
			this.IsPressed = wasPressed;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Occurs when the <see cref="Value"/> is about to change from true to false or vice versa.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1003:Remove {0} and replace its usage with EventHandler<T>",
			Justification = "Uses WPF routed event convention.")]
		public event RoutedPropertyChangedEventHandler<bool> ValueChanging
		{
			add
			{
				AddHandler(ValueChangingEvent, value);
			}
			remove
			{
				RemoveHandler(ValueChangingEvent, value);
			}
		}
		/// <summary>
		/// Provides class handling for the <see cref="ValueChanging" /> routed event that occurs when the <see cref="Value"/> is about to switch from true to false or vice versa.
		/// </summary>
		/// <param name="e">A <see cref="RoutedPropertyChangedEventArgs&lt;&gt;" /> that contains the event data.</param>
		/// <SubQualityConceptRef qualityConcept = "RoutedEventOptimization"/>
		protected virtual void OnValueChanging(RoutedPropertyChangedEventArgs<bool> e)
		{
			e.RoutedEvent = ValueChangingEvent;
			RaiseEvent(e);
		}
		/// <summary>
		/// Occurs when the <see cref="Value"/> changes from true to false or vice versa.
		/// </summary>
		/// <SubQualityConceptRef qualityConcept = "RoutedEventOptimization"/>
		[SuppressMessage("Microsoft.Design", "CA1003:Remove {0} and replace its usage with EventHandler<T>",
			Justification = "Uses WPF routed event convention.")]
		public event RoutedPropertyChangedEventHandler<bool> ValueChanged
		{
			add
			{
				AddHandler(ValueChangedEvent, value);
			}
			remove
			{
				RemoveHandler(ValueChangedEvent, value);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1030:Consider making 'RaiseValueChanged' an event.", Justification = "Allows cross-platform code to raise the event.")]
		private void RaiseValueChanged(bool oldValue, bool newValue)
		{
			RoutedPropertyChangedEventArgs<bool> valueChangedEventArgs = new RoutedPropertyChangedEventArgs<bool>(oldValue, newValue, ValueChangedEvent);
			RaiseEvent(valueChangedEventArgs);
		}

		private void InitializeInstance()
		{
			// LicenseCheck is virtual and is called during construction, so derived overrides run
			// before their own constructors. The interactor is created only after the check.
			this.VerifyLicense(LicenseCheck());

			_interactor = new ButtonInteractor(this);
		}

		internal virtual IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(BooleanButton));
		}

		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		void IButtonInteractorTarget.SetRenderPressed(bool newValue)
		{
			RenderPressed = newValue;
		}

		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
		bool IButtonInteractorTarget.IsPressed
		{
			get { return IsPressed; }
			set { IsPressed = value; }
		}
		#endregion

		/// <inheritdoc/>
		protected override void OnQueryCursor(QueryCursorEventArgs e)
		{
			base.OnQueryCursor(e);
			Cursor cursor;
			// The cursor is replaced only when the interactor supplies one; otherwise the base
			// result stands.
			if (_interactor.QueryCursor(e.OriginalSource, out cursor))
			{
				e.Cursor = cursor;
				e.Handled = true;
			}
		}
		ClickMode IButtonInteractorTarget.ClickMode
		{
			get { return ClickMode; }
		}
	}
}
