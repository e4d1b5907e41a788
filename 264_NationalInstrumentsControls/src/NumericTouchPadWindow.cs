using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a touchpad window for interacting with a numeric value on a windows tablet.
	/// </summary>
	public class NumericTouchPadWindow : BaseWindow
    {
        #region Members
        /// <summary>
        /// Watches the touch pad's Value so typing can be mirrored into the numeric while
        /// LiveUpdate is on; it is dropped again when the window closes.
        /// </summary>
        private Internal.DependencyPropertyListener _touchPadListener;
        /// <summary>
        /// Set once Closing starts, so the Deactivated event that follows a close does not call
        /// Close a second time.
        /// </summary>
        private bool _isClosing;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Dependency property of <see cref="Canceled"/>.
        /// </summary>
        public static readonly DependencyProperty CanceledProperty = DependencyProperty.Register("Canceled", typeof(bool), typeof(NumericTouchPadWindow), new PropertyMetadata(false));

        /// <summary>
        /// Dependency property of <see cref="LiveUpdate"/>.
        /// </summary>
        public static readonly DependencyProperty LiveUpdateProperty = DependencyProperty.Register("LiveUpdate", typeof(bool), typeof(NumericTouchPadWindow), new PropertyMetadata(false));

        /// <summary>
        /// Dependency property of <see cref="TouchPad"/>.
        /// </summary>
        public static readonly DependencyProperty TouchPadProperty = DependencyProperty.Register("TouchPad", typeof(Control), typeof(NumericTouchPadWindow), new PropertyMetadata(null));
        #endregion

        #region Attached Dependency Properties
        /// <summary>
        /// Attached dependency property of <see cref="NumericTouchPadWindowTemplate"/>.
        /// </summary>
        public static readonly DependencyProperty NumericTouchPadWindowTemplateProperty = DependencyProperty.RegisterAttached("NumericTouchPadWindowTemplate", typeof(DataTemplate), typeof(NumericTouchPadWindow), new PropertyMetadata(null, HookNumeric));

        /// <summary>
        /// Attached dependency property of <see cref="NumericTouchPadWindowFactory"/>.
        /// </summary>
        public static readonly DependencyProperty NumericTouchPadWindowFactoryProperty = DependencyProperty.RegisterAttached("NumericTouchPadWindowFactory", typeof(NumericTouchPadWindowFactory), typeof(NumericTouchPadWindow), new PropertyMetadata(null, HookNumeric));
        #endregion

        #region Construction & Destruction
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTouchPadWindow"/> class.
        /// </summary>
        public NumericTouchPadWindow()
        {
            // A single handler on the window catches Click events bubbling up from any button in
            // the template; the buttons are told apart by name in HandleClick.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(HandleClick));
        }

        /// <summary>
        /// Points the default style key at this type so the window picks up its own theme style
        /// rather than the base window's.
        /// </summary>
        static NumericTouchPadWindow()
        {
            PropertyMetadata styleKeyMetadata = new FrameworkPropertyMetadata(typeof(NumericTouchPadWindow));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTouchPadWindow), styleKeyMetadata);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a boolean indicating whether or not the value was canceled.
        /// </summary>
        public bool Canceled
        {
            get { return (bool)GetValue(CanceledProperty); }
            set { SetValue(CanceledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a boolean indicating whether or not the numeric updates with the value of the touchpad.
        /// </summary>
        public bool LiveUpdate
        {
            get { return (bool)GetValue(LiveUpdateProperty); }
            set { SetValue(LiveUpdateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the touchpad contained within this window.
        /// </summary>
        public Control TouchPad
        {
            get { return (Control)GetValue(TouchPadProperty); }
            set { SetValue(TouchPadProperty, value); }
        }

        /// <summary>
        /// Gets the value of the <see cref="NumericTouchPadWindowTemplateProperty"/> attached property from the specified element.
        /// </summary>
        /// <param name="element">The element from which the attached property is to be read.</param>
        /// <returns>The value of the <see cref="NumericTouchPadWindowTemplateProperty"/> attached property.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null" />.</exception>
        public static DataTemplate GetNumericTouchPadWindowTemplate(UIElement element)
        {
            element.GuardParam(nameof(element)).NotNull();

            return (DataTemplate)element.GetValue(NumericTouchPadWindowTemplateProperty);
        }

        /// <summary>
        /// Sets the <see cref="NumericTouchPadWindowTemplateProperty"/> attached property to the specified element.
        /// </summary>
        /// <param name="element">The element on which to set the attached property.</param>
        /// <param name="value">The property value to set.</param>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null" />.</exception>
        public static void SetNumericTouchPadWindowTemplate(UIElement element, DataTemplate value)
        {
            element.GuardParam(nameof(element)).NotNull();

            element.SetValue(NumericTouchPadWindowTemplateProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="NumericTouchPadWindowFactoryProperty"/> attached property from the specified element.
        /// </summary>
        /// <param name="element">The element from which the attached property is to be read.</param>
        /// <returns>The value of the <see cref="NumericTouchPadWindowFactoryProperty"/> attached property.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null" />.</exception>
        public static NumericTouchPadWindowFactory GetNumericTouchPadWindowFactory(UIElement element)
        {
            element.GuardParam(nameof(element)).NotNull();

            return (NumericTouchPadWindowFactory)element.GetValue(NumericTouchPadWindowFactoryProperty);
        }

        /// <summary>
        /// Sets the <see cref="NumericTouchPadWindowFactoryProperty"/> attached property to the specified element.
        /// </summary>
        /// <param name="element">The element on which to set the attached property.</param>
        /// <param name="value">The property value to set.</param>
        /// <exception cref="ArgumentNullException">element is <see langword="null" />.</exception>
        public static void SetNumericTouchPadWindowFactory(UIElement element, NumericTouchPadWindowFactory value)
        {
            element.GuardParam(nameof(element)).NotNull();

            element.SetValue(NumericTouchPadWindowFactoryProperty, value);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Raises the <see cref="Window.Closing" /> event and marks the window as closing.
        /// </summary>
        /// <param name="e">A <see cref="System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is set even if a Closing handler cancels the close, so later deactivations
            // will no longer close the window.
            base.OnClosing(e);

            _isClosing = true;
        }

        /// <summary>
        /// Raises the <see cref="Window.Deactivated" /> event. This virtual method can be overridden in derived classes to provide additional or
        ///             alternate processing of the Deactivated event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs" /> object that contains the event data.</param>
        protected override void OnDeactivated(EventArgs e)
        {
            base.OnDeactivated(e);

            // Closing a window also deactivates it; calling Close again while it is already
            // closing would throw.
            if (_isClosing)
                return;

            // Touching anywhere outside the pad closes it. Canceled stays false here, so losing
            // focus commits the value just as Apply does.
            Close();
        }

        /// <summary>
        /// Raises the <see cref="Window.SourceInitialized" /> event. This virtual method can be overridden in derived classes to provide additional or
        ///             alternate processing of the SourceInitialized event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs" /> object that contains the event data.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Runs after the window has a native handle, once Left and Top are set in Initialize,
            // so the requested position can be pulled back onto a monitor.
            this.EnsureStartupLocationOnScreen();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handles clicks on the apply and cancel buttons of the window.
        /// </summary>
        private void HandleClick(object sender, RoutedEventArgs e)
        {
            // Name is null when the original source is not a FrameworkElement; neither comparison
            // below then matches and the click passes through unhandled.
            var name = (e.OriginalSource as FrameworkElement)?.Name;

            if (name.OrdinalEqual("PART_Cancel"))
            {
                e.Handled = true;
                // Canceled has to be set before Close, because the Closed handler reads it to
                // decide whether to write the value back.
                Canceled = true;
                Close();

                return;
            }

            if (name.OrdinalEqual("PART_Apply"))
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Subscribes the numeric so that releasing a stylus on it shows the touch pad.
        /// </summary>
        /// <param name="d">The numeric on which the attached property changed.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void HookNumeric(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Throws unless the element is both an IValueProviderTarget and a UIElement, so only
            // value-bearing numerics can carry the template or the factory.
            var numeric = d.GuardParam(nameof(d)).Is<Internal.IValueProviderTarget>().Is<UIElement>().Value;

            // Subscribes only when a value goes from null to non-null. Replacing one non-null
            // value with another adds no second handler, and clearing the value never
            // unsubscribes.
            if (e.OldValue == null && e.NewValue != null)
            {
                numeric.PreviewMouseLeftButtonUp -= HandleMouseButtonUp;
                numeric.PreviewMouseLeftButtonUp += HandleMouseButtonUp;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseButtonUp" /> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private static void HandleMouseButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only a left-button release that comes from a stylus opens the pad, so ordinary mouse
            // clicks leave the numeric behaving as usual.
            if (e.ChangedButton != System.Windows.Input.MouseButton.Left || e.StylusDevice == null)
                return;

            ShowTouchPad(sender as UIElement);
        }

        /// <summary>
        /// Shows the touch pad.
        /// </summary>
        /// <param name="numeric">The numeric.</param>
        internal static void ShowTouchPad(UIElement numeric)
        {
            var window = CreateWindow(numeric);

            // When neither a factory nor a template is set on the numeric, nothing is shown.
            if (window == null)
                return;

            window.Initialize(numeric);

            window.Show();
        }

        /// <summary>
        /// Initializes the window with the attached control
        /// </summary>
        /// <param name="numeric">The numeric.</param>
        private void Initialize(UIElement numeric)
        {
            var touchPad = TouchPad;
            // The touch pad must implement IValueProviderTarget, because CopyValue casts both ends
            // to it.
            touchPad.GuardParam(nameof(touchPad)).Is<Internal.IValueProviderTarget>();

            NumericUnitDescription.SetAnnotation(touchPad, NumericUnitDescription.GetAnnotation(numeric));
            NumericUnitDescription.SetSupportedSIPrefixes(touchPad, NumericUnitDescription.GetSupportedSIPrefixes(numeric));
            // Unit annotation and SI prefixes are copied before the value so the pad can present
            // the value in the numeric's units.
            CopyValue(touchPad, numeric);

            _touchPadListener = new Internal.DependencyPropertyListener(touchPad, "Value");
            _touchPadListener.Changed += (o, args) => HandleValueChanged(this, touchPad, numeric);

            //compute the screen location of the window
            var point = numeric.PointToScreen(new Point(0, 0));
            // The 263 x 420 rectangle sits directly left of the numeric, with its top edge level
            // with the numeric's top-left corner in screen coordinates.
            var rect = new SMRect(point.X - 263.0, point.Y, 263.0, 420.0);

            //force the visible portion of the control to be on screen
            var screen = PlatformScreen.ScreenFromVisual(numeric, PlatformMonitorDefaultBehavior.DefaultToNearest);
            // Clamps the rectangle into the working area of the nearest monitor. For a numeric at
            // screen X 100, Left would be -163 before it is pulled in.
            rect = rect.CoerceToBounds(screen.WorkingArea);

            // Manual placement is required, otherwise WPF ignores Left and Top.
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = rect.Left;
            Top = rect.Top;

            EventHandler closedHandler = null;

            closedHandler = (s, args) =>
            {
                // Apply and deactivation both leave Canceled false. In those cases the pending
                // edit is committed on the pad before its value is copied back.
                if (Canceled == false)
                {
                    ((Internal.INumericControlInteractorTarget)touchPad).CommitValueChange();
                    CopyValue(numeric, touchPad);
                }

                _touchPadListener = null;
                // The handler detaches itself so the window does not keep a reference to the
                // numeric once it has closed.
                Closed -= closedHandler;
            };

            Closed += closedHandler;
        }

        /// <summary>
        /// Creates the touch pad window.
        /// </summary>
        /// <param name="numeric">The numeric.</param>
        /// <returns>The created window, or <see langword="null"/> if neither a factory nor a template is set.</returns>
        private static NumericTouchPadWindow CreateWindow(UIElement numeric)
        {
            var factory = GetNumericTouchPadWindowFactory(numeric);
            var template = GetNumericTouchPadWindowTemplate(numeric);
            NumericTouchPadWindow window = null;

            // A factory takes priority over a template when both are set on the numeric.
            if (factory != null)
            {
                window = factory();
            }
            else if (template != null)
            {
                // The template root has to be a Control; anything else throws here.
                var touchPad = template.LoadContent().GuardParam("obj").Is<Control>().Value;

                window = new NumericTouchPadWindow
                {
                    TouchPad = touchPad
                };
            }

            return window;
        }

        /// <summary>
        /// Copies the value.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="source">The source.</param>
        private static void CopyValue(object target, object source)
        {
            ((Internal.IValueProviderTarget)target).Value = ((Internal.IValueProviderTarget)source).Value;
        }

        /// <summary>
        /// Handles the value changed.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="touchPad">The touch pad.</param>
        /// <param name="numeric">The numeric.</param>
        private static void HandleValueChanged(NumericTouchPadWindow window, UIElement touchPad, UIElement numeric)
        {
            // Checked on every change, so turning LiveUpdate on or off while the window is open
            // takes effect at the next keystroke.
            if (window.LiveUpdate == true)
            {
                CopyValue(numeric, touchPad);
            }
        }
        #endregion
    }
}
