/*
 * Registers the MatchPoserInterface class ID with no members beyond PoserInterface.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MatchPoserInterface)]
    public class MatchPoserInterface : PoserInterface
    {
    }
}
