using System.Collections;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// A Measurement Studio class library that a Visual C++ project can use.
    /// </summary>
    public interface IMsVCClassLibrary
    {
        string Name { get; }

        bool Selected { get; set; }

        IEnumerable Dependencies { get; }
    }
}
