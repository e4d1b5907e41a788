using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW LeftFeedback
    /// </summary>
    [ClassIDAttribute(ClassID.LeftFeedback)]
    public class LeftFeedback : LeftController
    {
    }
}
