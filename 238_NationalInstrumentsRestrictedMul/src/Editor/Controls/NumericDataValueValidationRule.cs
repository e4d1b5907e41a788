/*
 * Validates a data grid row by checking its text against the element type of the view model's data
 * type, and enables or disables the dialog's OK button to match each result. The static
 * ValidateDataValue is also used by NumericDataGrid to check pasted values. Visual and ViewModel
 * must be set before Validate runs, which NumericDataGrid.Initialize does, since the OK button
 * lookup and the data type come from them.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public class NumericDataValueValidationRule : ValidationRule
    {
        #region Methods / Public

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            String validationMessage = null;
            var bindingGroup = value as BindingGroup;
            if (bindingGroup != null)
            {
                // Row-level validation passes a BindingGroup whose first item is the row's data;
                // any other input counts as valid.
                var data = bindingGroup.Items[0] as NumericDataValue;
                // The element type is used so that array data types are checked value by value.
                if (data != null && !ValidateDataValue(ViewModel.DataType.GetElementTypeIfArray(), data.Value, cultureInfo))
                {
                    validationMessage = Resources.LocalizedStrings.NumericDataValueValidationRule_InvalidValueMessage;
                }
            }

            var isValid = validationMessage == null;
            // Set on every validation, so a valid row enables the button again even after the grid
            // disabled it for an empty list.
            OkButton.IsEnabled = isValid;

            return new ValidationResult(isValid, validationMessage);
        }

        public static bool ValidateDataValue(ValriTor dataType, string value, CultureInfo cultureInfo)
        {
            // Null or empty text is always invalid.
            if (String.IsNullOrEmpty(value))
            {
                return false;
            }

            if (dataType.IsBoolean())
            {
                // Boolean types accept only the shared true and false texts, in any letter case.
                return value.Equals(SharedConstants.TrueValue, StringComparison.OrdinalIgnoreCase) ||
                       value.Equals(SharedConstants.FalseValue, StringComparison.OrdinalIgnoreCase);
            }

            object numericValue;
            // Other types are parsed with the given culture and CoercionMode.RepresentableOnly;
            // the parsed value is discarded and only success counts.
            return NumericLiteralHelpers.ParseNumericText(value, ref dataType, LiteralInterpretation.AnyText, cultureInfo,
                                                             CoercionMode.RepresentableOnly, null, null, out numericValue);
        }

        #endregion

        #region Properties / Public

        public FrameworkElement Visual { get; set; }
        public INumericDataEditorViewModel ViewModel { get; set; }

        #endregion

        #region Properties / Private

        private Button OkButton
        {
            // Looked up from Visual on first use and then cached.
            get { return _okeyButton ?? (_okeyButton = ConcreteConfigurableNodeDialogService.GetDialogOkButton(Visual)); }
        }

        #endregion

        #region Fields / Private

        private Button _okeyButton;

        #endregion
    }
}
