using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a <see cref="NumericTextBoxProxy"/> with a data type of <see cref="float"/>.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxSingleProxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Gets or sets the minimum value of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="float"/> representing the minimum value.
        /// </value>
        /// 
        public float Minimum
        {
          get => IsOnHtmlPanel ? GetHtmlProperty<float>(nameof(Minimum)) :InvokeGetter(() => ((NumericTextBase<float, float>)ProxiedObject).Minimum);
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
              // A minimum not below the current maximum is dropped silently, so to move a range
              // lower set the minimum first.
              NumericTextBoxProxy.SetMinimum((NumericTextBase<float, float>)ProxiedObject, value);
            }, false, true);
          }
        }

        /// <summary>
        /// Gets or sets the maximum value of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="float"/> representing the maximum value.
        /// </value>
        /// 
        public float Maximum
        {
          get => IsOnHtmlPanel ? GetHtmlProperty<float>(nameof(Maximum)) :InvokeGetter(() => ((NumericTextBase<float, float>)ProxiedObject).Maximum);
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
              // A maximum not above the current minimum is dropped with no error.
              NumericTextBoxProxy.SetMaximum((NumericTextBase<float, float>)ProxiedObject, value);
            }, false, true);
          }
        }

        /// <summary>
        /// Sets the value property that does not generate an outgoing <see cref="ControlValueChangedEvent"/>.
        /// </summary>
        public float ValueSignaling
        {
            set => SetNumericControlValueSignaling(value);
        }

        /// <summary>
        /// Gets or sets the value of the underlying control.
        /// </summary>
        /// <value>
        /// The <see cref="float"/> representing the value.
        /// </value>
        /// 
        public float Value
        {
            get => GetNumericControlValue<float>();
            set => SetNumericControlValue(value);
        }

        /// <summary>
        /// Gets or sets the interval of the numeric control.
        /// </summary>
        /// <value>
        /// The <see cref="float"/> representing the interval value.
        /// </value>
        /// 
        public float Interval
        {
            get => IsOnHtmlPanel ? GetHtmlProperty<float>(nameof(Interval)) : InvokeGetter(() => ((NumericTextBase<float, float>)ProxiedObject).Interval);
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
                // Zero or negative steps are ignored; an infinite float step is stored as
                // float.MaxValue.
                NumericTextBoxProxy.SetInterval((NumericTextBase<float, float>)ProxiedObject, value);
              }, false, true);
            }
        }
    }
}
