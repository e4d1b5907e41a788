/*
 * Holds a settable units value of any type.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public interface IUnits<T>
    {
        T Units { get; set; }
    }
}
