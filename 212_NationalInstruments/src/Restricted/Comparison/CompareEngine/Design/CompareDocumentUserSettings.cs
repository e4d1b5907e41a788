using System;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Custom user setting object for compare feature. It is created for displaying filter/display view model in drop-down
    /// </summary>
    public class CompareDocumentUserSettings
    {
        /// <summary>
        /// Value used to set the TextNode opacity to 50% when rendering unmodified.
        /// </summary>
        public const double UnmodifiedObjectOpacity = 0.5;
        /// <summary>
        /// Value used to set the TextNode opacity to 100% when rendering modified objects.
        /// </summary>
        public const double ModifiedObjectOpacity = 1.0;
        /// <summary>
        /// Gets or sets document filter view model, this model contains both filter and display related setting
        /// </summary>
        public ICompareResultDocumentFilterViewModel DocumentFilterViewModel { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CompareDocumentUserSettings()
        {
            // Starts with no filter view model; the filter drop-down shows an empty visual until
            // one is set.
            this.DocumentFilterViewModel = null;
        }
    }
}
