using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A poser interface which converts between a pair of DecomposeDataValRefNodes and a DataValueReferenceWritePoser
    /// </summary>
    [ClassID(ClassID.DataValRefPoserInterface)]
    public class DataValRefPoserInterface : PoserInterface
    {
    }
}
