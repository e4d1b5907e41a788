using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Basic implementation of <see cref="IPropertyNodeFilter"/> for <see cref="ControlReferenceProxy"/>.
    /// </summary>
    [ExportControlReferencePropertyNodeFilter(typeof(ControlReferenceProxy))]
    public class DefaultControlReferencePropertyNodeFilter : PropertyNodeFilter
    {
        /// <summary> Binding keyword of allowed property for Vireo targets</summary>
        protected const string VireoTargetBindingKeyword = "VireoBrowserTarget";
        /// <summary>
        /// Defaults constructor. PropertyName is empty since this uses FilterProperties() to determine items to display.
        /// </summary>
        public DefaultControlReferencePropertyNodeFilter() : base(string.Empty)
        {
        }

        /// <inheritdoc />
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            // With no source model info there is no target to check, so every property stays as it
            // is.
            if (instance.SourceModelInfo == PropertyNodeSourceModelInfo.None)
            {
                return;
            }

            // Items are edited in place in the caller's array. Unsupported ones are hidden instead
            // of removed.
            for(int i = 0; i < properties.Length; i++)
            {
                if (!IsPropertyItemSupportedUnderTarget(instance.SourceModelInfo, properties[i]))
                {
                    // This replaces any options the item already had, not just adds Hidden.
                    properties[i].Options = PropertyItemOptions.Hidden | PropertyItemOptions.CompileTime;
                }
            }
        }

        /// <summary>
        /// Determines if the PropertyItem is supported under the different target types. Override to implement new behavior for different targets.
        /// </summary>
        /// <param name="sourceModelInfo">The source model info for the property item instance</param>
        /// <param name="propertyItem">The concrete instance of the property item</param>
        protected virtual bool IsPropertyItemSupportedUnderTarget(PropertyNodeSourceModelInfo sourceModelInfo, PropertyItem propertyItem)
        {
            // For a Vireo target, an allow-list is used, matched on the last member name of the
            // property path. For example, both A.Value and Value match "Value".
            if (sourceModelInfo.TargetBindingKeywords.Contains((BindingKeyword)VireoTargetBindingKeyword))
            {
                return GetAllowedPropertiesForTarget(sourceModelInfo).Contains(propertyItem.Path.Last().MemberName);
            }
            else
            {
                // For other targets, everything is allowed except properties whose first path
                // element is itself a control reference.
                PropertyPathElement propertyPathElement = propertyItem.Path.First();
                return propertyPathElement.MemberKind != ValriTorKind.ControlReference;
            }
        }
        /// <summary>
        /// Gets a list of property names that are allowed for the given target.
        /// </summary>
        /// <param name="sourceModelInfo">The source model info for the instance that targets that particular resource.</param>
        internal virtual IEnumerable<string> GetAllowedPropertiesForTarget(PropertyNodeSourceModelInfo sourceModelInfo)
        {
            // An override may return names for other targets, but the base check above consults
            // this list only for Vireo targets.
            if (sourceModelInfo.TargetBindingKeywords.Contains((BindingKeyword)VireoTargetBindingKeyword))
            {
                return new List<string>() { "Disabled", "Value" };
            }
            else
            {
                return Enumerable.Empty<string>();
            }
        }
    }
}
