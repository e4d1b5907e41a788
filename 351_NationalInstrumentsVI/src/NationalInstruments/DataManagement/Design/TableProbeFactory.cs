/*
 * Supplies a table probe and the converter that wraps a probed value into a DataElement.
 * TableProbeFactory defers the type check to DataTableProbeControl and builds that control as the
 * data view. ValueToDataItemConverter captures an element's name, type and source metadata once,
 * then builds a new DataElement for each value that passes through it. StringDataView uses this
 * converter.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.DataValues;
using System.Windows;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Defines a table probe factory.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class TableProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// <see cref="IDataViewFactory.Identifier"/>
        /// </summary>
        public const string Identifier = "Table";

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// <see cref="IDataViewFactory.Identifier"/>
        /// </summary>
        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.SmallImage"/>
        /// </summary>
        public ImageSource SmallImage
        {
            get { return null; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.LargeImage"/>
        /// </summary>
        public ImageSource LargeImage
        {
            get { return null; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.GetWeight(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            return 0.92; // table is less flexible. only supports 2D arrays and flat cluster arrays
        }

        /// <summary>
        /// <see cref="IDataViewFactory.GetName(ValriTor, IDataElementInfo)"/>
        /// </summary>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            // The name is a fixed localized string, whatever the type or info.
            return LocalizedStrings.VITriggerFeedbackMessages_TableProbe_Name;
        }

        /// <summary>
        /// <see cref="IDataViewFactory.SupportsType(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            DataViewSupportLevel tableSupportLevel = DataTableProbeControl.IsTypeSupported(type);

            // It seems the Table probe doesn't support any flat cluster arrays...so mark all flat cluster arrays as unsupported here
            return (tableSupportLevel == DataViewSupportLevel.Strong) ? DataViewSupportLevel.Unsupported : tableSupportLevel;
        }

        /// <summary>
        /// <see cref="IDataViewFactory.CreateDataView(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The format function may be null, for example when info does not supply display
            // format information. In that case the control is built without a formatter.
            var formatFunction = ProbeFormatValueFunctionFactory.CreateFormatValueFunction(type, info as IDataDisplayFormatProvider);
            return formatFunction == null
                ? new DataTableProbeControl(isForProbe: true, type: type)
                : new DataTableProbeControl(isForProbe: true, type: type, getFormattedValue: value => formatFunction.Invoke(value));
        }
    }

    internal class ValueToDataItemConverter : IValueConverter
    {
        private readonly string _itemName;
        private readonly ValriTor _dataType;
        private readonly ISourceMetadata _sourceInfo;
        public ValueToDataItemConverter(IDataElementInfo info, ValriTor dataType)
        {
            // A null info throws here, because the converter needs its name and services.
            Verifier.VerifyArgumentIsNotNull(info, "info");
            _itemName = info.Name;
            _dataType = dataType;
            // FirstOrDefault leaves _sourceInfo null when info offers no ISourceMetadata service.
            // Only the first one is kept.
            _sourceInfo = info.QueryService<ISourceMetadata>().FirstOrDefault();
        }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new metadata object is made on every conversion, so DataElements never share one.
            // With no source info, metadata stays null.
            DataElementMetadata metadata = null;
            if (_sourceInfo != null)
            {
                metadata = new DataElementMetadata();
                metadata.SetService<ISourceMetadata>(_sourceInfo);
            }

            // The element name and type are fixed when the converter is built, and only the value
            // changes between calls.
            return new DataElement(_dataType, _itemName, value, metadata);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
