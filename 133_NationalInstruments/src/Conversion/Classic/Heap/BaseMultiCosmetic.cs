/*
 * Abstract Cosmetic subtype that adds no members of its own.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    public abstract class BaseMultiCosmetic : Cosmetic
    {
    }
}
