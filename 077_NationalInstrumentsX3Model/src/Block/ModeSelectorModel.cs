using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Shared creation policy gives one instance per container, so the category tree and the
    /// CollectionChanged handler exist once.
    /// </summary>
    [Export(typeof(ModeSelectorModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModeSelectorModel : IPartImportsSatisfiedNotification
    {
        [Import]
        public IClient Client { get; set; }
        [Import]
        public ICompositionHost Host { get; set; }
        [Import]
        public BlockCollectionModel BlocksModel { get; set;}
        [Import]
        public NationalInstruments.SourceModel.Common.IApplicationFeatureSet ApplicationFeatureSet  { get; set; }
        [Import]
        public BlockHelpSupport BlockHelpSupport { get; set; }
        public IUserInterface UI { get; set; }


        #region IPartImportsSatisfiedNotification
        public void OnImportsSatisfied()
        {
            UI = Host.CompositionContainer.GetExportedValue<IUserInterface>();

            // Subscribe before the first build so blocks added to the collection afterwards are
            // merged into the categories.
            BlocksModel.Blocks.CollectionChanged += Blocks_CollectionChanged;
            RefreshModeSelectors();
        }
        #endregion

        public List<ModeSelectorCategory> ModeSelectorCategories { get; set;}

        #region Methods
        public void RefreshModeSelectors()
        {
            // A new list replaces the old one instead of clearing it, so callers still holding the
            // previous list keep that snapshot.
            ModeSelectorCategories = new List<ModeSelectorCategory>();
            AddBlocksToModeSelectorCategories(BlocksModel.Blocks);
        }

        private void Blocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are merged as they happen; removed or replaced blocks stay in the
            // categories until RefreshModeSelectors rebuilds the list.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AddBlocksToModeSelectorCategories(e.NewItems);
            }
        }

        private void AddBlocksToModeSelectorCategories(System.Collections.IList blocks)
        {
            // The foreach casts every item to BlockDefinition, so any other item type throws
            // InvalidCastException.
            foreach (BlockDefinition block in blocks)
            {
                AddBlockToCategories(block);
            }
        }

        /// <summary>
        /// create or retrieve existing category - use "PolyGroup" to get the actual category
        /// </summary>
        /// <param name="categoryList"></param>
        /// <param name="polyGroup"></param>
        /// <param name="categoryStack"></param>
        /// <returns></returns>
        private ModeSelectorCategory GetOrCreateCategory(List<ModeSelectorCategory> categoryList, PolyGroup polyGroup, Stack<CategoryInfo> categoryStack)
        {
            // Search for existing categories matching the polygroup and categoryStack
            CategoryInfo categoryInfo = ModeSelectorCategory.GetCategoryInfo(polyGroup, categoryStack);
            // Matching is by Name alone, so categories with the same name under one parent merge
            // into the first one found.
            ModeSelectorCategory newCategory = categoryList.Where(t => (t.Name == categoryInfo.Name)).FirstOrDefault();

            if (newCategory != null)
            {
                // Return the existing category
                return newCategory;
            }

            // Create a new category
            newCategory = new ModeSelectorCategory(polyGroup, categoryStack, Client);
            // Inserting in sorted position keeps each category list ordered, so no later sort is
            // needed.
            ModeSelectorCategory.AddCategorySorted(categoryList, newCategory);
            return newCategory;
        }

        /// <summary>
        /// This will get the next category that is not in the catecoryStack until the end of the categoryStack is met.
        /// </summary>
        /// <param name="category">start node where the categories are added to</param>
        /// <param name="polyGroup">target polygroup</param>
        /// <param name="categoryStack">list of categories to step thrugh to get the next category</param>
        /// <returns></returns>
        private ModeSelectorCategory GetLeafCategoryCreatingAsNecessary(ModeSelectorCategory category, PolyGroup polyGroup, Stack<CategoryInfo> categoryStack)
        {
            // Enumerating a Stack yields the top item first. For a stack with A on top of B, the
            // first pass pushes A and finds or creates level A. The second pushes B and finds or
            // creates B under A, passing the partial stack [B, A]. An empty stack returns the
            // starting category unchanged.
            Stack<CategoryInfo> newCategoryStack = new Stack<CategoryInfo>();
            foreach (CategoryInfo categoryInfo in categoryStack)
            {
                // The stack is created with the items first in LastInFirstOut, we do not want that here
                // the newCategoryStack will hold this items in LastInFirstOut again
                newCategoryStack.Push(categoryInfo);
                // Each pass descends one level, into the Categories of the category found or
                // created by the previous pass.
                category = GetOrCreateCategory(category.Categories, polyGroup, newCategoryStack);
            }
            return category;
        }

        /// <summary>
        /// analyze a block:
        /// 1) determine category hierarchy from polygroup name, block name and category stack
        /// 2) create or retrieve existing hierarchy
        /// 3) add block to leaf category
        /// </summary>
        /// <param name="block">block to be added</param>
        private void AddBlockToCategories(BlockDefinition block)
        {
            // Only VILib blocks appear in the mode selector.
            if (block.ReferenceType != ReferenceType.VILib)
            {
                return;
            }

            if (!BlocksModel.IsAvailableInThisEduRetailVersion(block))
            {
                return;
            }

            if (block.GetShowInBlockVariant(BlockVariant.Normal))
            {
                // normal variant
                ModeSelectorCategory category = GetOrCreateCategory(ModeSelectorCategories, block.PolyGroup, null);

                // variant for polygroups with common interface categories
                Stack<CategoryInfo> blockInterfaceCategoryStack = ModeSelectorCategory.GetBlockInterfaceCategoryStack(block);

                // The order sets the nesting: interface categories come first, and the block's own
                // category stack is built beneath them.
                category = GetLeafCategoryCreatingAsNecessary(category, block.PolyGroup, blockInterfaceCategoryStack);
                category = GetLeafCategoryCreatingAsNecessary(category, block.PolyGroup, block.CategoryStack);
                ModeSelectorCategory.AddBlockSorted(category.Blocks, new ModeSelectorBlock(block, Client, BlockVariant.Normal, BlockHelpSupport));
            }

            // the variants that need a special treatment
            ReadOnlyCollection<BlockVariant> variants = new ReadOnlyCollection<BlockVariant>(new BlockVariant[]
            {
                BlockVariant.CaseSelector,
                BlockVariant.LoopCondition,
                BlockVariant.Wait,
                BlockVariant.HWPageManualInput,
                BlockVariant.HWPageManualOutput,
                BlockVariant.Datalogger
            });
            // A block can appear in several variant trees, each holding its own ModeSelectorBlock
            // for that variant.
            foreach (BlockVariant variant in variants)
            {
                if (block.GetShowInBlockVariant(variant))
                {
                    // If the VariantPolyGroup does not exist, this design does not support the Façade
                    // that resides in this polygroup.
                    PolyGroup variantPolyGroup = BlocksModel.GetPolyGroup(variant.ToString());
                    X3Log.DebugLog.Assert(variantPolyGroup != null, "Warning: Can't find builtin polygroup " + variant.ToString());

                    // The null check still skips the variant when the assert above does not stop
                    // execution.
                    if (variantPolyGroup != null)
                    {
                        // Variant tree layout: the variant's built-in polygroup is the root, with
                        // the block's polygroup directly under it.
                        ModeSelectorCategory variantCategory = GetOrCreateCategory(ModeSelectorCategories, variantPolyGroup, null);
                        variantCategory = GetOrCreateCategory(variantCategory.Categories, block.PolyGroup, null);

                        // Why cases are not handled in the same way as regular blocks?
                        // The window sizing properties are not implemented consistently across all variants.
                        // See CSMAXIMMC-2853 and CSMAXIMMC-2856
                        switch (variant)
                        {
                            // LoopCondition and HWPageManualInput skip the interface level. The
                            // default case also skips it for HWPageManualOutput and Datalogger, so
                            // only CaseSelector and Wait get it.
                            case BlockVariant.LoopCondition:
                                break;

                            case BlockVariant.HWPageManualInput:
                                break;

                            default:
                                if (variant != BlockVariant.HWPageManualOutput && variant != BlockVariant.Datalogger)
                                {
                                    var blockInterfaceCategoryStack =  ModeSelectorCategory.GetBlockInterfaceCategoryStack(block);
                                    variantCategory = GetLeafCategoryCreatingAsNecessary(variantCategory, block.PolyGroup, blockInterfaceCategoryStack);
                                }
                                break;
                        }

                        // The block's own category stack is applied for every variant.
                        variantCategory = GetLeafCategoryCreatingAsNecessary(variantCategory, block.PolyGroup, block.CategoryStack);
                        ModeSelectorCategory.AddBlockSorted(variantCategory.Blocks, new ModeSelectorBlock(block, Client, variant, BlockHelpSupport));
                    }
                }
            }
       }
        #endregion
    }
}
