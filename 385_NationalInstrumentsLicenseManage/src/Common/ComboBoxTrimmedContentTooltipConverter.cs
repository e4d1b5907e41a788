using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Converts a combo box ${editableTextBox}, the ${PART_ContentHost} and ${textHint} to a tooltip only when this text is trimmed.
    /// This converter is restricted to use with editable comboboxes.
    /// </summary>
    public class ComboBoxTrimmedContentTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Displays a combo box ${editableTextBox}, the ${PART_ContentHost} and ${textHint} as tooltip.
        /// </summary>
        /// <param name="values"> Array of bindings</param>
        /// <param name="targetType">Target type of the conversion</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted Tooltip.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding order is fixed by GetBindings. A MultiBinding with fewer than ten
            // values, or without a bool in the tenth, throws.
            GetBindings(values, out var editableTextBox, out var contentPresenter, out var textHint, 
                out var editableText, out var comboBoxText, out var hintText, 
                out var editableTextWidth, out var contentPresenterWidth, out var textHintWidth, out var isDropDownOpen);
            // No tooltip while the drop-down is open.
            if (isDropDownOpen)
            {
                return null;
            }

            // Don't display tooltip if editableText is non-empty
            if (!string.IsNullOrEmpty(editableText))
            {
                return null;
            }

            // Display tooltip if comboBoxText is non-empty and trimmed
            if (!string.IsNullOrEmpty(comboBoxText) && contentPresenter != null)
            {
                if (!contentPresenter.HasTrimmedContent())
                {
                    return null;
                }

                // The full text is returned as the tooltip only when the presenter measures wider
                // than it displays.
                return comboBoxText;
            }

            // Display tooltip if hintText is non-empty and trimmed
            if (!string.IsNullOrEmpty(hintText) && textHint != null)
            {
                if (!textHint.HasTrimmedContent())
                {
                    return null;
                }

                return hintText;
            }

            return null;
        }

        /// <summary>
        /// Always throws an exception
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetTypes">Target types of the conversion</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="NotSupportedException">Convert back is not supported.</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Convert back is not supported.");
        }

        private static void GetBindings(object[] values, out TextBox editableTextBox, out ContentPresenter contentPresenter, out TextBlock textHint, 
            out string editableText, out string comboBoxText, out string hintText, 
            out double? editableTextWidth, out double? contentPresenterWidth, out double? textHintWidth, out bool isDropDownOpen)
        {
            editableTextBox = values[0] as TextBox;
            contentPresenter = values[1] as ContentPresenter;
            textHint = values[2] as TextBlock;
            editableText = values[3] as string;
            comboBoxText = values[4] as string;
            hintText = values[5] as string;
            editableTextWidth = values[6] as double?;
            contentPresenterWidth = values[7] as double?;
            textHintWidth = values[8] as double?;
            // This is a hard cast, so a null or non-bool binding value throws, while every other
            // slot becomes null on a type mismatch.
            isDropDownOpen = (bool)values[9];
        }
    }
}
