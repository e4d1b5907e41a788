using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// VariantPoserInterface.
    /// </summary>
    [ClassID(ClassID.VariantPoserInterface)]
    public class VariantPoserInterface : PoserInterface
    {
    }
}
