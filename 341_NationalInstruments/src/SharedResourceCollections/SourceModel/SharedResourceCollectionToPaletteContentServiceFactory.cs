/*
 * Gives palette content to SharedResourceCollection definitions. The factory's only job is to
 * create the nested generator. The generator walks every descendant process of the collection's
 * root tree and keeps those that provide an ISystemHardwareGroupService. Each kept process becomes
 * a leaf showing its alias name, placed in a category for its hardware group. The categories are
 * then sorted by weight and added under the top-level category created for the envoy.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Service factory for SharedResourceCollection definition type.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("SharedResourceCollection")]
    internal class SharedResourceCollectionToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritDoc/>
        protected override EnvoyService CreateService()
        {
            return new SharedResourceCollectionToPaletteContentService();
        }

        private class SharedResourceCollectionToPaletteContentService :
            ComponentItemPaletteContentGenerator
        {
            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Only child envoys whose definition type equals the SharedResourceCollection
                // keyword get child palette items.
                return envoy.ModelDefinitionType.Equals(SharedResourceCollection.ModelDefinitionTypeKeyword);
            }

            protected override async Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                var paletteItems = new List<PaletteContentCategory>();
                // The cast requires the envoy's reference definition to be a
                // SharedResourceCollection; any other type throws.
                var resourceCollection = ((SharedResourceCollection)AssociatedEnvoy.ReferenceDefinition);

                // For each 'GResource' in resource collection, if it is a SystemHardware item,
                // then place in category.
                foreach (IProcess resource in resourceCollection
                    .SystemModelFacade
                    .RootTree
                    .DescendantProcesses)
                {
                    var systemHardwareGroupService =
                        resource.QueryService<ISystemHardwareGroupService>().FirstOrDefault();
                    // Processes with no hardware group service are left out of the palette.
                    if (systemHardwareGroupService != null)
                    {
                        var parentCat = GetOrAddGroup(
                            systemHardwareGroupService.Group,
                            paletteItems);

                        PaletteContent palette = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
                        palette.Display = resource.AliasName;
                        parentCat.AddChild(palette);
                    }
                }

                var topLevelPaletteItems = CreatePaletteContentCategory(AssociatedEnvoy);

                // OrderBy is a stable sort, so groups with the same weight keep the order in which
                // they were first found.
                foreach (var group in paletteItems.OrderBy(g => g.Weight))
                {
                    topLevelPaletteItems.AddChild(group);
                }

                return topLevelPaletteItems;
            }

            private PaletteContentCategory GetOrAddGroup(SystemHardwareGroup group, List<PaletteContentCategory> groupCategories)
            {
                // Categories are matched by display name. Two groups with the same name share one
                // category, which keeps the weight of the group seen first.
                var category = groupCategories.FirstOrDefault(g => g.Display == group.Name);
                if (category == null)
                {
                    category = PaletteContentCategory.Create(ElementCreateInfo.ForNew);
                    category.Display = group.Name;
                    category.Weight = group.Weight;
                    groupCategories.Add(category);
                }
                return category;
            }
        }
    }
}
