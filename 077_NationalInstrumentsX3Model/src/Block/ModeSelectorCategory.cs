/*
 * Builds the tree shown by the mode selector, where each node has a name, a display name, icons,
 * child categories and blocks. The constructor looks at the top of the category stack and picks
 * one of three setups: a prefixed block family category, a prefixed block interface category, or a
 * normal category taken from the stack or the group. Each setup ends in Initialize, which resolves
 * icons through the client and creates empty child lists. The static helpers build the one-entry
 * stacks that carry the prefixes, and the interface folding that BlockDefinition also uses for its
 * long names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model.Block
{
    public class ModeSelectorCategory
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Uri Icon { get; private set; }
        public Uri IconMouseOver { get; private set; }
        public List<ModeSelectorCategory> Categories { get; private set; }
        public List<ModeSelectorBlock> Blocks { get; private set; }
        public bool Selected { get; set; }

        public IEnumerable<ModeSelectorBlock> AllBlocks
        {
            // Own blocks come first, then each child's blocks depth-first in list order. The
            // sequence is lazy and is rebuilt on every enumeration.
            get {   return Blocks.Concat(Categories.SelectMany(t => t.AllBlocks)); }

        }

        public PolyGroup PolyGroup
        {
            get
            {
                // Takes the group from the first block found, own blocks before nested ones; an
                // empty subtree gives null.
                if(Blocks.Count>0)
                {
                    return Blocks[0].BlockDefinition.PolyGroup;
                }
                else if(AllBlocks.Any())
                {
                    return AllBlocks.First().BlockDefinition.PolyGroup;
                }
                else
                {
                    return null;
                }
            }
            
        }

        void Initialize(string iconPath, CategoryInfo categoryInfo, IClient client)
        {
            Name = categoryInfo.Name;
            // A null or empty display name falls back to the category's Name.
            DisplayName = string.IsNullOrEmpty(categoryInfo.DisplayName) ? categoryInfo.Name : categoryInfo.DisplayName;
            Icon = client.GetUriForFileRead(iconPath);
            IconMouseOver = client.GetUriForFileRead(BlockImageHelpers.ConstructMouseOverImagePath(iconPath));
            Categories = new List<ModeSelectorCategory>();
            Blocks = new List<ModeSelectorBlock>();
        }

        public ModeSelectorCategory(PolyGroup polyGroup, Stack<CategoryInfo> categoryStack, IClient client)
        {
            // The family prefix is tested before the interface prefix; a null or empty stack goes
            // to the normal path.
            if (categoryStack != null && categoryStack.Count>0 && categoryStack.Peek().Name.StartsWith(InternalBlockFamilyCategoryPrefix))
            {
                InitializeForInternalBlockFamilyCategory(categoryStack.Peek(), client);
            }
            else if (categoryStack != null && categoryStack.Count > 0 && categoryStack.Peek().Name.StartsWith(InternalBlockInterfaceCategoryPrefix))
            {
                InitializeForInternalBlockInterfaceCategory(categoryStack.Peek(), client);
            }
            else
            {
                InitializeForNormalCategory(polyGroup, categoryStack, client);
            }
            
        }

        void InitializeForNormalCategory(PolyGroup polyGroup, Stack<CategoryInfo> categoryStack, IClient client)
        {
            string iconPath = polyGroup.GetCategoryIconPath(categoryStack);
            var categoryInfo = GetCategoryInfo(polyGroup, categoryStack);
            Initialize(iconPath, categoryInfo, client);
        }

        /// <summary>
        /// With no stack entries, a category is made from the group's own name and display name;
        /// otherwise the top entry is used as is.
        /// </summary>
        internal static CategoryInfo GetCategoryInfo(PolyGroup polyGroup, Stack<CategoryInfo> categoryStack)
        {
            if (categoryStack == null || categoryStack.Count == 0)
            {
                return new CategoryInfo(polyGroup.Name, polyGroup.DisplayName);
            }
            return categoryStack.Peek();
        }
        


        public const string InternalBlockFamilyCategoryPrefix = "InternalBlockFamily_{C54E9151-B600-49E2-AA2E-4B66C0F735D3}_";
        void InitializeForInternalBlockFamilyCategory(CategoryInfo internalBlockFamilyCategory, IClient client)
        {
            // Strips the prefix and builds a builtin image name. For example, the stack from
            // GetBlockFamilyCategoryStack for a Sensor block holds the prefix plus "Sensor",
            // giving "BlockFamily_Sensor_Category.png".
            string imageFile = "BlockFamily_" + internalBlockFamilyCategory.Name.Substring(InternalBlockFamilyCategoryPrefix.Length) + "_Category.png";
            string iconPath = client.AbsolutizePath(System.IO.Path.Combine(Pseudopaths.BuiltinBlockImagesDirectory, imageFile));
            
            Initialize(iconPath, internalBlockFamilyCategory, client);
        }

        
        public const string InternalBlockInterfaceCategoryPrefix = "InternalBlockInterface_{C54E9151-B600-49E2-AA2E-4B66C0F735D3}_";
        void InitializeForInternalBlockInterfaceCategory(CategoryInfo internalBlockInterfaceCategory, IClient client)
        {
            // Uses the same scheme for interfaces: the prefix plus "Measure" gives
            // "BlockInterface_Measure_Category.png".
            string imageFile = "BlockInterface_" + internalBlockInterfaceCategory.Name.Substring(InternalBlockInterfaceCategoryPrefix.Length) + "_Category.png";
            string iconPath = client.AbsolutizePath(System.IO.Path.Combine(Pseudopaths.BuiltinBlockImagesDirectory, imageFile));

            Initialize(iconPath, internalBlockInterfaceCategory, client);
        }

        /// <summary>
        /// Five interfaces have localized names; any other value shows its enum name.
        /// </summary>
        public static string GetBlockInterfaceCategoryDisplayName(BlockInterface blockInterface)
        {
            switch (blockInterface)
            {
                case BlockInterface.Measure: return NationalInstruments.X3.Localization.Blocks.MeasureCategory;
                case BlockInterface.Compare: return NationalInstruments.X3.Localization.Blocks.CompareCategory;
                case BlockInterface.Change: return NationalInstruments.X3.Localization.Blocks.ChangeCategory;
                case BlockInterface.Calibrate: return NationalInstruments.X3.Localization.Blocks.CalibrateCategory;
                case BlockInterface.Update: return NationalInstruments.X3.Localization.Blocks.UpdateCategory;
                default: return blockInterface.ToString();
            }
            
        }
        
        /// <summary>
        /// Returns a one-entry stack whose name carries the interface prefix and the folded
        /// interface, so a Selector block lands in the Measure category. Custom and Calibrate get
        /// an empty stack.
        /// </summary>
        public static Stack<CategoryInfo> GetBlockInterfaceCategoryStack(BlockDefinition block)
        {
            if(block.BlockInterface != BlockInterface.Custom && block.BlockInterface != BlockInterface.Calibrate)
            {
                BlockInterface internalCategoryBlockInterface = GetCategoryBlockInterface(block);
                return new Stack<CategoryInfo>(new[]{new CategoryInfo(InternalBlockInterfaceCategoryPrefix + internalCategoryBlockInterface, GetBlockInterfaceCategoryDisplayName(internalCategoryBlockInterface))});  
            }
            else
            {
                return new Stack<CategoryInfo>(); //Custom blocks and calibrations are always shown
            }
        }

        /// <summary>
        /// Folds Selector, MultiMeasure and MultiMeasureSlice into Measure and passes every other
        /// interface through unchanged.
        /// </summary>
        public static BlockInterface GetCategoryBlockInterface(BlockDefinition block)
        {
            BlockInterface result;
            if (block.BlockInterface == BlockInterface.Selector || block.BlockInterface == BlockInterface.MultiMeasure || block.BlockInterface == BlockInterface.MultiMeasureSlice)
            {
                result = BlockInterface.Measure;
            }
            else
            {
                result = block.BlockInterface;
            }
            return result;
        }
        
        
        /// <summary>
        /// Only Sensor blocks get a family category, named with the family prefix plus the enum
        /// name, with the enum name also as display name.
        /// </summary>
        public static Stack<CategoryInfo> GetBlockFamilyCategoryStack(BlockDefinition block)
        {
            if (block.BlockFamily==BlockFamily.Sensor)
            {
                return new Stack<CategoryInfo>(new[]{new CategoryInfo(InternalBlockFamilyCategoryPrefix + block.BlockFamily, block.BlockFamily.ToString())});  
            }
            else
            {
                return new Stack<CategoryInfo>(); //Other types of blocks are always shown
            }
        }
        
        /// <summary>
        /// Appends at the end, so the list keeps insertion order.
        /// </summary>
        public static void AddBlockSorted(List<ModeSelectorBlock> list, ModeSelectorBlock block)
        {
            list.Add(block);
        }

        /// <summary>
        /// Appends at the end as well, keeping insertion order.
        /// </summary>
        public static void AddCategorySorted(List<ModeSelectorCategory> list, ModeSelectorCategory category)
        {
            list.Add(category);
        }
    }
}
