/*
 * Extends the default property-node filter for text control references so that targets whose
 * binding keywords include VireoTargetBindingKeyword may also use a property named "Text".
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportControlReferencePropertyNodeFilter(typeof(PanelRuntime.TextProxy))]
    public class TextControlPropertyNodeFilter : DefaultControlReferencePropertyNodeFilter
    {
        /// <inheritdoc/>
        internal override IEnumerable<string> GetAllowedPropertiesForTarget(
            PropertyNodeSourceModelInfo sourceModelInfo)
        {
            if (sourceModelInfo.TargetBindingKeywords.Contains(VireoTargetBindingKeyword))
            {
                // The extra name is the literal "Text", appended after the base list.
                return base.GetAllowedPropertiesForTarget(sourceModelInfo).Concat(
                    "Text".ToEnumerable());
            }

            return base.GetAllowedPropertiesForTarget(sourceModelInfo);
        }
    }
}
