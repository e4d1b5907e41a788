using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.PlatformUI;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.UI;
using NationalInstruments.Utility;
using NationalInstruments.UI.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.Composition.Metadata;
using NationalInstruments.SourceModel.Sharing;
using NationalInstruments.DataManagement.Attributes;
using NationalInstruments.DataManagement.Design;
using System.Windows.Threading;
using NationalInstruments.Restricted.DataManagement.Design;
using System.Security.AccessControl;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using NationalInstruments.SourceModel;
using NationalInstruments.ProjectExplorer.ItemModel;
using NationalInstruments.DataManagement.Design.Properties;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.MeasurementSignals;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Utilities.Design;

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
