using System;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Contains parameters that provide a reference to and information about a
    /// <see cref="ClassicFile"/> object.
    /// </summary>
    /// <remarks>
    /// This class may be deprecated or changed in future product releases.
    /// </remarks>
    /// <seealso cref="ClassicFile"/>
    /// <seealso cref="System.EventArgs"/>
    public class ClassicFileEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a reference to the <see cref="ClassicFile"/> object that raised the event.
        /// </summary>
        public ClassicFile File { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicFileEventArgs"/> class.
        /// </summary>
        /// <param name="file">The <see cref="ClassicFile"/> sending the information.</param>
        /// <remarks>
        /// This class may be deprecated or changed in future product releases.
        /// </remarks>
        public ClassicFileEventArgs(ClassicFile @file)
        {
            // The verbatim @ prefix lets the parameter be called file; it works like any other
            // identifier.
            File = @file;
        }
    }
}
