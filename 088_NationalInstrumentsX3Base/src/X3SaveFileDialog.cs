using System;
using System.IO;
using System.Linq;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Implements IX3SaveFileDialog
    /// </summary>    
    public class X3SaveFileDialog : IX3SaveFileDialog
    {
        /// <summary>
        /// The client for the file dialogs
        /// </summary>
        private IClient _client;

        /// <summary>
        /// Initializes a new instance of the <see cref="X3SaveFileDialog"/> class.
        /// </summary>
        /// <param name="client">IClient interface for file and directory prompts</param>
        public X3SaveFileDialog(IClient client)
        {
            if (client == null)
            {
                throw new System.ArgumentNullException("client");
            }

            _client = client;

            DefaultFileName = string.Empty;
            FileName = string.Empty;
            Filter = string.Empty;
            InitialDirectory = string.Empty;
        }

        #region IX3SaveFileDialog members

        /// <summary>
        /// Gets or sets the default file name.
        /// </summary>
        public string DefaultFileName { get; set; }

        /// <summary>
        /// Gets or sets a Filter for the import and export dialogs.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets the filename (if dialog was displayed)
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Gets or sets the initial directory.
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Pops the dialog - and calls callback when complete
        /// </summary>		
        public void ShowDialog(System.Action<bool> showDialogFinished)
        {
            this._client.PromptForStorageName(
                new X3PromptForStorageNameOptions
                {
                    InitialDirectory = this.InitialDirectory,
                    DefaultFileName = this.DefaultFileName,
                    Filter = this.Filter,
                    PromptForOpen = false
                },
                (files) =>
                {
                    // Only the first name is kept. On cancel FileName becomes null, not its
                    // initial empty string.
                    this.FileName = files.FirstOrDefault();
                    showDialogFinished(files.Any());
                });
        }

        /// <summary>
        /// Creates or overwrites the selected file with read/write permission.
        /// </summary>        
        public Stream OpenFile()
        {
            // FileMode.Create truncates an existing file. FileName must have been set by a
            // completed dialog, or the FileStream constructor throws on the empty or null path.
            return new FileStream(this.FileName, FileMode.Create, FileAccess.ReadWrite);
        }
        #endregion
    }
}
