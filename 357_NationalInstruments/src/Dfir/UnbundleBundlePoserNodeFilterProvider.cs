using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A filter provider for Unbundle Bundle border nodes. UnbundleBundle border nodes can only
    /// represent a single data member of a cluster since DFIR can only represent one value
    /// per border node.
    /// </summary>
    public sealed class UnbundleBundlePoserNodeFilterProvider : PropertyNodeFilterProviderBase
    {
        /// <inheritdoc />
        [Obsolete("2020-07-06: This API is obsolete. Use the variant that accepts IPropertyNodeTypeBehaviorProvider instead. (TechDebt 1080379)")]
        public UnbundleBundlePoserNodeFilterProvider(
            IPropertyNodeTypeHelperProvider typeHelperProvider,
            string filterIdentifier,
            string filterData,
            string subItems)
            : base(typeHelperProvider, filterIdentifier, filterData, subItems)
        {
        }

        /// <inheritdoc />
        public UnbundleBundlePoserNodeFilterProvider(
            IPropertyNodeTypeBehaviorProvider typeBehaviorProvider,
            string filterIdentifier,
            string filterData,
            string subItems)
            : base(typeBehaviorProvider, filterIdentifier, filterData, subItems)
        {
        }

        /// <inheritdoc />
        public override PropertyNodeFilterProviderBase Clone()
        {
            // The copy always uses the behavior provider constructor, even if the original was
            // built with the obsolete helper provider.
            return new UnbundleBundlePoserNodeFilterProvider(
                TypeBehaviorProvider,
                FilterIdentifier,
                FilterData,
                SubItems);
        }

        /// <inheritdoc />
        protected override bool ShouldHidePropertyItem(PropertyNodeInstance instance, PropertyItem propertyItem)
        {
            // Any item whose member on the instance type is not a field is hidden, so only data
            // fields are offered as border node values.
            return !propertyItem.GetMember(instance.Type).IsField();
        }
    }
}
