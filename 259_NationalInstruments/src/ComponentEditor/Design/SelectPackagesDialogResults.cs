using NationalInstruments.PackageManagement;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Dialog results class to represent the results of the SelectPackages dialog
    /// </summary>
    public class SelectPackagesDialogResults
    {
        /// <summary>
        /// Indicates If Dialog was canceled
        /// </summary>
        public bool Canceled { get; internal set; }

        /// <summary>
        /// Packages that have their chosen status set to True
        /// </summary>
        public IEnumerable<Package> ChosenPackages { get; internal set; }
        /// <summary>
        /// Packages that have their chosen status set to True and forceChosen set to false
        /// </summary>
        public IEnumerable<Package> UserChosenPackages { get; internal set; }
    }
}
