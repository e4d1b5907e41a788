using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the identifiers the merged contents had when copied, paired with those they have in the target
    // (309's literals find their copied value by the old one).
    public partial class MergeScriptResolver
    {
        /// <summary>Gets the identifiers the merged top-level contents had when copied, with their new ones.</summary>
        public Dictionary<ContentId, ContentId> OldToNewIds { get; } = new Dictionary<ContentId, ContentId>();

        private void RecordNewIds(IList<Element> parsedElements)
        {
            string ids;
            if (Script == null || !Script.MergeData.TryGetValue(MergeScriptBuilder.MergeIdsKey, out ids))
            {
                return;
            }
            var oldIds = ids.Split(' ');
            for (int i = 0; i < oldIds.Length && i < parsedElements.Count; i++)
            {
                ContentId oldId;
                if (parsedElements[i] is Content content && ContentId.TryParse(oldIds[i], out oldId) && !oldId.IsDefault())
                {
                    OldToNewIds[oldId] = content.Identifier;
                }
            }
        }
    }
}
