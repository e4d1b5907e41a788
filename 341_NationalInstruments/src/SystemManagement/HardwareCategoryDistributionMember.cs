using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Top-level group of hardware in a distribution. The Weight both identifies what kind of group
    /// it is and sets its order.
    /// </summary>
    internal class HardwareCategoryDistributionMember : HardwareDistributionMember
    {
        /// <summary>
        /// The name of this XML element.
        /// </summary>
        private const string ElementName = nameof(HardwareCategoryDistributionMember);

        /// <summary>
        /// Distribution weight for hardware that is part of the System Designer project
        /// </summary>
        public const double SystemDesignerCategoryWeight = 0.1;

        /// <summary>
        /// Distribution weight for hardware that is not part of any project
        /// </summary>
        public const double NonProjectCategoryWeight = 0.2;

        /// <summary>
        /// Creates a new <see cref="HardwareCategoryDistributionMember"/> object for System Designer backed hardware
        /// </summary>
        /// <returns>Hardware distribution group</returns>
        public static HardwareCategoryDistributionMember CreateSystemDesignerCategory()
        {
            // Gives a System Designer category. Display name and child ordering are both chosen by
            // matching this weight.
            return new HardwareCategoryDistributionMember(SystemDesignerCategoryWeight);
        }

        /// <summary>
        /// Creates a new <see cref="HardwareCategoryDistributionMember"/> object for hardware items that are not backed by a project
        /// </summary>
        /// <returns>Hardware distribution group</returns>
        public static HardwareCategoryDistributionMember CreateNonProjectCategory()
        {
            return new HardwareCategoryDistributionMember(NonProjectCategoryWeight);
        }

        /// <summary>
        /// Used only by the deserialization factory. Weight and DisplayName are filled in
        /// afterwards through ItemTypePropertySymbol's setter.
        /// </summary>
        private HardwareCategoryDistributionMember() { }
        private HardwareCategoryDistributionMember(double weight)
        {
            Weight = weight;
            DisplayName = GetDisplayNameFromWeight(weight);
        }

        /// <summary>
        /// Gets the <see cref="HardwareCategoryDistributionMember"/>'s <see cref="DisplayName"/>
        /// based on the provided <see cref="HardwareCategoryDistributionMember.Weight"/>.
        /// </summary>
        /// <param name="weight">The <see cref="HardwareCategoryDistributionMember.Weight"/>.</param>
        /// <returns>The <see cref="HardwareCategoryDistributionMember.DisplayName"/>.</returns>
        private static string GetDisplayNameFromWeight(double weight)
        {
            // Exact floating-point equality is used because weights are only ever set from these
            // constants or from their serialized values.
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
                // An unrecognised weight gives an empty name rather than failing.
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Gets the display name of the group. This is the text displayed on the Vellevia Package Builder dialog.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the weight of the group. Higher-weighted hardware groups will be prefered when creating their
        /// hardware dependencies on each other, and the group on the Vellevia Package Builder dialog appear later in the list than their
        /// lower-weighted counterparts.
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// Categories always keep their default status, so HasError on a category stays false and
        /// recursive updates affect only the hardware beneath it.
        /// </summary>
        protected override void SetStatus(HardwareDistributionMemberStatus status, string customHelpId)
        {
            // Do not allow these groups to be marked with an error condition.
        }

        public override void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // Passes the change to the observer, which runs the validation once for the whole
            // distribution. This throws if no observer service is registered.
            ServiceScopingEnvoy.QueryService<SystemModelDistributionMemberObserver>().First().OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
        }

        public override IEnumerable<HardwareDistributionMember> OrderedChildren
        {
            get
            {
                // Each known category sorts with its own member type's rules. An unknown weight
                // keeps the order of the collection.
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
            // For example, from the non-project category (0.2) this returns the System Designer
            // category (0.1). It returns null for the lowest weight. LastOrDefault depends on the
            // categories being stored in ascending weight order.
            return ((DistributionDefinition)Definition).GetHardwareCategories()
                                .Where(category => category.Weight < this.Weight)
                                .LastOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="XName"/> used for serializing the object
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/HardwareDistribution"); }
        }

        /// <summary>
        /// Factory method used during deserialization to create a <see cref="HardwareCategoryDistributionMember"/>
        /// from the source .nipkg xml file. The values deserialized are determined by the <see cref="IElementCreateInfo" />.
        /// </summary>
        /// <param name="createInfo">The object containing the all the specified element creation info.</param>
        /// <returns>The <see cref="HardwareCategoryDistributionMember" /> created based <see cref="IElementCreateInfo" />.</returns>
        [XmlParserFactoryMethod(HardwareCategoryDistributionMember.ElementName, "http://www.ni.com/SystemDesigner/HardwareDistribution")]
        public static HardwareCategoryDistributionMember Create(IElementCreateInfo createInfo)
        {
            var member = new HardwareCategoryDistributionMember();
            member.Init(createInfo);
            return member;
        }

        /// <summary>
        /// Called when this element has been removed from its owner and its model, but before any of the owned
        /// children have been removed (if any).
        /// </summary>
        protected override void OnDeleting()
        {
            var definition = (DistributionDefinition)Definition;
            // A category deletes itself once its last child is removed, so when it is the only
            // category left, no hardware remains anywhere in the distribution.
            if (definition.GetHardwareCategories().HasFewerThanOrExactly(1))
            {
                // Built with the name alone, without a version, purely to identify the dependency
                // that is to be removed.
                var importInstallerPackage = Package.CreateBuilder(ImportInstallerPackageName).Build();

                // We got to the point where this group was about to delete.
                // This must mean that this group was the only one left in the distribution,
                // and it also must mean no hardware items exist under it.
                // Since no hardware items exist, we can remove the dependency on the
                // hardware configuration importer package.
                definition.RemoveDependencyOnPackage(importInstallerPackage);
            }
            // The dependency is dropped first, while the definition is still reachable from this
            // element.
            base.OnDeleting();
        }

        /// <summary>
        /// A <see cref="PropertySymbol{T}"/> exposing a strongly typed property for getting and setting the
        /// <see cref="HardwareCategoryDistributionMember"/> <see cref="HardwareCategoryDistributionMember.Weight"/>.
        /// </summary>
        public static readonly PropertySymbol ItemTypePropertySymbol = Element.ExposeStaticProperty<HardwareCategoryDistributionMember>(
            nameof(Weight),
            obj => obj.Weight,
            (obj, value) =>
            {
                // DisplayName is derived from Weight, so both are set together here.
                // Deserialization depends on this to name the category.
                obj.Weight = (double)value;
                obj.DisplayName = GetDisplayNameFromWeight(obj.Weight);
            },
            PropertySerializers.DoubleSerializer,
            0);
    }

    /// <summary>
    /// Find-or-create helpers. At most one category per weight is expected, and lookups take the
    /// first match.
    /// </summary>
    internal static class HardwareCategoryDistributionMemberExtensions
    {
        // System Designer
        public static HardwareCategoryDistributionMember GetOrCreateSystemDesignerCategory(this DistributionDefinition distribution)
        {
            var group = distribution.GetSystemDesignerCategory();

            if (group == null)
            {
                group = HardwareCategoryDistributionMember.CreateSystemDesignerCategory();
                // Adds the new category to the distribution, so calling this has a side effect
                // when the category is missing.
                distribution.AddItemToDistribution(group);
            }

            return group;
        }

        private static HardwareCategoryDistributionMember GetSystemDesignerCategory(this DistributionDefinition distribution)
        {
            return distribution.GetHardwareCategories().FirstOrDefault(x => x.Weight == HardwareCategoryDistributionMember.SystemDesignerCategoryWeight);
        }

        /// <summary>
        /// Returns an empty sequence, never null, when the System Designer category does not exist.
        /// </summary>
        public static IEnumerable<SystemModelDistributionMember> GetRootSystemModelDistributionMembers(this DistributionDefinition distribution)
        {
            var category = distribution.GetSystemDesignerCategory();
            if (category == null)
            {
                return Enumerable.Empty<SystemModelDistributionMember>();
            }
            return category.Children.OfType<SystemModelDistributionMember>();
        }

        // Non Project
        public static HardwareCategoryDistributionMember GetOrCreateNonProjectCategory(this DistributionDefinition distribution)
        {
            var group = GetNonProjectCategory(distribution);

            if (group == null)
            {
                group = HardwareCategoryDistributionMember.CreateNonProjectCategory();
                distribution.AddItemToDistribution(group);
            }

            return group;
        }

        private static HardwareCategoryDistributionMember GetNonProjectCategory(DistributionDefinition distribution)
        {
            return distribution.GetHardwareCategories().FirstOrDefault(x => x.Weight == HardwareCategoryDistributionMember.NonProjectCategoryWeight);
        }

        public static IEnumerable<NonProjectDistributionMember> GetRootNonProjectDistributionMembers(this DistributionDefinition distribution)
        {
            var category = GetNonProjectCategory(distribution);
            if (category == null)
            {
                return Enumerable.Empty<NonProjectDistributionMember>();
            }
            return category.Children.OfType<NonProjectDistributionMember>();
        }

        public static IEnumerable<HardwareCategoryDistributionMember> GetHardwareCategories(this DistributionDefinition distribution)
        {
            // Looks only at the distribution's direct components, so categories are expected at
            // the top level.
            return distribution.Components.OfType<HardwareCategoryDistributionMember>();
        }
    }
}
