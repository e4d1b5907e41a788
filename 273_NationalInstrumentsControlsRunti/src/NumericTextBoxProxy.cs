using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a NumericTextBox control.
    /// </summary>
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxProxy : NumericControlProxy
    {
        public const string BackgroundBrushKey =  "fill_dynamic";

        protected override void Initialize(ICompositionHost host, System.Windows.DependencyObject? control, FrontPanelRuntimeOwner? owner)
        {
            base.Initialize(host, control, owner);
            // Must run after base initialization, because ProxiedObject is read here; the
            // descriptor is needed later for native marshaling.
            ValueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        protected string ValueTypeDescriptor { get; private set; }

        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint BorderColor
        {
            get
            {
                // Theme colour overrides exist only on the desktop control, so browser panels
                // throw instead of failing silently.
                ThrowUnsupportedIfOnHtml();
                return GetOverriddenThemeColor((UIElement)ProxiedObject, "border_dynamic");
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                SetOverridableThemeColorProperty((UIElement)ProxiedObject, "border_dynamic", value);
            }
        }

        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint BackgroundColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return GetOverriddenThemeColor((UIElement)ProxiedObject, BackgroundBrushKey);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                SetOverridableThemeColorProperty((UIElement)ProxiedObject, BackgroundBrushKey, value);
            }
        }

        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint TextColor
        {
            get => InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((Control)ProxiedObject).Foreground));
            // Unlike the border and background colours, this has no browser check and always casts
            // to a desktop Control.
            set => base.ForceInvokeSetter(() =>
            {
                using (Owner?.DisableValueChangedEvents())
                {
                    ((Control)ProxiedObject).Foreground = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                }
            });
        }

        protected override ResizingMode ResizingMode => ResizingMode.ResizeVisibleSize;

        protected T MarshalNativeToManaged<T>(object value)
        {
            // Needs a non-null Owner whose executable function supports .NET execution; the value
            // must be a native pointer that fits in a long.
            return (T)((IDotNetExecutionSupport)Owner!.ExecutableFunction)
                .UnflattenToManagedData(ValueTypeDescriptor, new IntPtr((long)value));
        }

        protected long MarshalManagedToNative(object? value)
        {
            // The returned pointer is widened to 64 bits so callers get one type on any process
            // bitness.
            return ((IDotNetExecutionSupport)Owner!.ExecutableFunction)
                .CopyToNativeBuffer(ValueTypeDescriptor, value).ToInt64();
        }

        protected static void SetMinimum<T>(NumericTextBase<T, T> proxiedObject, T minimumValue) where T : IComparable
        {
          // We don't allow the minimum to be changed in such a way that it would exceed the maximum. Only
          // allow the minimum to be changed if it is less than the maximum.
          if (proxiedObject.Maximum.CompareTo(minimumValue) > 0)
          {
            // Equal values are refused too. With maximum 10, minimum 9.5 is applied, but 10 or 12
            // is dropped with no error.
            proxiedObject.Minimum = minimumValue;
          }
        }

        protected static void SetMaximum<T>(NumericTextBase<T, T> proxiedObject, T maximumValue) where T : IComparable
        {
          // We don't allow the maximum to be changed in such a way that it would be exceeded by the minimum. 
          // Only allow the maximum to be changed if it is greater than the minimum.
          if (maximumValue.CompareTo(proxiedObject.Minimum) > 0)
          {
            // With minimum 0, maximum 0 or -1 is dropped silently; only values strictly above the
            // minimum are applied.
            proxiedObject.Maximum = maximumValue;
          }
        }

        /// <summary>
        /// Returns <see langword="true"/> if the value of the parameter is greater than zero. For example, it returns <see langword="true"/> if invoked with the value 3.4, but <see langword="false"/> if the parameter has the value 0 or -2.
        /// </summary>
        /// <typeparam name="TValueType">The type of the parameter.</typeparam>
        /// <typeparam name="TOperations">The type that defines the operation.</typeparam>
        /// <param name="value">Value to evaluate.</param>
        /// <returns><see langword="true"/> if the value of the parameter is greater than zero; otherwise <see langword="false"/>.</returns>
        private static bool GreaterThanZero<TValueType, TOperations>(TValueType value)
          where TOperations : struct, IOpComparison<TValueType>, IOpNumeric<TValueType>
        {
          var zero = new TOperations().Zero;
          // Zero comes from the type's own operations, so the same test works for every numeric
          // type without boxing to double.
          return new TOperations().Compare(value, zero) > 0;
        }

        /// <summary>
        /// Returns the maximum absolute value for the specified data type.
        /// </summary>
        /// <typeparam name="TValueType">The type of the parameter.</typeparam>
        /// <typeparam name="TOperations">The type that defines the operation.</typeparam>
        /// <param name="value">A value of the type that defines that data type of the value to return.</param>
        /// <returns>The maximum value for the specified type.</returns>
        /// <exception cref="InvalidOperationException">The specified value is of an unknown or unsupported type.</exception>
        /// <remarks>If the specified value is positive infinity, this method returns the maximum value for the type of the specified value.</remarks>
        private static TValueType CoerceInfiniteValue<TValueType, TOperations>(TValueType value)
            where TOperations : struct, IOpComparison<TValueType>
        {
        // Boxed so each branch can store a value of its own concrete type before the single cast
        // back at the end.
        object val = value;

          // Finite values pass through unchanged; only infinite ones are replaced by the type's
          // largest finite value.
          if (new TOperations().IsInfinite(value))
          {
            var valueType = typeof(TValueType);
            if (valueType.Equals(typeof(double)))
            {
              val = double.MaxValue;
            }
            else if (valueType.Equals(typeof(float)))
            {
              val = float.MaxValue;
            }
            else if (valueType.Equals(typeof(ComplexSingle)))
            {
              // Both parts get the float limit, so an infinite complex interval becomes (MaxValue,
              // MaxValue).
              val = new ComplexSingle(float.MaxValue, float.MaxValue);
            }
            else if (valueType.Equals(typeof(ComplexDouble)))
            {
              val = new ComplexDouble(double.MaxValue, double.MaxValue);
            }
            else
            {
              // Reached only when an infinite value has a type not listed above, so a new
              // infinite-capable type must be added here.
              throw new InvalidOperationException("Missing data type: " + valueType);
            }
          }

          return (TValueType)val;
        }

        /// <summary>
        /// The double version here is only a template; Make rebuilds it for the value's real
        /// runtime type.
        /// </summary>
        private static readonly IGenericMaker<Func<object, bool>> _greaterThanZero = GenericMemberUtility.CreateMethodMaker<object, bool>(() => GreaterThanZero<double, DoubleDescriptor>(0));
        private static readonly IGenericMaker<Func<object, object>> _coerceInfiniteValue = GenericMemberUtility.CreateMethodMaker<object, object>(() => CoerceInfiniteValue<double, DoubleDescriptor>(0));

        /// <summary>
        /// Dispatches on the runtime type of the boxed value, so it must have an operations
        /// descriptor or Make cannot build the method.
        /// </summary>
        protected static bool CanSetInterval(object value) => _greaterThanZero.Make(value.GetType())(value);

        protected static object CoercePositiveInfiniteValue(object value) => _coerceInfiniteValue.Make(value.GetType())(value);

        protected static void SetInterval<T>(NumericTextBase<T, T> proxiedObject, T intervalValue)
        {
          // An interval of zero or less is ignored silently, so a step of 0 or -0.5 leaves the old
          // interval in place.
          if (CanSetInterval(intervalValue))
          {
            // Positive infinity is stored as the type's largest finite value; for double, an
            // infinite step becomes double.MaxValue.
            proxiedObject.Interval = (T)CoercePositiveInfiniteValue(intervalValue);
          }
        }
    }
}
