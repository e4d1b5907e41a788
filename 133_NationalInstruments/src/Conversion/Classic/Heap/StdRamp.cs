using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a classic stdRamp LabVIEW control.
    /// </summary>
    [ClassID(ClassID.StdRamp)]
    public class StdRamp : StdNumeric
	{
	}
}
