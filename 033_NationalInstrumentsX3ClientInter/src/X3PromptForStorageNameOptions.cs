using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Options passed in to IClient.PromptForStorageName
    /// </summary>
    public class X3PromptForStorageNameOptions
    {
        /// <summary>
        /// The default filename (just the name - no directory)
        /// </summary>
        public string DefaultFileName { get; set; }

        /// <summary>
        /// Initial Directory to navigate to when dialog opens
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Can multiple items be selected in the open dialog
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multiselect", Justification = "No")]
        public bool Multiselect { get; set; }

        /// <summary>
        /// File filter directive
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Is this an open or save dialog?
        /// </summary>
        public bool PromptForOpen { get; set; }

        /// <summary>
        /// "Title" of dialog
        /// </summary>
        public string Title { get; set; }
    }
}
