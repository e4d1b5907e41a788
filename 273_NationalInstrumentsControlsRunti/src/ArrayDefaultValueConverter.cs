using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.Runtime
{


/// <summary>
/// <para><see cref="IValueConverter"/> implementation that is responsible for converting an instance of an ArrayBase
///  control to a <see cref="SerializableValueProvider"/> object that encapsulates the array's runtime <see cref="Type"/>
///  and the value contained by the array.</para>
/// 
/// For internal use only.
/// </summary>
/// 
public class ArrayDefaultValueConverter : IValueConverter
{
    /// <summary>
    /// The <see cref="Char"/> that is used to delimit the type string portion from the value string portion 
    /// in the <see cref="ArrayDimensionRuntimeProxyData.ExportedMetadataKey"/> metadata value.
    /// </summary>
    public const char TypeValueDelimiter = ',';
    
    /// <summary>
    /// Converts the passed array to its equivalent <see cref="SerializableValueProvider"/> format.
    /// </summary>
    /// <param name="value">
    /// <para>The <see cref="ArrayBase{TArray, TItem}"/> array to convert to <see cref="SerializableValueProvider"/>
    /// format.</para>
    /// </param>
    /// <param name="targetType">
    /// <para>The <see cref="Type"/> that the array should be converted to.  This should always be
    /// <see cref="SerializableValueProvider"/>.</para>
    /// </param>
    /// <param name="parameter">
    /// <para>This should specify the value of the <see cref="ArrayDimensionRuntimeProxyData.ExportedMetadataKey"/>
    /// metadata key, which is set on the control's corresponding <see cref="ArrayDimensionRuntimeProxyData"/>,
    /// <see cref="ArrayRuntimeProxyData"/>, or <see cref="ArrayViewerRuntimeProxyData"/> instance.</para>
    /// </param>
    /// <param name="culture">
    /// <para>The <see cref="CultureInfo"/> of the runtime.  Currently this is ignored by this method.</para>
    /// </param>
    /// <returns>
    /// <para>A new <see cref="SerializableValueProvider"/> instance representing the passed array.</para>
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Both inputs are read with "as", so a value that is not a serializer, or a parameter that
        // is not a string, becomes null here instead of throwing.
        ITargetTypeSerializer serializer = value as ITargetTypeSerializer;
        string typeAndValueString = parameter as string;
        
        // A missing serializer or an empty metadata string gives a null provider rather than an
        // exception.
        if (serializer == null || String.IsNullOrEmpty(typeAndValueString))
        {
            return null;
        }
        
        // The split is capped at two parts, so only the first comma separates the type from the
        // value and later commas stay inside the value. For example "T,1,2" gives type "T" and
        // value "1,2". A parameter with no comma yields a single part, and reading index 1 then
        // throws IndexOutOfRangeException.
        string[] typeAndValueStrings = typeAndValueString.Split(new char[] { TypeValueDelimiter }, 2);
        string typeString = typeAndValueStrings[0];
        string valueString = typeAndValueStrings[1];
        
        SerializableValueProvider provider = new SerializableValueProvider
        {
            RuntimeTypeString = typeString,
            RuntimeValueString = valueString,
            TargetTypeSerializer = serializer
        };
        
        return provider;
    }
    
    /// <summary>
    /// Not supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Binding is one way only; a two-way binding that writes back through this converter
        // throws here.
        throw new NotSupportedException();
    }
}
}
