namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    using System;
    using System.Windows.Controls;
    using System.Globalization;
    using NationalInstruments.VI.Resources;
    using NationalInstruments.Core.IO;
    using System.Linq;
    
    
    /// <summary>
    /// A ValidationRule sub-class that verifies whether the file path has a valid file extension.
    /// </summary>
    public class FileExtensionMatchValidationRule : ValidationRule
    {
        /// <summary>
        /// The extension filter.
        /// </summary>
        private readonly string[] _extensionFilter;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="FileExtensionMatchValidationRule"/> class.
        /// </summary>
        /// <param name="extensionFilter">The extension filter.</param>
        public FileExtensionMatchValidationRule(string[] extensionFilter)
        {
            // The array is kept as given. A null filter makes Array.Exists throw
            // ArgumentNullException during validation. An empty filter rejects every path.
            _extensionFilter = extensionFilter;
        }

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Controls.ValidationResult"/> object.
        /// </returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var filePath = value as string;
            // Null, empty and whitespace-only input all get the same empty-input message, before
            // any path parsing.
            if(string.IsNullOrEmpty(filePath) || filePath.Trim().IsEmpty())
            {
                return new ValidationResult(false, LocalizedStrings.GuidedHelpFileExtensionValidation_EmptyInputErrorMessage);
            }

            var fileExtension = LongPath.GetExtension(filePath);
            // A path with no extension always fails. Otherwise the extension must equal a filter
            // entry, ignoring case, so ".CHM" matches ".chm". Filter entries must use the same dot
            // form that GetExtension returns.
            if(string.IsNullOrEmpty(fileExtension) || !Array.Exists(_extensionFilter, extension => string.Compare(extension, fileExtension, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return new ValidationResult(false, LocalizedStrings.GuidedHelpFileExtensionValidation_InvalidFileExtensionErrorMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
