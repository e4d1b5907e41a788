/*
 * Data display registered for the StdHandle class ID, adding nothing to DataDisplay.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdHandle)]
    public class StdHandle : DataDisplay
    {
    }
}
