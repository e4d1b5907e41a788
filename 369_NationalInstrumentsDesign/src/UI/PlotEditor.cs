/*
 * A legend-item source editor whose only change from its base is to supply the TypeDescriptor
 * converter registered for the Plot type.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class PlotEditor : LegendItemSourceEditor
    {
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(Plot)); }
        }
    }
}
