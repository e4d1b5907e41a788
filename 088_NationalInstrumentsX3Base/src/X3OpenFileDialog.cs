using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// This Class displays the OpenFileDialog control
    /// </summary>
    public class X3OpenFileDialog : IX3OpenFileDialog
    {
        /// <summary>
        /// The client for the file dialogs
        /// </summary>
        private IClient _client;
        /// <summary>
        /// This list is empty until the dialog completes, so File is null and Files is empty before
        /// then or after a cancel.
        /// </summary>
        private List<string> _files;

        /// <summary>
        /// Initializes a new instance of the <see cref="X3OpenFileDialog"/> class.
        /// </summary>
        /// <param name="client">IClient interface for file and directory prompts</param>
        public X3OpenFileDialog(IClient client)
        {
            if (client == null)
            {
                throw new System.ArgumentNullException("client");
            }

            _client = client;
            _files = new List<string>();

            Filter = string.Empty;
            InitialDirectory = string.Empty;
        }

        #region IX3OpenFileDialog members

        /// <summary>
        /// Gets or sets the initial directory.
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether multiselect is set
        /// </summary>
        public bool Multiselect { get; set; }

        /// <summary>
        /// Gets or sets a Filter for the import and export dialogs.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Pops the dialog - and calls callback when complete
        /// </summary>		
        public void ShowDialog(System.Action<bool> showDialogFinished)
        {
            // The call does not block; the properties are copied into the options now, so changes
            // made after this call do not affect the open prompt.
            this._client.PromptForStorageName(
                new X3PromptForStorageNameOptions
                {
                    InitialDirectory = this.InitialDirectory,
                    Multiselect = this.Multiselect,
                    Filter = this.Filter,
                    PromptForOpen = true
                },
                (files) =>
                {
                    // The selection is replaced on every call, so a cancelled second prompt clears
                    // the files from an earlier one.
                    this._files = files.ToList();
                    // Success means that at least one file was chosen.
                    showDialogFinished(this._files.Any());
                });
        }

        /// <summary>
        /// Gets the first file
        /// </summary>
        public FileInfo File
        {
            get
            {
                if (this._files.Any())
                {
                    return new FileInfo(this._files.First());
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the list of all the chosen files.
        /// </summary>
        public IEnumerable<FileInfo> Files
        {
            get
            {
                return this._files.Select(t => new FileInfo(t));
            }
        }
        #endregion
    }
}
