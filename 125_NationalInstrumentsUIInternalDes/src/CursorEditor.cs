/*
 * Legend item source editor for cursors; it takes its type converter from the type descriptor for
 * the Cursor type.
 */
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class CursorEditor : LegendItemSourceEditor
    {
        /// <summary>
        /// Returns type converter for Cursor component.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(Cursor));
            }
        }
    }
}
