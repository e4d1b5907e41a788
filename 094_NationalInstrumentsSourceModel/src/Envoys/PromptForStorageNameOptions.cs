using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Resources;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Options for prompting for source file's storage name and contents.
    /// </summary>
    public class PromptForStorageNameOptions
    {
        /// <summary>
        /// Gets or sets the element the prompted for file is targeted to.
        /// </summary>
        public Element ForWho { get; set; }

        /// <summary>
        /// Gets or sets whether to prompt an open or a save file name.
        /// </summary>
        public bool PromptForOpen { get; set; }

        /// <summary>
        /// Gets or sets the title to use on the prompt dialog.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the filename filter for the prompt.
        /// </summary>
        public string Pattern { get; set; }

        /// <summary>
        /// Gets or sets whether or not to set the multi-select flag on the dialog.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
        public bool MultiSelect { get; set; }

        /// <summary>
        /// Gets or sets whether or not to open the stream to the selected file after it has been retrieved.
        /// </summary>
        public bool OpenStream { get; set; }

        /// <summary>
        /// Gets or sets whether the actual file being added is a file that needs to be a project (loader definition).
        /// </summary>
        public bool ForProject { get; set; }

        /// <summary>
        /// Gets or sets the default directory to use.
        /// </summary>
        public string InitialDirectory { get; set; }
        /// <summary>
        /// Gets or sets whether importing definition's data should happen after the new definition file is created.
        /// </summary>
        public bool AllowImport { get; set; }

        /// <summary>
        /// Gets or sets the target storage manager to prompt within. If null, the file system is assumed.
        /// </summary>
        public IStorageManager TargetStorageManager { get; set; }

        /// <summary>
        /// Constructs a new PromptForStorageNameOptions object using default values.
        /// </summary>
        /// <param name="forWho">Who the file is targeted to.</param>
        public PromptForStorageNameOptions(Element forWho)
        {
            ForWho = forWho;
            // With no target element the prompt defaults to opening a file rather than saving one.
            PromptForOpen = forWho == null;
            // The default filter matches every file extension.
            Pattern = StringUtilities.MakeFileNameFilter(Resources.Project.AllFiles, ".*");
            // Streams are opened by default; callers turn this off when they only need the name.
            OpenStream = true;
        }
    }
}
