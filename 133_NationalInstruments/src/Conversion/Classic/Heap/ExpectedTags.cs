/*
 * Tag validator that accepts only tag IDs 0 and 1 and rejects every other ID.
 */
using engModel = NationalInstruments;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    public class ExpectedTags : IValidTags
    {
        public bool HasTag(int tagID)
        {
            return (tagID == 0 || tagID == 1);
        }
    }
}
