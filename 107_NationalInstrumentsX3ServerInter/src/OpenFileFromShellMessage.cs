namespace NationalInstruments.X3.ServerInterfaces
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This message is sent by the server when the shell asks to open a file.
    /// </summary>
    public class OpenFileFromShellMessage : ServerMessage
    {
        /// <summary>
        /// Gets or sets the full path name of the file to open.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public string Filename
        {
            get;
            set;
        }
    }
}
