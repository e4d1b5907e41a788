using NationalInstruments.Core;
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Validation rule to check whether the given text has a matching item in the given combo box's collection.
  /// </summary>
  public class ItemPresentInComboBoxExtensionMatchValidationRule : ValidationRule
  {
    private const string ResourceAssemblyName = "NationalInstruments.SystemDesigner";
    private const string ResourceValidationErrorMessagesNamespace = "NationalInstruments.Restricted.SystemDiagram.Design.GuidedHelp";

    private ItemCollection _comboBoxItems;
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="comboBoxItems">ItemCollection of the combobox from which the match has to be checked</param>
    public ItemPresentInComboBoxExtensionMatchValidationRule(ItemCollection comboBoxItems)
    {
      _comboBoxItems = comboBoxItems;
    }

    /// <inheritdoc />
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      string text = value as string ;
      // Null, non-string values and whitespace-only text are all rejected as empty input.
      if (string.IsNullOrEmpty(text) || text.Trim().IsEmpty())
      {
        return new ValidationResult(false, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceValidationErrorMessagesNamespace, "ErrorMessageEmptyInput"));
      }

      bool itemPresentInComboBoxCollection = false;
      foreach (object item in _comboBoxItems)
      {
        // The comparison is ordinal and ignores case, so "abc" matches an item "ABC". Each item is
        // compared through ToString, and culture is not used.
        if (string.Compare(text, item.ToString(), System.StringComparison.OrdinalIgnoreCase) == 0)
        {
          itemPresentInComboBoxCollection = true;
          break;
        }
      }

      if (!itemPresentInComboBoxCollection)
      {
        // A mismatch reports the same "ErrorMessageEmptyInput" resource as empty input.
        return new ValidationResult(false, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceValidationErrorMessagesNamespace, "ErrorMessageEmptyInput"));
      }

      return ValidationResult.ValidResult;
    }
  }
}
