using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class allows ArrayElementIndex types to be serialized to and from XAML.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Core.ExportTypeConverter(typeof(ArrayElementIndex), "ArrayElementIndex")]
    public class ArrayElementIndexTypeConverter : ArrayElementIndexConverter
    {
    }
}
