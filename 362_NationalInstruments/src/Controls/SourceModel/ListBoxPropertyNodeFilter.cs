/*
 * Extends the default property-node filter for list box control references so that targets whose
 * binding keywords include VireoTargetBindingKeyword may also use the runtime Items property.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportControlReferencePropertyNodeFilter(typeof(Runtime.ListboxProxy))]
    public class ListBoxPropertyNodeFilter : DefaultControlReferencePropertyNodeFilter
    {
        /// <inheritdoc/>
        internal override IEnumerable<string> GetAllowedPropertiesForTarget(
            PropertyNodeSourceModelInfo sourceModelInfo)
        {
            if (sourceModelInfo.TargetBindingKeywords.Contains(VireoTargetBindingKeyword))
            {
                // Items is appended after the base properties, keeping their order; any other
                // target gets the base list as is.
                return base.GetAllowedPropertiesForTarget(sourceModelInfo).Concat(
                    Runtime.RuntimeAttachedProperties.ItemsPropertyName.ToEnumerable());
            }

            return base.GetAllowedPropertiesForTarget(sourceModelInfo);
        }
    }
}
