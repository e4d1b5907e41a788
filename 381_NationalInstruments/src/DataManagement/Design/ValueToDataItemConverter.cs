/*
 * Wraps each value that arrives through a one-way binding in a NativeDataElement. The element
 * carries the data element's name, a source name and the data type; ConvertBack is not supported.
 */
using System;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Design;
using System.Globalization;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.Design
{
    internal class ValueToDataItemConverter : IValueConverter
    {
        private readonly string _itemName;
        private readonly string _sourceName;
        private readonly ValriTor _dataType;

        public ValueToDataItemConverter(IDataElementInfo? info, ValriTor dataType)
        {
            _itemName = info?.Name!;
            _sourceName = LocalizedStrings.DataViewer_SourceName;
            // The source name starts as the localized default and is replaced only by the first
            // ISourceMetadata that info offers. A null info keeps the default and leaves the item
            // name null.
            var metadata = info?.QueryService<ISourceMetadata>()?.FirstOrDefault();
            if (metadata != null)
            {
                _sourceName = metadata.Source;
            }
            _dataType = dataType;
        }
        
        object? IValueConverter.Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // The element gets the value through a delegate that returns the captured value, so
            // each Convert call builds a new element.
            var serialized = new NativeDataElement(() => { return value; }, _itemName, _sourceName, _dataType);
            return serialized;
        }

        object? IValueConverter.ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            throw new NotImplementedException();
        }
    }
}
