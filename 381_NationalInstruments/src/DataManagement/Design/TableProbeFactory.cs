using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides Table probe factory.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class TableProbeFactory : IDataViewFactory
    {
        /// <summary>Identifier</summary>
        public const string Identifier = "Table";

        /// <summary>
        /// Gets or sets the composition host
        /// </summary>
        [Import]
        public ICompositionHost? Host { get; set; }

        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// Gets the factory small icon.
        /// </summary>
        public ImageSource? SmallImage => null;

        /// <summary>
        /// Gets the factory big icon.
        /// </summary>
        public ImageSource? LargeImage => null;

        /// <summary>
        /// Gets the weight the IDataViewFactory can support a given data type
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the weight of the data type support</returns>
        public double GetWeight(ValriTor type, IDataElementInfo? info)
        {
            return 0.92;
        }

        /// <summary>
        /// Gets the name of the Data Viewer.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the name of the Data Viewer</returns>
        public string GetName(ValriTor type, IDataElementInfo? info)
        {
            return LocalizedStrings.VITriggerFeedbackMessages_TableProbe_Name;
        }

        /// <summary>
        /// Gets whether the IDataViewFactory support the type.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the supports of the IDataViewFactory support. DataViewSupportLevel.NotSupported means not, DataViewSupportLevel.Default means default, otherwise weighted</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo? info)
        {
            var result = DataTableProbeControl.IsTypeSupported(type);
            // Demotes Default to Secondary, so the table is offered for a type but not picked
            // first when another viewer claims that type as default.
            return result == DataViewSupportLevel.Default ? DataViewSupportLevel.Secondary : result;
        }

        /// <summary>
        /// Creates an IDataView for use in a DataViewer.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns></returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo? info)
        {
            // Each view is created for multiple data and ignores info.
            return new DataTableProbeControl(forMultipleData: true, type);
        }
    }
}
