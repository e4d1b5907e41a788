/*
 * Supplies the shared behaviour for component content types in the distribution add dialog: which
 * envoys to offer, plus a search category and an icon for each member. AddDialogItems resolves the
 * build target by name within the referencing envoy's project. It then collects candidates with
 * GetPotentialComponentMemberEnvoys and gives the builder each envoy that passes the overridable
 * ShouldAddEnvoyItem. GetAddDialogSearchCategory and GetIcon both call TryGetComponentType. That
 * method takes the envoy from the member's selected target, or otherwise from the hint. Both fall
 * back to the base class when no type or no image is found.
 */
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal abstract class ComponentDistributionMemberContentTypeContentProvider : DistributionMemberContentTypeContentProvider<Envoy>
    {
        #region DistributionMemberContentTypeContentProvider overrides

        #region InlineAdd

        /// <summary>
        /// Resolution uses AutoResolveModes.None and keeps only the first match. A build target
        /// name that resolves to nothing leaves the dialog without items from this provider.
        /// </summary>
        protected override void AddDialogItems(IDistributionGroupAddDialogBuilder<Envoy> builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName)
        {
            #region code from base class
            Envoy referencingEnvoy = distributionViewModel.DistributionDefinition.ReferencingEnvoy;
            Envoy buildTargetEnvoy = System.Linq.Enumerable.FirstOrDefault(referencingEnvoy.Project.Resolve(buildTargetName, new ResolveOptions(AutoResolveModes.None)));
            if (buildTargetEnvoy == null)
            {
                return;
            }
            #endregion

            #region custom part
            // Because the candidate collection is a set, each envoy is offered at most once.
            // Subclasses narrow the list by overriding ShouldAddEnvoyItem.
            foreach (Envoy envoy in GetPotentialComponentMemberEnvoys(buildTargetEnvoy).Where(e => ShouldAddEnvoyItem(e)))
            {
                builder.AddItem(this, buildTargetName, envoy);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// If the component type can't be determined, or its display name comes back null, the
        /// category stays null and the base class decides.
        /// </summary>
        public override string GetAddDialogSearchCategory(IDistributionMemberContent member, object hint)
        {
            var category = default(string);
            ComponentType componentType;
            if (TryGetComponentType(member, hint, out componentType))
            {
                category = ComponentTypeExtensions.GetComponentDisplayName(componentType);
            }

            return category ?? base.GetAddDialogSearchCategory(member, hint);
        }

        public override PlatformImage GetIcon(IDistributionMemberContent member, DocumentEditSite editSite, object hint, bool largeIcon)
        {
            // The size-based default is replaced only when the type is known and has a non-empty
            // path. For example, largeIcon true with a Library component gives
            // "Resources/Library_32x32.xml". A type with no mapped path keeps the generic
            // component image.
            var defaultIconPath = largeIcon ? "Resources/Component_32x32.png" : "Resources/Component_16x16.png";

            ComponentType componentType;
            if (TryGetComponentType(member, hint, out componentType))
            {
                string iconPath = largeIcon ? ComponentIconPathProvider.GetLargeComponentIconResourcePath(componentType) : ComponentIconPathProvider.GetSmallComponentIconResourcePath(componentType);
                if (!string.IsNullOrEmpty(iconPath))
                {
                    defaultIconPath = iconPath;
                }
            }

            // The image is loaded from resources relative to the assembly of ComponentType. A
            // NullImage result means loading failed, and the base icon is used instead.
            var icon = ResourceHelpers.LoadImage(typeof(ComponentType), defaultIconPath);
            if (icon != PlatformImage.NullImage)
            {
                return icon;
            }
            return base.GetIcon(member, editSite, hint, largeIcon);
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Walks the target's descendants breadth-first and keeps component definition envoys,
        /// except any named with the default component name. ToHashSet removes repeated envoys.
        /// </summary>
        internal static IReadOnlyCollection<Envoy> GetPotentialComponentMemberEnvoys(Envoy targetEnvoy)
        {
            return targetEnvoy.GetDescendantsBreadthFirst().OfType<Envoy>()
                .Where(envoy => ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy) && envoy.Name != DefaultComponentHelpers.DefaultComponentName)
                .ToHashSet();
        }
        #endregion

        /// <summary>
        /// The member's SelectedQualifiedTarget wins over the hint only when the member is a
        /// DistributionMemberDependencySource with a non-null target. componentType is preset to
        /// Library so the out value is always assigned; the shown callers read it only when the
        /// method returns true.
        /// </summary>
        protected bool TryGetComponentType(IDistributionMemberContent member, object hint, out ComponentType componentType)
        {
            var compEnvoy = (member as DistributionMemberDependencySource)?.SelectedQualifiedTarget ?? hint as Envoy;
            componentType = ComponentType.Library;

            return compEnvoy != null && ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(compEnvoy) && ComponentEnvoyExtensions.TryGetComponentTypeUnsafe(compEnvoy, out componentType);
        }
    }
}
