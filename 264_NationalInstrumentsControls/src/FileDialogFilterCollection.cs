using System.Collections.ObjectModel;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a collection of file filters.
    /// </summary>
    public class FileDialogFilterCollection : Collection<FileDialogFilter>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialogFilterCollection"/> class.
        /// </summary>
        public FileDialogFilterCollection()
        {
        }
        #endregion
    }
}
