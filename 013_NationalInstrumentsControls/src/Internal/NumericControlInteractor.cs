using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides interaction behavior for <see cref="Primitives.NumericControl{TValue,TOffset}"/>.
    /// </summary>
    internal sealed class NumericControlInteractor
    {
        private readonly INumericControlInteractorTarget _target;
        /// <summary>
        /// The maker is created lazily and shared by all specializations. Double and Int32 skip it
        /// through the direct branches below.
        /// </summary>
        private static IGenericMaker<Func<object>> _numericControlOperationsMaker;
        private int _mouseWheelDelta;

        public NumericControlInteractor(INumericControlInteractorTarget target)
        {
            _target = target;
            EnableKeyboard = true;
            EnableScrollWheel = true;
        }

        /// <summary>
        /// Specifies whether keyboard interactions are enabled.
        /// </summary>
        public bool EnableKeyboard { get; set; }

        /// <summary>
        /// Specifies whether scroll wheel interactions are enabled.
        /// </summary>
        public bool EnableScrollWheel { get; set; }

        /// <summary>
        /// Gets specifies whether the target is read-only.
        /// </summary>
        public bool IsReadOnly => _target.IsReadOnly;

        /// <summary>
        /// Returns whether keyboard interaction with target is allowed.
        /// </summary>
        public bool IsKeyboardInteractionEnabled => EnableKeyboard && !_target.IsReadOnly;

        /// <summary>
        /// Returns whether scroll wheel interaction with target is allowed.
        /// </summary>
        public bool IsScrollWheelInteractionEnabled => EnableScrollWheel && !_target.IsReadOnly;

        #region Access Types

        /// <summary>
        /// Determines whether the specified generic type definition arguments match the specified 
        /// value and offset types as well as the type maker's descriptor.
        /// </summary>
        internal static bool MatchesGenericMakerSpecialization<TValue, TOffset>(
            Type targetValueType, 
            Type targetOffsetType, 
            Type targetDescriptorType)
        {
            return typeof(TValue) == targetValueType && 
                typeof(TOffset) == targetOffsetType && 
                DataTypeDescriptors.GetDescriptorType(typeof(TValue)) == targetDescriptorType;
        }

        internal static INumericControlOperations<TValue, TOffset> GetNumericControlOperations<TValue, TOffset>()
        {
            INumericControlOperations<TValue, TOffset> result;
            if (MatchesGenericMakerSpecialization<TValue,TOffset>(
                    typeof(Double),
                    typeof(Double), 
                    typeof(DoubleDescriptor)))
            {
                result = GuardExtensions.AssertType<INumericControlOperations<TValue, TOffset>>(new NumericControlOperations<Double, Double, DoubleDescriptor>());
            }
            else if (MatchesGenericMakerSpecialization<TValue, TOffset>(
                typeof(Int32),
                typeof(Int32),
                typeof(Int32Descriptor)))
            {
                result = GuardExtensions.AssertType<INumericControlOperations<TValue, TOffset>>(new NumericControlOperations<Int32, Int32, Int32Descriptor>());
            }
            else
            {
                if (_numericControlOperationsMaker == null)
                {
                    _numericControlOperationsMaker = GenericMemberUtility.CreateTypeMaker<object>(new[] { typeof(NumericControlOperations<,,>) });
                }

                Func<object> operations = _numericControlOperationsMaker.Make(typeof(TValue), typeof(TOffset));

                // The maker returns null when the type cannot supply the required operations, and
                // the guard reports this as an error rather than letting a null reference fail
                // later.
                DalneLix.GuardValue(operations, nameof(TValue))
                    .Satisfies(
                        operations != null,
                        "Data type {0} does not support required numeric operations for {1}.",
                        typeof(TValue),
                        typeof(Primitives.NumericControl<TValue, TOffset>).GetDisplayName());
                result = GuardExtensions.AssertType<INumericControlOperations<TValue, TOffset>>(operations());
            }

            return result;
        }

        #endregion

        #region Routed Events

        /// <summary>
        /// Returns whether the specified property terminates any active interaction.
        /// </summary>
        public static bool ShouldTerminateInteraction(DependencyProperty property)
        {
            // Disabling, hiding or making the control non-hit-testable must end any interaction
            // that is still in progress.
            return property == UIElement.IsEnabledProperty ||
                   property == UIElement.IsHitTestVisibleProperty ||
                   property == UIElement.IsVisibleProperty;
        }

        /// <summary>
        /// Determines whether commands can be executed on the specified <see cref="INumericControlInteractorTarget"/>.
        /// </summary>
        public static void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            var target = GuardExtensions.AssertType<INumericControlInteractorTarget>(sender);
            e.CanExecute = CanExecuteCommand(target, e.Parameter);
            // The event is marked handled so that the command's availability is decided only by
            // this target.
            e.Handled = true;
        }

        internal static bool CanExecuteCommand(INumericControlInteractorTarget target, object parameter)
        {
            // Commands that are not raised by keyboard interaction are always allowed; only
            // keyboard-raised commands depend on the dispatch switch, the keyboard setting and the read-only state.
            return !ControlCommands.IsKeyboardInteraction(parameter) || (target.EnableDispatch && target.Interactor.IsKeyboardInteractionEnabled);
        }

        /// <summary>
        /// Executes the specified <see cref="RoutedCommand"/> on target <see cref="INumericControlInteractorTarget"/>.
        /// </summary>
        public static void ExecuteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var target = GuardExtensions.AssertType<INumericControlInteractorTarget>(sender);
            var command = GuardExtensions.AssertType<RoutedCommand>(e.Command);
            ExecuteCommand(target, command);
        }

        internal static void ExecuteCommand(INumericControlInteractorTarget target, ICommand command)
        {
            if (command == ControlCommands.IncrementCommand)
            {
                target.DoMultipleIncrement(1);
            }
            else if (command == ControlCommands.DecrementCommand)
            {
                target.DoMultipleIncrement(-1);
            }
        }

        #endregion

        #region Interaction

        /// <summary>
        /// Handles scroll wheel interaction with the target <see cref="Primitives.NumericControl{TValue,TOffset}"/>.
        /// </summary>
        public void ExecuteScrollWheelInteraction(object sender, MouseWheelEventArgs e)
        {
            if (!IsScrollWheelInteractionEnabled)
                return;

            // Wheel input is used only while the control has keyboard focus and no modifier key is
            // held, so plain page scrolling and modified wheel gestures are left alone.
            if (!_target.IsKeyboardFocusWithin || Keyboard.Modifiers != ModifierKeys.None)
                return;

            // If the mouse changes directions, Win32 gives a very low delta initially in the new direction, but 
            // eventually give the expected delta.  This causes an inability to move the numeric values by a single
            // interval in the direction change.  Need to reset the delta registered by the 
            // numeric to zero upon direction change. 
            if ((e.Delta > 0 && _mouseWheelDelta < 0) || (e.Delta < 0 && _mouseWheelDelta > 0))
            {
                _mouseWheelDelta = 0;
            }
            else
            {
                _mouseWheelDelta += e.Delta;
            }

            // The windows defined mouse wheel delta is by default set to 120 which is the defined ratio of a single windows 
            // scroll to a single (by default) notch in the mouse wheel. Also the mouse's device driver can supply a greater 
            // or lesser number, which signifies a different number of notches, thusly increasing the speed at which the 
            // numeric is incremented or decremented. Hence, the 120 is subtracted below to normalize potentially larger 
            // returned deltas from the mouse.

            // The windows defined mouse wheel delta can also be a fraction of 120 depending on the mouse device's resolution 
            // or desired scroll speed. The _mouseWheelDelta must be accumulated until the user has reached a single scroll 
            // notch, thus the need to use _mouseWheelDelta rather than e.Delta / 120 so that the accumulation of fractional 
            // deltas reported to Win32 from scroll notches below the unit value can be accumulated and used to compute the 
            // correct direction and number of total multiples of the numeric's interval to increment.

            int multiple = _mouseWheelDelta / 120;

            // This number must be reset to zero if there are noticeable (more than one) notches registered by the numeric control.
            // The _mouseWheelDelta is accumulated above until it has reached full integer multiples of the current interval via the
            // MultipleIncrement method. Win32 does not obviously define the direction of the delta or notification when these
            // values change (like during direction changes), so this is the only obvious way to guarantee that the delta accumulated
            // in direction change cases is the expected behavior. Hence, the fractional component that is left over is truncated
            // during integer division due to future inconsistency of behavior when a direction change occurs, etc.

            if (multiple != 0)
            {
                _mouseWheelDelta = 0;
            }

            // Unfocused input has already returned above, so this check always holds here.
            if (_target.IsKeyboardFocusWithin)
            {
                _target.DoMultipleIncrement(multiple);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles key interactions with the target <see cref="Primitives.NumericControl{TValue,TOffset}"/>.
        /// </summary>
        /// <param name="key">The key to process.</param>
        /// <returns><see langword="true"/> if the key interaction has been processed; otherwise <see langword="false"/>.</returns>
        public bool ExecuteKeyInteraction(Key key)
        {
            switch (key)
            {
                // Enter and Escape are consumed only while an edit is pending; otherwise they go
                // on to the default handling.
                case Key.Return when _target.IsChangePending:
                    _target.CommitValueChange();
                    return true;
                case Key.Escape when _target.IsChangePending:
                    _target.CancelValueChange();
                    return true;
                default:
                    return false;
            }
        }
        #endregion Interaction
    }
}
