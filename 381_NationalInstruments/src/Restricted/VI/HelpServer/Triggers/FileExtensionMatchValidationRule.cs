using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.LabVIEW.VI.Resources;
using System;
using System.Globalization;
using System.Windows.Controls;
namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// A Validator to validate file extension.
    /// </summary>
    public class FileExtensionMatchValidationRule : ValidationRule
    {
        private readonly string[] _extensionFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileExtensionMatchValidationRule"/> class.
        /// </summary>
        /// <param name="extensionFilter">List of acceptable value for extension filter.</param>
        public FileExtensionMatchValidationRule(string[] extensionFilter)
        {
            _extensionFilter = extensionFilter;
        }

        /// <summary>
        /// Validate the string value to see if it meets abort trigger requirements.
        /// </summary>
        /// <param name="value">The input value to check the validation</param>
        /// <param name="cultureInfo">Culture info</param>
        /// <returns>A validation result object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string filePath = value as string;

            // Null, non-string and whitespace-only input all get the empty-input message.
            if (string.IsNullOrEmpty(filePath) || filePath.Trim().IsEmpty())
            {
                return new ValidationResult(false, LocalizedStrings.GuidedHelpFileExtensionValidation_EmptyInputErrorMessage);
            }

            // For "C:\a\b.gvi" this gives ".gvi", and for "b" it gives an empty string, which is
            // rejected below.
            string fileExtension = LongPath.GetExtension(filePath);

            // The filter entries include the leading dot, and matching ignores case, so ".GVI"
            // passes against ".gvi".
            if (string.IsNullOrEmpty(fileExtension) || !Array.Exists(_extensionFilter, extension => string.Compare(extension, fileExtension, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return new ValidationResult(false, LocalizedStrings.GuidedHelpFileExtensionValidation_InvalidFileExtensionErrorMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
