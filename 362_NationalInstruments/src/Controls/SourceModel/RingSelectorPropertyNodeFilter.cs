/*
 * Extends the default property-node filter for ring selector control references: when the target's
 * binding keywords include VireoTargetBindingKeyword, the runtime Items property is allowed in
 * addition to the base list.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportControlReferencePropertyNodeFilter(typeof(Runtime.RingSelectorProxy))]
    public class RingSelectorPropertyNodeFilter : DefaultControlReferencePropertyNodeFilter
    {
        /// <inheritdoc/>
        internal override IEnumerable<string> GetAllowedPropertiesForTarget(
            PropertyNodeSourceModelInfo sourceModelInfo)
        {
            if(sourceModelInfo.TargetBindingKeywords.Contains(VireoTargetBindingKeyword))
            {
                // Concat appends Items after the base properties, keeping their order.
                return base.GetAllowedPropertiesForTarget(sourceModelInfo).Concat(
                    Runtime.RuntimeAttachedProperties.ItemsPropertyName.ToEnumerable());
            }

            return base.GetAllowedPropertiesForTarget(sourceModelInfo);
        }
    }
}
