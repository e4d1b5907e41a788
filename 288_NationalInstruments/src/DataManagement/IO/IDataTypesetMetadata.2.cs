using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using NationalInstruments.Design;
using NationalInstruments.ThreadModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.DataManagement.Resources;
using NationalInstruments.Core;
using System.Windows.Interop;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.ItemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Utilities.Analog;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework.Design;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// Provides metadata for the data typeset
    /// </summary>
    [MetadataViewImplementation(typeof(DataTypesetMetadataImplementation))]
    public interface IDataTypesetMetadata
    {
        /// <summary>
        /// Gets the typeset supported by the typeset provider
        /// </summary>
        string Typeset { get; }

        /// <summary>
        /// Gets the weight of this typeset provider
        /// </summary>
        double Weight { get; }
    }
}
