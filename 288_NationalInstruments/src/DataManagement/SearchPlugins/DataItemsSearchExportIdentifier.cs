using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.DataManagement.SearchPlugins
{
    /// <summary>
    /// Provides a static string that identifies the DataItemsSearchPlugin MEF Export.
    /// </summary>
    public static class DataItemsSearchExportIdentifier
    {
        /// <summary>
        /// The identifier for the data items search plugin.
        /// </summary>
        public const string Identifier = "{512CD4C5-18CE-4436-883B-72BCC388516E}";
    }
}
