using System;
using System.Windows;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.FuseControls;
using System.Windows.Data;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Visual factory for SelectorItemsEditorDesigner
    /// </summary>
    public class SelectorItemsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// One shared, lazily created instance serves the configuration pane; its column settings
        /// are the constructor defaults.
        /// </summary>
        private static readonly Lazy<SelectorItemsEditorVisualFactory> _forConfigurationPaneInstance =
            new Lazy<SelectorItemsEditorVisualFactory>(() => new SelectorItemsEditorVisualFactory());

        /// <summary>
        ///  Gets the command visual factory for use in the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane { get { return _forConfigurationPaneInstance.Value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorItemsEditorVisualFactory"/> class.
        /// </summary>
        public SelectorItemsEditorVisualFactory()
        {
            CreateLabel = false;
            ShowDisplayColumns = true;
            ShowDisplayValueOverrideColumns = false;
            ValueIsString = false;
            ShowValueColumn = true;
            ShowDeleteColumn = true;
            ShowReorderColumn = true;
        }

        /// <summary>
        /// Get or set whether to show Display Value Override columns
        /// </summary>
        public bool ShowDisplayValueOverrideColumns { get; set; }

        /// <summary>
        /// Get or set whether to show Display Value columns
        /// </summary>
        public bool ShowDisplayColumns { get; set; }

        /// <summary>
        /// Get or set whether to show Value column
        /// </summary>
        public bool ShowValueColumn { get; set; }

        /// <summary>
        /// Get or set whether to set value column width to strings or numerics
        /// </summary>
        public bool ValueIsString { get; set; }

        /// <summary>
        /// Get or set whether to show Delete column
        /// </summary>
        public bool ShowDeleteColumn { get; set; }

        /// <summary>
        /// Get or set whether to show ReorderDrag column
        /// </summary>
        public bool ShowReorderColumn { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return (PlatformVisual)new ShellContentControl { Content = new SelectorItemsEditControl() };
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);
            // Only visuals that CreateVisual builds, a content control holding this editor, get
            // column settings; any other content is skipped.
            var viewControl = ((ShellContentControl)visual.AsFrameworkElement).Content as SelectorItemsEditControl;
            if (viewControl != null)
            {
                viewControl.ShowDisplayValueColumn(ShowDisplayColumns);
                viewControl.ShowDisplayValueOverrideColumn(ShowDisplayValueOverrideColumns);
                viewControl.ShowValueColumn(ShowValueColumn);
                // This sets only the width of the value column; it does not change how values are
                // converted.
                viewControl.ValueColumnIsString(ValueIsString);
                viewControl.ShowDeleteColumn(ShowDeleteColumn);
                viewControl.ShowReorderColumn(ShowReorderColumn);
            }
        }
    }

    /// <summary>
    /// Converter used to modify the numeric input into a string value
    /// </summary>
    /// <remarks>We cannot have an explicit nullable conversion since the converter is also used with numeric.</remarks>
    internal sealed class SelectorInfoValueConverter : IValueConverter
    {
        /// <summary>
        /// One converter instance is a XAML resource shared by both value columns, so this state
        /// belongs to whichever cell was converted most recently.
        /// </summary>
        private object _oldValue { get; set; }
        private ValriTor _expectedType { get; set; }

        /// <summary>Convert the value from view model to the UI.</summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            _oldValue = value;
            // The type recorded here decides how the typed text is parsed in ConvertBack.
            _expectedType = value.GetValriTor();

            return value;
        }

        /// <summary>
        /// Convert the value back from UI to the view model.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;
            // Non-numeric types, and any value that is not a string, are passed back unchanged.
            if (_expectedType.IsNumeric() && stringValue != null)
            {
                //check if we can convert the sting into the expected value
                object convertedValue;
                ISelectorNumericOperations operations = _expectedType.GetSelectorControlOperations();
                var conversionResult = operations.TryConvert((string)value, out convertedValue);
                if (conversionResult == ConversionResult.Success || conversionResult == ConversionResult.Lossy)
                {
                    _oldValue = convertedValue;
                    return convertedValue;
                }

                //if we still failed, check if the number is outside the allowed range (clamp it), or return the current value
                if (stringValue.Any(character => character < '0' || character > '9'))
                {
                    return _oldValue ?? value; //just in case, just return the string value
                }

                var valueToUse = NumericRangeHelpers.ClampToRange(stringValue, _expectedType);
                // ClampToRange can return an already typed value, which is used directly. When it
                // returns a string, that string is parsed again.
                if (!(valueToUse is string))
                {
                    _oldValue = valueToUse;
                    return valueToUse;
                }

                var clampedResult = operations.TryConvert((string)valueToUse, out convertedValue);
                if (clampedResult == ConversionResult.Success || clampedResult == ConversionResult.Lossy)
                {
                    _oldValue = convertedValue;
                    return convertedValue;
                }
            }

            // If the clamped text still fails to parse, the raw string is returned.
            return value;
        }
    }
}
