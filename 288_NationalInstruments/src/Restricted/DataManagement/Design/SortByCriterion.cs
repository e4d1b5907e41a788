using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.Design;
using System.Windows.Threading;
using NationalInstruments.Restricted.DataManagement.Design;
using System.Security.AccessControl;
using NationalInstruments.SourceModel;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Represents different criteria for sorting
    /// </summary>
    public enum SortByCriterion
    {
        /// <summary>
        /// Sort by name
        /// </summary>
        Name = 0,
        /// <summary>
        /// Sort by time
        /// </summary>
        Time = 1
    }
}
