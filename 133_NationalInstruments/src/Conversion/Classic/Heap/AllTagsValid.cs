/*
 * Tag validator that reports every tag ID as present, so no tag is ever rejected.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    public class AllTagsValid : IValidTags
    {
        public bool HasTag(int tagID)
        {
            return true;
        }
    }
}
