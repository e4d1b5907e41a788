using System;
using System.Collections.Generic;

namespace NationalInstruments.Design
{
    // Written new: the reason a merge script was serialized, which the writer records in the script's merge data under
    // "SerializationReason" (309's data items drop their call indexes when content is merged back for such reasons).
    public partial class SelectionToolViewModel
    {
        /// <summary>The merge data key the serialization reason is written under.</summary>
        public const string SerializationReasonMergeDataKey = "SerializationReason";

        /// <summary>
        /// The merge data key the model definition type of the copied content's definition is written under (351's VI
        /// clipboard converters check where pasted code came from).
        /// </summary>
        public const string SourceModelDefinitionTypeTag = "SourceModelDefinitionType";

        /// <summary>
        /// Tries to read the serialization reason from a merge script's merge data.
        /// </summary>
        /// <param name="mergeData">The merge data, or null.</param>
        /// <param name="reason">Set to the reason the merge data names; left as it was when none is named.</param>
        /// <returns>Whether the merge data names a reason.</returns>
        public static bool TryGetSerializationReason(IDictionary<string, string> mergeData, ref SerializationReason reason)
        {
            if (mergeData != null
                && mergeData.TryGetValue(SerializationReasonMergeDataKey, out var text)
                && Enum.TryParse(text, false, out SerializationReason parsed))
            {
                reason = parsed;
                return true;
            }
            return false;
        }
    }
}
