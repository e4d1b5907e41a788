using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// User-definable display object class.
    /// </summary>
    [ClassID(ClassID.UserItem)]
    public class UserItem : DataDisplay
    {
    }
}
