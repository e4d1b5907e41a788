/*
 * A top-level grouping member of a hardware distribution whose whole identity is its numeric
 * Weight. Two fixed weights mark the system designer category (0.1) and the non-project category
 * (0.2). The weight selects the localized display name, the sort used for children, and the order
 * of categories within a distribution. Weight is persisted as the "Weight" property, and setting
 * it, including during XML load, also refreshes DisplayName. Build target changes go to the
 * distribution's observer service. Deleting the last remaining category removes the distribution's
 * dependency on the importer package.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // This class does not need an envoy as it will be added to a new MOC DistributionDefinition
    internal class HardwareCategoryDistributionMember : HardwareDistributionMember
    {
        private const string ElementName = "HardwareCategoryDistributionMember";
        private const string HardwareDistributionXmlNamespace = "http://www.vendor.example/SystemDesigner/HardwareDistribution";

        /// <summary>
        /// Lower weight means an earlier category; GetPreviousCategory compares these values.
        /// </summary>
        public const double SystemDesignerCategoryWeight = 0.1;
        public const double NonProjectCategoryWeight = 0.2;

        /// <summary>
        /// The setter recomputes DisplayName as well, so a category loaded from XML gets its name
        /// once Weight is deserialized. The default is 0, which maps to an empty display name.
        /// </summary>
        public static readonly PropertySymbol ItemTypePropertySymbol =
            Element.ExposeStaticProperty<HardwareCategoryDistributionMember>("Weight",
                obj => obj.Weight,
                (obj, value) =>
                {
                    obj.Weight = (double)value;
                    obj.DisplayName = GetDisplayNameFromWeight(obj.Weight);
                        },
                PropertySerializers.DoubleSerializer,
                0);

        public static HardwareCategoryDistributionMember CreateSystemDesignerCategory()
        {
            return new HardwareCategoryDistributionMember(SystemDesignerCategoryWeight);
        }

        public static HardwareCategoryDistributionMember CreateNonProjectCategory()
        {
            return new HardwareCategoryDistributionMember(NonProjectCategoryWeight);
        }

        /// <summary>
        /// Used only by the XML factory method, which fills Weight through Initialize.
        /// </summary>
        private HardwareCategoryDistributionMember()
        {
        }

        private HardwareCategoryDistributionMember(double weight)
        {
            Weight = weight;
            DisplayName = GetDisplayNameFromWeight(weight);
        }

        private static string GetDisplayNameFromWeight(double weight)
        {
            // Exact double comparison works because weights are only ever assigned from these same
            // constants or their serialized round trip; any other value yields an empty name.
            if (weight == SystemDesignerCategoryWeight)
            {
                return LocalizedStrings.HardwareDistributionGroup_AddDialog_SystemDesignerRootDisplayName;
            }
            else if (weight == NonProjectCategoryWeight)
            {
                return LocalizedStrings.HardwareDistributionGroup_AddDialog_NonProjectRootDisplayName;
            }
            else
            {
                return string.Empty;
            }
        }

        public string DisplayName { get; private set; }

        public double Weight { get; private set; }

        /// <summary>
        /// Status updates are ignored, so a category never shows a status of its own; only its
        /// children do.
        /// </summary>
        protected override void SetStatus(HardwareDistributionMemberStatus status, string customHelpId)
        {
        }

        public override void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // First throws if the distribution envoy has no observer service bound.
            ServiceScopingEnvoy.QueryService<SystemModelDistributionMemberObserver>().First().OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
        }

        public override IEnumerable<HardwareDistributionMember> OrderedChildren
        {
            get
            {
                // The sort matches the kind of children each category holds; an unknown weight
                // keeps insertion order.
                if (Weight == SystemDesignerCategoryWeight)
                {
                    return SystemModelDistributionMember.SortMembers(Children);
                }
                else if (Weight == NonProjectCategoryWeight)
                {
                    return NonProjectDistributionMember.SortMembers(Children);
                }
                else
                {
                    return Children;
                }
            }
        }

        public HardwareCategoryDistributionMember GetPreviousCategory()
        {
            // Takes the last category with a lower weight, in component order. For example, the
            // non-project category (0.2) returns the system designer category (0.1) if it exists,
            // and the system designer category returns null.
            return ((DistributionDefinition)Definition).GetHardwareCategories().Where(category => category.Weight < Weight).LastOrDefault();
        }

        public override XName XmlElementName => XName.Get(ElementName,
            HardwareDistributionXmlNamespace);

        [XmlParserFactoryMethod(ElementName, HardwareDistributionXmlNamespace)]
        public static HardwareCategoryDistributionMember Create(IElementCreateInfo createInfo)
        {
            // Initialize applies the persisted properties, including Weight, which in turn sets
            // DisplayName.
            var ret = new HardwareCategoryDistributionMember();
            ret.Initialize(createInfo);
            return ret;
        }

        protected override void OnDeleting()
        {
            var distribution = (DistributionDefinition) Definition;
            // One or fewer categories means this one is the last; without hardware categories the
            // importer dependency has no purpose. A package built from the name alone is enough to
            // identify the dependency to remove.
            if (distribution.GetHardwareCategories().HasFewerThanOrExactly(1))
            {
                // This can happen if we allow the importer to be removed
                var package = Package.CreateBuilder(ImportInstallerPackageName).Build();
                distribution.RemoveDependencyOnPackage(package);
            }

            // The base deletion runs after the dependency cleanup, while Definition is still
            // reachable.
            base.OnDeleting();
        }
    }
}
