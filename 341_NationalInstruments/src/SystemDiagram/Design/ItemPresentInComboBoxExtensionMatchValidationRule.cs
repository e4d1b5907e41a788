using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Validation rule that checks whether a given value is present in an Editable ComboBox.
    /// </summary>
    internal sealed class ItemPresentInComboBoxExtensionMatchValidationRule : ValidationRule
    {
        private const string ResourceAssemblyName = "NationalInstruments.SystemDesigner";
        private const string ResourceValidationErrorMessagesNamespace = "NationalInstruments.Restricted.SystemDiagram.Design.GuidedHelp";
        private readonly ItemCollection _comboBoxItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemPresentInComboBoxExtensionMatchValidationRule"/> class.
        /// </summary>
        public ItemPresentInComboBoxExtensionMatchValidationRule(ItemCollection comboBoxItems)
        {
            _comboBoxItems = comboBoxItems;
        }

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Controls.ValidationResult" /> object.
        /// </returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A non-string value becomes null here and fails through the empty-input branch below.
            string strValue = value as string;
            // Whitespace-only text counts as empty and is rejected just like null or "".
            if (!string.IsNullOrEmpty(strValue)
                && !strValue.Trim().IsEmpty())
            {
                bool present = false;

                // Only an exact match passes, with case ignored; the text is not trimmed, so "
                // ai0" does not match "ai0".
                foreach (object comboBoxItem in _comboBoxItems)
                {
                    // Items are compared through ToString, so each item type must render the same
                    // text the user types.
                    if (string.Equals(strValue, comboBoxItem.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        present = true;
                        break;
                    }
                }

                if (!present)
                {
                    // A value not in the list reports the same "empty input" message as a blank
                    // value.
                    return new ValidationResult(false, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName,
                        ResourceValidationErrorMessagesNamespace, "ErrorMessageEmptyInput"));
                }
            }
            else
            {
                return new ValidationResult(false, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName,
                    ResourceValidationErrorMessagesNamespace, "ErrorMessageEmptyInput"));
            }

            return ValidationResult.ValidResult;
        }
    }
}
