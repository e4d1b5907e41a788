using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a <see cref="NumericTextBoxProxy"/> with a data type of <see cref="double"/>.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxDoubleProxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Gets or sets the minimum value of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="double"/> representing the minimum value.
        /// </value>
        /// 
        public double Minimum
        {
            get => IsOnHtmlPanel ? GetHtmlProperty<double>(nameof(Minimum)) : InvokeGetter(() => ((NumericTextBase<double, double>)ProxiedObject).Minimum);
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The browser path skips the minimum-below-maximum check that the desktop path
                    // applies through SetMinimum.
                    InvokeSetPackedHtmlProperty(nameof(Minimum), value, true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // Runs on the desktop control; a minimum not below the current maximum is
                    // dropped with no error.
                    NumericTextBoxProxy.SetMinimum((NumericTextBase<double, double>)ProxiedObject, value);
                }, false, true);
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="double"/> representing the maximum value.
        /// </value>
        /// 
        public double Maximum
        {
            get => IsOnHtmlPanel ? GetHtmlProperty<double>(nameof(Maximum)) :InvokeGetter(() => ((NumericTextBase<double, double>)ProxiedObject).Maximum);
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The browser path skips the maximum-above-minimum check that the desktop path
                    // applies through SetMaximum.
                    InvokeSetPackedHtmlProperty(nameof(Maximum), value, true);
                    return;
                }

                InvokeSetter(() =>
                {
                    // A maximum not above the current minimum is dropped silently, so to widen a
                    // range raise the maximum before the minimum.
                    NumericTextBoxProxy.SetMaximum((NumericTextBase<double, double>)ProxiedObject, value);
                }, false, true);
            }
        }

        /// <summary>
        /// Sets the value property that does not generate an outgoing <see cref="ControlValueChangedEvent"/>.
        /// </summary>
        public double ValueSignaling
        {
            set => SetNumericControlValueSignaling(value);
        }

        /// <summary>
        /// Gets or sets the value of the underlying control.
        /// </summary>
        /// <value>
        /// The <see cref="double"/> representing the value.
        /// </value>
        /// 
        public double Value
        {
            get => GetNumericControlValue<double>();
            set => SetNumericControlValue(value);
        }

        /// <summary>
        /// Gets or sets the interval of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="double"/> representing the interval value.
        /// </value>
        /// 
        public double Interval
        {
          get
          {
            return IsOnHtmlPanel ? GetHtmlProperty<double>(nameof(Interval)) : InvokeGetter(() => ((NumericTextBase<double, double>)ProxiedObject).Interval);
          }

          set
          {
            if (IsOnHtmlPanel)
            {
              // The browser path skips the positive and infinity checks applied on the desktop
              // path.
              InvokeSetPackedHtmlProperty(nameof(Interval), value, true);
              return;
            }

            InvokeSetter(() =>
            {
              // Zero or negative steps are ignored; infinity is stored as double.MaxValue.
              NumericTextBoxProxy.SetInterval((NumericTextBase<double, double>)ProxiedObject, value);
            }, false, true);
          }
        }
    }
}
