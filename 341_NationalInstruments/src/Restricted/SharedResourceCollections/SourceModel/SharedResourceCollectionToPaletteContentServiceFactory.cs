/*
 * Builds palette content for a shared resource collection envoy. The factory creates the nested
 * generator, which walks every descendant process of the collection's system model root tree. Each
 * process that has a hardware group service becomes a leaf showing its alias name, placed under
 * one category per group name. The categories are then attached to a parent category in ascending
 * weight order. Processes without a group service are left out of the palette.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	[ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
	[BindsToModelDefinitionType(SharedResourceCollection.ModelDefinitionTypeKeyword)]

	internal class SharedResourceCollectionToPaletteContentServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new SharedResourceCollectionToPaletteContentService();
		}

		private class SharedResourceCollectionToPaletteContentService : ComponentItemPaletteContentGenerator
		{
			/// <summary>
			/// Only child envoys of the shared resource collection definition type get their own
			/// palette items.
			/// </summary>
			protected override bool ShouldAddChildPaletteItem(Envoy envoy)
			{
				return envoy.ModelDefinitionType.Equals(SharedResourceCollection.ModelDefinitionTypeKeyword);
			}

			protected async override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
			{
				var groupCategories = new List<PaletteContentCategory>();

				var targets = ((SharedResourceCollection)AssociatedEnvoy.ReferenceDefinition).SystemModelFacade.RootTree.DescendantProcesses;
				foreach (var target in targets)
				{
					var group = target.QueryService<ISystemHardwareGroupService>().FirstOrDefault();

					// If this is a card, get the card's group
					if (group != null)
					{
						// Add the target group category if it does not exist.
						var groupCategory = GetOrAddGroup(group.Group, groupCategories);

						// Add the card as a child of the group.
						var leaf = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
						leaf.Display = target.AliasName;
						groupCategory.AddChild(leaf);
					}
				}

				var categoryParent = CreatePaletteContentCategory(AssociatedEnvoy);

				// Order by the group weight and add them as children to the parent.
				foreach (var bucket in groupCategories.OrderBy(g => g.Weight))
				{
					categoryParent.AddChild(bucket);
				}

				return categoryParent;
			}

			private PaletteContentCategory GetOrAddGroup(SystemHardwareGroup group, List<PaletteContentCategory> groupCategories)
			{
				// Groups are matched by display name, so two groups with the same name share one
				// category, and that category keeps the weight of the first group seen.
				var targetGroupCategory = groupCategories.FirstOrDefault(g => g.Display == group.Name);

				if (targetGroupCategory == null)
				{
					targetGroupCategory = PaletteContentCategory.Create(ElementCreateInfo.ForNew);
					targetGroupCategory.Display = group.Name;
					// The weight is stored on the category for the later sort; OrderBy is stable,
					// so groups with equal weights keep the order in which they were first found.
					targetGroupCategory.Weight = group.Weight;

					groupCategories.Add(targetGroupCategory);
				}

				return targetGroupCategory;
			}
		}
	}
}
