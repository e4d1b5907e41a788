using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Creates a table viewer for multiple types of data
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("DataDepotViewer")]
    public sealed class TableDataViewerFactory : IDataViewFactory, IDataViewWithViewModelFactory, IDataViewerPreloadDataPreference
    {
        /// <summary>
        /// The text identifier of the <see cref="TableDataViewerFactory"/>.
        /// </summary>
        public const string Identifier = "VITable";

        /// <summary>
        /// The composition host the factory was composed in.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The text identifier of the <see cref="TableDataViewerFactory"/>.
        /// </summary>
        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// An image generally associated with the data viewer factory.
        /// </summary>
        public ImageSource? SmallImage => LoadTableViewerSmallImage();

        /// <summary>
        /// An image generally (larger version) associated with the data viewer factory. For example, in
        /// a scripting mode this would be the image that would be used.
        /// </summary>
        public ImageSource? LargeImage => LoadTableViewerLargeImage();

        /// <summary>
        /// Get weighted value that indicates support level for the given type.
        /// </summary>
        /// <param name="type">The type of data.</param>
        /// <param name="info">Any data about the individual data element.</param>
        /// <returns>A weight indicating level of support.</returns>
        public double GetWeight(ValriTor type, IDataElementInfo? info)
        {
            // Arrays of enumerations score 0.6 and every other type 0.4; a null type throws here
            // despite the nullable signature.
            return type!.IsArray() && type.GetElementType()!.IsEnumeration() ? 0.6 : 0.4;
        }

        /// <summary>
        /// Gets the name of the table control.
        /// </summary>
        /// <param name="type">The underlying type being shown.</param>
        /// <param name="info">The data info associated with the control. This is optional as not every
        /// data view is able to know more about its context.</param>
        /// <returns>The name of the factory.</returns>
        public string GetName(ValriTor type, IDataElementInfo? info)
        {
            // The name is the same for every type and info.
            return LocalizedStrings.TableDataViewerFactory_TableProbeName;
        }

        /// <summary>
        /// Determines how well the view supports a certain type
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="info">The data info associated with the control. This is optional as not every
        /// data view is able to know more about its context.</param>
        /// <returns>If this type is supported</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo? info)
        {
            // A null type is passed on unchecked; support is decided entirely by the probe
            // control.
            return DataTableProbeControl.IsTypeSupported(type!);
        }

        /// <summary>
        /// Create a new table probe for showing data
        /// </summary>
        /// <param name="type">The underlying type being shown.</param>
        /// <param name="info">The data info associated with the control. This is optional as not every
        /// data view is able to know more about its context.</param>
        /// <returns>A new <see cref="DataTableProbeControl"/>.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo? info)
        {
            // The created view ignores both arguments.
            return new DataTableProbeControl(false, ValriTor.Unset);
        }

        /// <summary>
        /// Returns the Table Viewer typical large image.
        /// </summary>
        /// <returns>Large image.</returns>
        public static ImageSource LoadTableViewerLargeImage()
        {
            // Returns null despite the non-nullable return type, so LargeImage is always null.
            return null!;
        }

        /// <summary>
        /// Returns the Table Viewer typical small image.
        /// </summary>
        /// <returns>Small image.</returns>
        public static ImageSource LoadTableViewerSmallImage()
        {
            // Returns null despite the non-nullable return type, so SmallImage is always null.
            return null!;
        }

        /// <summary>
        /// Creates a data table view model.
        /// </summary>
        /// <param name="site">The Document Editor Site that will contain the view.</param>
        /// <param name="dataPaneItem">The ProjectItem that will drive the view.</param>
        /// <param name="dataView">The data view that will contain the view model created.</param>
        /// <returns>The new view model.</returns>
        public IDataViewerViewModel CreateViewModel(DocumentEditSite site, TDMSBaseProjectItemInfo? dataPaneItem, PlatformVisual dataView)
        {
            // The value is read through a delegate, so it is fetched when the view asks for it
            // rather than now; dataPaneItem and its DataElement must be non-null.
            var nativeElement = new NativeDataElement(
                () => dataPaneItem!.DataElement!.Value,
                dataPaneItem!.DataElement!.Name,
                LocalizedStrings.DataViewer_SourceName,
                dataPaneItem.DataElement.DataType);

            // Elements that expose range data get the range-aware view model, which receives the
            // element itself rather than the native wrapper.
            var range = dataPaneItem.DataElement.GetRangeData();
            if (range != null)
            {
                return new RangeDataTableViewModel(dataPaneItem.DataElement, range, dataView);
            }
            return new DataTableViewModel(nativeElement, false);
        }

        /// <summary>
        /// Returns if the data element can have its data preloaded to allow for the interaction to be faster.
        /// </summary>
        /// <param name="dataElement">Data element being viewed.</param>
        /// <returns>True if can preload otherwise false.</returns>
        public bool CanPreloadData(IDataElement? dataElement)
        {
            // Range-backed elements are not preloaded, matching the separate view model used for
            // them; a null element throws.
            return dataElement!.GetRangeData() == null;
        }
    }
}
