using System;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// An option of the Visual Studio integration, whatever the type of its value.
    /// </summary>
    public interface IVsOption
    {
        string Name { get; }

        Type Type { get; }

        object BoxedValue { get; set; }
    }
}
