/*
 * Builds numeric text box factories that show errors for the configuration pane and accept doubles
 * between -1E9 and 1E9 by default. GetErrorNumericTextBoxFactory makes a new factory on every
 * call. Each of the three static properties hands out one factory, built on first access through a
 * Lazy field and reused after that. The three cached factories differ only in label orientation
 * and whether a label is shown.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System;
using System.Windows.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ControlFactories
    {
        /// <summary>
        /// Lower and upper bounds of the range shared by all three cached factories.
        /// </summary>
        public const double DefaultMaximum = 1E9d;
        public const double DefaultMinimum = -1E9d;

        public static ICommandVisualFactory ErrorNumericTextBoxFactory => _errorNumericTextBoxFactory.Value;
        public static ICommandVisualFactory HorizontalLabelErrorNumericTextBoxFactory => _horizontalLabelErrorNumericTextBoxFactory.Value;
        public static ICommandVisualFactory NoLabelErrorNumericTextBoxFactory => _noLabelErrorNumericTextBoxFactory.Value;

        /// <summary>
        /// Wraps an inner double-valued numeric text box factory, with ShowButtons off and a newly
        /// created, frozen formatter, in an error factory marked for the configuration pane; pass
        /// another range to get bounds other than the defaults.
        /// </summary>
        public static ICommandVisualFactory GetErrorNumericTextBoxFactory(
            IRange range, Orientation labelOrientation = Orientation.Vertical, bool showLabel = true)
        {
            var valueFormatter = new NumericValueFormatter();
            valueFormatter.Freeze();
            var factory = new ErrorNumericTextBoxFactory(
                new NumericTextBoxFactory(
                    SolvaNia.Double, range) { ShowButtons = false, ValueFormatter = valueFormatter }, showLabel)
            { IsForConfigurationPane = true, LabelOrientation = labelOrientation };
            return factory;
        }

        /// <summary>
        /// A Lazy built with only a delegate runs that delegate once even under concurrent first
        /// reads; the properties above read these fields only when called, so the fields' later
        /// position in the class does not matter.
        /// </summary>
        private static readonly Lazy<ICommandVisualFactory> _errorNumericTextBoxFactory = new Lazy<ICommandVisualFactory>(
          () => GetErrorNumericTextBoxFactory(new Range<double>(DefaultMinimum, DefaultMaximum)
          , Orientation.Vertical));

        private static readonly Lazy<ICommandVisualFactory> _horizontalLabelErrorNumericTextBoxFactory = new Lazy<ICommandVisualFactory>(
          () => GetErrorNumericTextBoxFactory(new Range<double>(DefaultMinimum, DefaultMaximum)
          , Orientation.Horizontal));

        private static readonly Lazy<ICommandVisualFactory> _noLabelErrorNumericTextBoxFactory = new Lazy<ICommandVisualFactory>(
          () => GetErrorNumericTextBoxFactory(new Range<double>(DefaultMinimum, DefaultMaximum)
          , Orientation.Vertical, false));
    }
}
