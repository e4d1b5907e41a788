namespace NationalInstruments.X3.ServerInterfaces
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Message indicating a file dialog has closed and the results of that dialog.
    /// </summary>
    public class FileDialogFinishedMessage : ServerMessage
    {
        /// <summary>
        /// Initializes a new instance of the FileDialogFinishedMessage class.
        /// </summary>
        public FileDialogFinishedMessage()
            : base()
        {
            // Files starts as an empty list, so a new message never has a null Files. The setter
            // still allows null to be assigned later.
            this.Files = new List<string>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog was canceled.
        /// </summary>
        public bool Canceled 
        { 
            // Defaults to false, so a message that never sets it reads as not canceled, whatever
            // Files holds.
            get;
            set;
        }

        /// <summary>
        /// Gets the full path names of the selected files.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<string> Files 
        { 
            get; 
            set; 
        }
    }
}
