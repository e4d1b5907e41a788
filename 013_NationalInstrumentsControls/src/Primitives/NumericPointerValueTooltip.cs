/*
 * A WPF popup that appears beside a numeric pointer while the user presses on its track or pointer
 * container, and places itself according to the pointer's relative value. Assigning NumericPointer
 * builds a helper specialised to the pointer's generic value and offset types (linear or radial),
 * binds a private RelativeValue to the pointer's own relative value, and hooks the pointer's
 * left-button-up so the popup closes. Assigning Track or PointerContainer hooks their
 * left-button-down, which opens the popup when the pointer's attached EnableTooltip is true.
 * Offsets are recomputed after the click opens the popup, when RelativeValue changes while open,
 * and when the popup's child resizes; all three paths go through UpdateTooltipOffsets and the
 * current helper.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using static NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A tooltip implementation for showing auto-calculated popup of a <see cref="NumericPointer{TValue, TOffset}"/>
    /// </summary>
    public class NumericPointerValueTooltip : Popup
    {
        #region Private Fields
        /// <summary>
        /// Dependency property definition for the numeric pointer instance tied to this tooltip
        /// </summary>
        public static readonly DependencyProperty NumericPointerProperty;

        /// <summary>
        /// Dependency property definition for the track instance tied to this tooltip
        /// </summary>
        public static readonly DependencyProperty TrackProperty;

        /// <summary>
        /// Dependency property definition for the pointer container associated with this tooltip
        /// </summary>
        public static readonly DependencyProperty PointerContainerProperty;

        /// <summary>
        /// Dependency property definition for the attached property
        /// that determines whether to show the tooltip when pointer is clicked
        /// </summary>
        public static readonly DependencyProperty EnableTooltipProperty;

        /// <summary>
        /// Private mirror of the pointer's relative value, filled by the binding set in
        /// OnNumericPointerChanged; each change runs OnRelativeValueChanged, so movements of the
        /// pointer reach this popup.
        /// </summary>
        private static readonly DependencyProperty RelativeValueProperty;

        /// <summary>
        /// Shared by all instances; specialised in OnNumericPointerChanged with the value, offset
        /// and pointer types, and the result is invoked with the pointer and this tooltip to
        /// produce its INumericPointerHelper.
        /// </summary>
        private static readonly IGenericMaker<Func<Control, NumericPointerValueTooltip, INumericPointerHelper>> _numericHelperMaker;
        #endregion

        #region Generic Helpers

        static NumericPointerValueTooltip()
        {
            // The maker is built from the two generic factory methods below, one for linear
            // pointers and one for radial pointers.
            _numericHelperMaker = GenericMemberUtility.CreateMethodMaker<Control, NumericPointerValueTooltip, INumericPointerHelper>(
                                      () => CreateLinearHelper<double, double, LinearNumericPointer<double, double>>(null, null),
                                      () => CreateRadialHelper<double, double, RadialNumericPointer<double, double>>(null, null));

            NumericPointerProperty =
                DependencyProperty.Register(
                    nameof(NumericPointer),
                    typeof(Control),
                    typeof(NumericPointerValueTooltip),
                    new PropertyMetadata(default(Control), NumericPointerChangedShim));

            // Track and PointerContainer share one change callback, so a mouse press on either
            // element can open the tooltip.
            TrackProperty =
                DependencyProperty.Register(
                    nameof(Track),
                    typeof(FrameworkElement),
                    typeof(NumericPointerValueTooltip),
                    new PropertyMetadata(default(FrameworkElement), RegisterMouseDownTooltipUpdate));

            PointerContainerProperty =
                DependencyProperty.Register(
                    nameof(PointerContainer),
                    typeof(FrameworkElement),
                    typeof(NumericPointerValueTooltip),
                    new PropertyMetadata(default(FrameworkElement), RegisterMouseDownTooltipUpdate));

            // Defaults to false, so the tooltip stays closed until this is set to true on the
            // pointer itself.
            EnableTooltipProperty =
                DependencyProperty.RegisterAttached(
                    "EnableTooltip",
                    typeof(bool),
                    typeof(NumericPointerValueTooltip),
                    new PropertyMetadata(false));

            RelativeValueProperty =
                DependencyProperty.Register(
                    nameof(RelativeValue),
                    typeof(double),
                    typeof(NumericPointerValueTooltip),
                    new PropertyMetadata(0.0, RelativeValueChangedShim));

            InitializeType();
        }

        private static void InitializeType()
        {
            // Overriding Child metadata for this type alone makes each child replacement run
            // OnChildChanged, which moves the SizeChanged subscription onto the new child.
            ChildProperty.OverrideMetadata(
                typeof(NumericPointerValueTooltip),
                new FrameworkPropertyMetadata(default(UIElement), OnChildChanged));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Dependency property for the associated numeric pointer instance 
        /// </summary>
        public Control NumericPointer
        {
            get => (Control)GetValue(NumericPointerProperty);
            set => SetValue(NumericPointerProperty, value);
        }

        private static void NumericPointerChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointerValueTooltip)d).OnNumericPointerChanged(
                (Control)e.OldValue,
                (Control)e.NewValue);
        }

        /// <summary>
        /// Dependency property for the associated track instance 
        /// </summary>
        public FrameworkElement Track
        {
            get => (FrameworkElement)GetValue(TrackProperty);
            set => SetValue(TrackProperty, value);
        }

        /// <summary>
        /// Dependency property for the associated pointer container
        /// </summary>
        public FrameworkElement PointerContainer
        {
            get => (FrameworkElement)GetValue(PointerContainerProperty);
            set => SetValue(PointerContainerProperty, value);
        }

        private double RelativeValue
        {
            get => (double)GetValue(RelativeValueProperty);
            set => SetValue(RelativeValueProperty, value);
        }

        private static void RelativeValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointerValueTooltip)d).OnRelativeValueChanged();
        }

        #endregion

        #region Attached Properties

        /// <summary>
        /// Gets the attached property that determines whether to show the numeric pointer's tooltip
        /// </summary>
        /// <param name="element">The element that determines whether to show the tooltip when clicked</param>
        /// <returns>
        /// True if the tooltip is visible on click, otherwise returns false.
        /// </returns>
        public static bool GetEnableTooltip(UIElement element)
        {
            NationalInstruments.Restricted.DalneLix.NotNull(NationalInstruments.Restricted.DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(EnableTooltipProperty);
        }

        /// <summary>
        /// Sets the attached property that determines whether to show the numeric pointer's tooltip
        /// </summary>
        /// <param name="element">The element that determines whether to show the tooltip when clicked.</param>
        /// <param name="value">True if the tooltip is visible on click, otherwise false.</param>
        public static void SetEnableTooltip(UIElement element, bool value)
        {
            NationalInstruments.Restricted.DalneLix.NotNull(NationalInstruments.Restricted.DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(EnableTooltipProperty, value);
        }

        #endregion

        #region Private Members

        private static INumericPointerHelper CreateLinearHelper<TValue, TOffset, TControl>(TControl control, NumericPointerValueTooltip tooltip)
            where TControl : LinearNumericPointer<TValue, TOffset>
        {
            return new LinearNumericPointerHelper<TValue, TOffset>(control, tooltip);
        }

        [SuppressMessage("NationalInstruments.NationalInstruments", "NI3009:HighCohesionClass", Justification = "The class is tightly linked to this one by design.")]
        private sealed class LinearNumericPointerHelper<TValue, TOffset> : INumericPointerHelper
        {
            private readonly LinearNumericPointer<TValue, TOffset> _numericPointer;
            private readonly NumericPointerValueTooltip _tooltip;

            /// <summary>
            /// Exposes the pointer's own dependency property, distinct from this tooltip's private
            /// RelativeValueProperty, so the tooltip can bind to it.
            /// </summary>
            public DependencyProperty RelativeValueProperty => NumericPointer<TValue, TOffset>.RelativeValueProperty;

            public LinearNumericPointerHelper(LinearNumericPointer<TValue, TOffset> numericPointer, NumericPointerValueTooltip numericValueTooltip)
            {
                _numericPointer = numericPointer;
                _tooltip = numericValueTooltip;
            }

            public Vector GetTooltipOffsets()
            {
                // The popup's child supplies the size used for centring; if it is not a
                // FrameworkElement, the null makes the result a zero vector.
                return GetLinearTooltipOffsets(
                    _numericPointer.RelativeValue,
                    _numericPointer.Orientation,
                    _numericPointer.Track,
                    _tooltip.Child as FrameworkElement);
            }
        }

        private static INumericPointerHelper CreateRadialHelper<TValue, TOffset, TControl>(TControl control, NumericPointerValueTooltip tooltip)
            where TControl : RadialNumericPointer<TValue, TOffset>
        {
            return new RadialNumericPointerHelper<TValue, TOffset>(control, tooltip);
        }

        [SuppressMessage("NationalInstruments.NationalInstruments", "NI3009:HighCohesionClass", Justification = "The class is tightly linked to this one by design.")]
        private sealed class RadialNumericPointerHelper<TValue, TOffset> : INumericPointerHelper
        {
            private readonly RadialNumericPointer<TValue, TOffset> _numericPointer;
            private readonly NumericPointerValueTooltip _tooltip;
            /// <summary>
            /// Per-helper state that changes on every call, starting at 0.1.
            /// </summary>
            private double _offsetAdjust = 0.1;

            public DependencyProperty RelativeValueProperty => NumericPointer<TValue, TOffset>.RelativeValueProperty;

            public RadialNumericPointerHelper(RadialNumericPointer<TValue, TOffset> numericPointer, NumericPointerValueTooltip numericValueTooltip)
            {
                _numericPointer = numericPointer;
                _tooltip = numericValueTooltip;
            }

            public Vector GetTooltipOffsets()
            {
                // The sign flips on each call: the first call returns (-0.1, -0.1), the second
                // (0.1, 0.1), and so on. Radial offsets do not depend on the relative value.
                _offsetAdjust *= -1;
                return new Vector(_offsetAdjust, _offsetAdjust);
            }
        }

        /// <summary>
        /// Assigned only when a pointer whose type supplies NumericPointer type arguments is set;
        /// until then it is null and UpdateTooltipOffsets does nothing.
        /// </summary>
        private INumericPointerHelper NumericHelper { get; set; }

        private interface INumericPointerHelper
        {
            DependencyProperty RelativeValueProperty { get; }

            /// <summary>
            /// Returns the offset of a <see cref="NumericPointerValueTooltip"/> based on the current value of the <see cref="RelativeValueProperty"/>.
            /// </summary>
            /// <returns>The <see cref="Vector"/> of offsets for the <see cref="NumericPointerValueTooltip"/>.</returns>
            Vector GetTooltipOffsets();
        }

        private static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tooltip = (NumericPointerValueTooltip)d;
            // Unsubscribing from the old child keeps a removed child's resizes from moving this
            // popup.
            if (e.OldValue is FrameworkElement child)
            {
                child.SizeChanged -= tooltip.OnPopupChildSizeChange;
            }

            if (e.NewValue is FrameworkElement newChild)
            {
                // Linear offsets use the child's ActualWidth and ActualHeight, so each resize has
                // to recompute them.
                newChild.SizeChanged += tooltip.OnPopupChildSizeChange;
            }
        }

        private void OnRelativeValueChanged()
        {
            // A closed popup needs no placement; the next mouse press recomputes offsets anyway.
            if (IsOpen)
            {
                // The update is queued on the pointer's dispatcher at Render priority rather than
                // run inline; when NumericPointer is null, nothing is queued.
                NumericPointer?.Dispatcher.BeginInvoke(new Action(UpdateTooltipOffsets), DispatcherPriority.Render);
            }
        }

        private void OnPopupChildSizeChange([SuppressMessage("NationalInstruments.NationalInstruments", "NI3008:ParameterNamedObjectOrObjectsOrSender", Justification = "Required to match pattern.")] object sender, SizeChangedEventArgs e)
        {
            UpdateTooltipOffsets();
        }

        [SuppressMessage("NationalInstruments.NationalInstruments", "NI3007:HighComplexity", Justification = "Requires review but its way complex")]
        private void OnNumericPointerChanged(Control oldPointer, Control newPointer)
        {
            if (oldPointer != null)
            {
                // Detaching from the old pointer keeps its button-up from closing a tooltip that
                // now belongs to another pointer.
                oldPointer.MouseLeftButtonUp -= HandlePointerMouseLeftButtonUp;
            }

            if (newPointer != null)
            {
                var pointerType = newPointer.GetType();
                // Reads the NumericPointer<,> type arguments from the pointer's runtime type;
                // Assignments[0] is taken as the value type and Assignments[1] as the offset type.
                var typeArguments = GenericMemberUtility.GetAssignedTypeArguments(typeof(NumericPointer<,>), pointerType).FirstOrDefault();
                if (typeArguments == null)
                {
                    // A pointer with no such arguments gets no helper, binding or button-up
                    // handler, and the previously assigned NumericHelper stays in place. A null
                    // new pointer skips this whole block, with the same result.
                    return;
                }

                var valueType = typeArguments.Assignments[0];
                var offsetType = typeArguments.Assignments[1];

                // Produces a helper typed for this exact combination, for example
                // LinearNumericPointer<double, double> with double and double, and passes it the
                // pointer and this tooltip.
                var helper = _numericHelperMaker.Make(valueType, offsetType, pointerType).Invoke(newPointer, this);
                NumericHelper = helper;
                // Binding RelativeValue to the helper-supplied property is what routes the
                // pointer's movements to OnRelativeValueChanged.
                SetBinding(RelativeValueProperty, Create.Binding(newPointer, helper.RelativeValueProperty));

                // Button-up is hooked on the pointer, whereas button-down is hooked on Track and
                // PointerContainer.
                newPointer.MouseLeftButtonUp += HandlePointerMouseLeftButtonUp;
            }
        }

        // The goal of this tooltip is to be immediately dismissable so we hook the mouse button up event and forceably close
        // so that the popup doesn't occupy the screen until the mouse clicks outside the popup
        private void HandlePointerMouseLeftButtonUp(
            [SuppressMessage("NationalInstruments.NationalInstruments", "NI3008:ParameterNamedObjectOrObjectsOrSender", Justification = "Required to match pattern.")]
                object sender,
            MouseButtonEventArgs e)
        {
            // No check of EnableTooltip or IsOpen is made; any left-button-up on the pointer
            // closes the popup.
            IsOpen = false;
        }

        private static void RegisterMouseDownTooltipUpdate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tooltip = (NumericPointerValueTooltip)d;
            // An old or new value that is not an IInputElement is skipped, so only input elements
            // get the button-down handler.
            if (e.OldValue is IInputElement oldBody)
            {
                oldBody.MouseLeftButtonDown -= tooltip.HandlePointerMouseLeftButtonDown;
            }

            if (e.NewValue is IInputElement newBody)
            {
                newBody.MouseLeftButtonDown += tooltip.HandlePointerMouseLeftButtonDown;
            }
        }

        private void HandlePointerMouseLeftButtonDown(
            [SuppressMessage("NationalInstruments.NationalInstruments", "NI3008:ParameterNamedObjectOrObjectsOrSender", Justification = "Required to match pattern.")]
                object sender,
            MouseButtonEventArgs args)
        {
            // EnableTooltip is read from the associated numeric pointer, so it must be set on the
            // pointer to take effect.
            if (NumericPointer != null && GetEnableTooltip(NumericPointer))
            {
                // Post to dispatcher to avoid having popup get shown before clicking handling is finished for 
                // track
                Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        // The popup is opened before the offsets are set; the child's later
                        // SizeChanged recomputes them once its size is known.
                        IsOpen = true;
                        UpdateTooltipOffsets();
                    }), DispatcherPriority.Background);
            }
        }

        private void UpdateTooltipOffsets()
        {
            // This happens when no pointer of a recognised type has been assigned yet; the current
            // offsets are left unchanged.
            if (NumericHelper == null)
            {
                return;
            }

            // Linear helpers derive the vector from the pointer's relative value, orientation and
            // track; radial helpers return the alternating small vector.
            var tooltipOffsets = NumericHelper.GetTooltipOffsets();
            HorizontalOffset = tooltipOffsets.X;
            VerticalOffset = tooltipOffsets.Y;
        }

        internal static Vector GetLinearTooltipOffsets(
            double relativeValue,
            Orientation orientation,
            FrameworkElement track,
            FrameworkElement popup)
        {
            // Without a track or a sized popup there is nothing to measure, so the result is a
            // zero vector.
            if (track == null || popup == null)
            {
                return default(Vector);
            }

            var offsetY = 0.0;
            var offsetX = 0.0;
            // Any orientation other than Horizontal takes the vertical branch.
            if (orientation == Orientation.Horizontal)
            {
                // This centres the popup on the point at relativeValue along the track. Example:
                // relativeValue 0.25, track 200 wide, popup 40 wide gives 0.25*200 - 20 = 30.
                offsetX = relativeValue * track.ActualWidth - 0.5 * popup.ActualWidth;
                // Example: a track 20 high and a popup 30 high give 50, which becomes -50 after
                // negation.
                offsetY = track.ActualHeight + popup.ActualHeight;
            }
            else
            {
                offsetX = track.ActualWidth;
                // Example: relativeValue 0.25, track 200 high, popup 30 high gives 50 + 15 = 65.
                // With a track 20 wide, the result is (20, -65).
                offsetY = relativeValue * track.ActualHeight + 0.5 * popup.ActualHeight;
            }
            
            // In WPF, a positive VerticalOffset moves a popup down, so negating Y turns a larger
            // offsetY into a larger upward shift.
            return new Vector(offsetX, -offsetY);
        }
        #endregion
    }
}
