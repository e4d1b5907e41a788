using System;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Provide a command with an interface that can work with changing images. This interface is 
    /// optional --- if not provided by a CommandParameter, then the command will use the standard
    /// LargeImage and SmallImage specified on the command.  This prevents the command from supporting
    /// dynamic images across all clients.
    /// </summary>
    public interface IImageStateCommandParameter
    {
        /// <summary>
        /// Gets/Sets the image Uri of the large image that will be shown in a button.
        /// </summary>
        ImageSource LargeImage { get; set; }

        /// <summary>
        /// Gets/Sets the image Uri of the small image that will be shown in a button.
        /// </summary>
        ImageSource SmallImage { get; set; }
    }
}
