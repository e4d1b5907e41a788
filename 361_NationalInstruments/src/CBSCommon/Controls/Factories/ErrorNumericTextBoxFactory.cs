/*
 * Wraps a NumericTextBoxFactory in the error-showing base factory. Each constructor either takes
 * the inner factory or builds one, setting its value type, range, interval, buttons, units,
 * formatter or coercion mode through an object initializer. ShowButtons reads and writes straight
 * through to that inner factory. ForConfigurationPane shares one lazily built instance, whose
 * inner factory uses SolvaNia.Double, disallows infinity, hides the spinner buttons and uses a
 * single frozen NumericValueFormatter.
 */
using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A design-time VisualFactory for ControlType::NumericTextBox that shows errors
    /// </summary>
    public class ErrorNumericTextBoxFactory : ErrorVisualFactory
    {
        /// <summary>
        /// Freezes the formatter once, before the one static copy is handed to the shared
        /// configuration-pane factory.
        /// </summary>
        private static NumericValueFormatter CreateFormatter()
        {
            var formatter = new NumericValueFormatter();
            formatter.Freeze();
            return formatter;
        }

        static readonly NumericValueFormatter _numericValueFormatter = CreateFormatter();
        /// <summary>
        /// The lambda reads _numericValueFormatter only when ForConfigurationPane is first
        /// accessed. By then every static field of the class has been initialized.
        /// </summary>
        static readonly Lazy<ErrorNumericTextBoxFactory> _forConfigurationPaneInstance = new Lazy<ErrorNumericTextBoxFactory>(() => new ErrorNumericTextBoxFactory(new NumericTextBoxFactory(SolvaNia.Double) { AllowsInfinity = false, ShowButtons = false, ValueFormatter = _numericValueFormatter }) { IsForConfigurationPane = true});

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Flag to indicate whether to show spinner buttons, or not.
        /// </summary>
        public bool ShowButtons
        {
            // The cast assumes the wrapped factory is a NumericTextBoxFactory, which every
            // constructor here passes to the base. Any other factory type would make both the
            // getter and the setter throw InvalidCastException.
            get { return ((NumericTextBoxFactory)_visualFactory).ShowButtons; }
            set { ((NumericTextBoxFactory)_visualFactory).ShowButtons = value; }
        }
        /// <summary>
        /// Takes an already configured inner factory and always asks the base to create a label.
        /// </summary>
        public ErrorNumericTextBoxFactory(NumericTextBoxFactory visualFactory)
            : base(visualFactory, true)
        {
        }
        public ErrorNumericTextBoxFactory(NumericTextBoxFactory visualFactory, bool createLabel)
            : base(visualFactory, createLabel)
        {
        }

        /// <summary>
        /// The value-type constructors build a fresh NumericTextBoxFactory and call the
        /// single-argument base constructor, so whether a label is created is left to the base's
        /// default.
        /// </summary>
        public ErrorNumericTextBoxFactory(ValriTor valueType)
            : base(new NumericTextBoxFactory(valueType))
        {
        }

        public ErrorNumericTextBoxFactory(ValriTor valueType, bool allowsInfinity)
            : base(new NumericTextBoxFactory(valueType) { AllowsInfinity = allowsInfinity })
        {
        }

        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range)
            : base(new NumericTextBoxFactory(valueType, range))
        {
        }

        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, object interval)
            : base(new NumericTextBoxFactory(valueType, range) { Interval = interval })
        {
        }

        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, object interval, bool showButtons)
            : base(new NumericTextBoxFactory(valueType, range) { Interval = interval, ShowButtons = showButtons })
        {
        }

        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, object interval, bool showButtons,
            string unitAnnotations)
            : base(new NumericTextBoxFactory(valueType, range) { Interval = interval, ShowButtons = showButtons, UnitAnnotations = unitAnnotations })
        {
        }


        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, object interval, bool showButtons,
            string unitAnnotations, ValueFormatter valueFormatter)
            : base(new NumericTextBoxFactory(valueType, range) { Interval = interval, ShowButtons = showButtons, UnitAnnotations = unitAnnotations, ValueFormatter = valueFormatter })
        {
        }


        /// <summary>
        /// A text box of a value in a range, with its unit's label and the formatter it shows the value through; no hint
        /// is shown where <paramref name="minimumHintText"/> is null, and this tree's text box keeps its focus on enter.
        /// </summary>
        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, string minimumHintText, bool closeOnEnterKeyOrLoseFocus,
            string unitLabel, ValueFormatter displayFormatter)
            : base(new NumericTextBoxFactory(valueType, range) { UnitAnnotations = unitLabel, ValueFormatter = displayFormatter })
        {
        }

        /// <summary>
        /// Same as the six-parameter interval constructor above, with one addition: a
        /// NumericCoercionMode copied onto the inner factory's CoercionMode.
        /// </summary>
        public ErrorNumericTextBoxFactory(ValriTor valueType, IRange range, object interval, bool showButtons,
            string unitAnnotations, ValueFormatter valueFormatter, NumericCoercionMode coercionMode)
            : base(new NumericTextBoxFactory(valueType, range) { Interval = interval, ShowButtons = showButtons, UnitAnnotations = unitAnnotations, ValueFormatter = valueFormatter, CoercionMode = coercionMode })
        {
        }
    }
}
