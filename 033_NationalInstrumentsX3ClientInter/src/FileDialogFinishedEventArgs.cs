using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// The event args object returned by the FileDialogFinished event.
    /// </summary>
    public class FileDialogFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// The selected project files.
        /// </summary>
        public IEnumerable<string> Files { get; set; }

        /// <summary>
        /// Bool indicating if the dialog was cancelled.
        /// </summary>
        public bool Canceled { get; set; }
    }
}
