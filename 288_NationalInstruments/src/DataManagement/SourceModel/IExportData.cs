using System.Linq;
using System.Windows;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using System.Threading;
using NationalInstruments.Composition;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Provides extensibility support for export of data
    /// to other storage formats
    /// </summary>
    /// <remarks>
    /// <para>An instance of this interface is used to export data from a <see cref="IDataElement"/>
    /// to a <see cref="DataStoreItem"/>.
    /// </para>
    /// </remarks>
    public interface IExportData
    {
        /// <summary>
        /// Gets the identifier for the export
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets the format of the file to export. For example, "DataText".
        /// </summary>
        string Format { get; }

        /// <summary>
        /// Gets the file extension of file to export.
        /// </summary>
        string FileExtension { get; }

        /// <summary>
        /// Gets the filter of file to export.
        /// </summary>
        string FileFilter { get; }

        /// <summary>
        /// Checks whether a piece of data of the given type can be exported to this format
        /// </summary>
        /// <param name="dataElement">Data element for export.</param>
        /// <returns>
        /// <para><c>true</c>
        /// if <paramref name="dataElement"/> can be exported in the Format supported by
        /// this instance of IExportData.</para>
        /// <para>Otherwise returns <c>false</c>
        /// to indicate that this instance of IExportData cannot be used to
        /// export the IDataElement.
        /// </para>
        /// </returns>
        bool CanExport(IDataElementInfo dataElement);

        /// <summary>
        /// Exports the data element to the specified filename.
        /// </summary>
        /// <param name="dataElement">The Data Element to export</param>
        /// <param name="host">The composition host for MEF</param>
        /// <param name="exportLocation">The location to export the data</param>
        /// <param name="token">The cancellation token used to cancel an ongoing operation.</param>
        /// <returns>An awaiting task</returns>
        /// <remarks>
        /// <para>
        /// After this method returns, the IDataElement is exported
        /// <em>and </em> the DataStoreItem that contains the storage format for the
        /// IDataElement has been exported to the <paramref name="exportLocation"/>
        /// </para>
        /// </remarks>
        Task ExportDataAsync(IDataElement dataElement, ICompositionHost host, string exportLocation, CancellationToken token);

        /// <summary>
        /// Gets a value indicating whether or not the operation can be cancelled.
        /// </summary>
        bool CanCancel { get; }

        /// <summary>
        /// Gets the weight of the export. Not guaranteed to be in a certain range and may change between releases.
        /// </summary>
        double Weight { get; }
    }
}
