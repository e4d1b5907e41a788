/*
 * Describes one block mode and works out its identity, display names, picker visibility and icon
 * paths from its own settings and its owning PolyGroup. UniqueID ties these together: icon file
 * names are built from it, and ModeSelectorBlock exposes it as the block name. Long display names
 * join the interface category, the CategoryStack entries and the block's own name, and the full
 * form puts the group name first. The hardware classes below are plain holders of port and mode
 * data, filled in by their constructors or by setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.X3.Localization;


namespace NationalInstruments.X3.Model.Block
{
    public class BlockDefinition
    {
        public const string FlagNXTOnly = "NXTOnly";
        public const string FlagPBROnly = "PBROnly";
        public const string FlagEducationOnly = "EducationOnly";
        public const string FlagRetailOnly = "RetailOnly";
        public const string FlagDeveloperOnly = "DeveloperOnly";

        public const string ImplementHideInStandardPicker = "HideInStandardPicker";
        public const string ImplementWaitFor = "WaitFor";
        public const string ImplementCaseSelector = "CaseSelector";
        public const string ImplementLoopCondition = "LoopCondition";

        /// <summary>
        /// These group names are what ModeSelectorBlock passes for help linking in the Wait,
        /// LoopCondition and CaseSelector variants.
        /// </summary>
        public const string WaitForPolyGroupName = "Wait";
        public const string DataloggingPolyGroupName = "Datalogging";
        public const string CaseSelectorPolyGroupName = "CaseSelector";
        public const string LoopConditionPolyGroupName = "LoopCondition";

        public const string LEGOModuleName = "LEGO";

        public BlockDefinition(PolyGroup polyGroup)
        {
            PolyGroup = polyGroup;
            Flags = new List<string>();
            ParamInfoList = new List<ParamInfo>();
        }

        public string Mode { get; set; }
        public Stack<CategoryInfo> CategoryStack { get; set; } //This has to be mutable, as we set the internal mode category parts (family and interface) outside of the parser


        /// <summary>
        /// Used only by the fallback case of UniqueID, so a block without a Mode or PolyGroup name
        /// keeps the same random ID for the life of this instance.
        /// </summary>
        private string _dynamicUniqueID;
        /// <summary>
        /// Recomputed on every read. When Mode and PolyGroupName are both non-empty the ID is
        /// fixed: group "Motor" with mode "On" gives "PolyGroup_Motor_Mode_On". Otherwise a GUID
        /// string is created once and reused. Setting Mode later switches the ID from the GUID to
        /// the fixed form, which also changes every icon path built from it.
        /// </summary>
        public string UniqueID 
        { 
            get
            {
                if (!string.IsNullOrEmpty(Mode) && !string.IsNullOrEmpty(PolyGroupName))
                {
                    return "PolyGroup_" + PolyGroupName + "_Mode_" + Mode; //this MUST use _ not . since uniqueIDs are used for file names.
                }
                if (_dynamicUniqueID == null)
                {
                    _dynamicUniqueID = Guid.NewGuid().ToString();
                }
                return _dynamicUniqueID;
            }
        }
       
        public string DisplayName { get; set; }
        public string ShortDisplayName { get; set; }

        /// <summary>
        /// Builds the name parts shared by both long display names, in this order: the interface
        /// category name (skipped for Custom), then each CategoryStack entry, then DisplayName
        /// unless the family is My or the name is marked redundant. CategoryStack must be non-null
        /// here, since foreach on a null stack throws.
        /// </summary>
        List<string> GetLongDisplayNameWithoutPolyGroupElementsCore()
        {
            var displayNameList = new List<string>();

            // Selector, MultiMeasure and MultiMeasureSlice are folded into Measure, so those
            // blocks show the Measure category name.
            var internalCategoryBlockInterface = ModeSelectorCategory.GetCategoryBlockInterface(this);
            if (internalCategoryBlockInterface != BlockInterface.Custom)
            {
                displayNameList.Add(ModeSelectorCategory.GetBlockInterfaceCategoryDisplayName(internalCategoryBlockInterface));
            }

            // Stack<T> enumerates from the most recently pushed entry down, so the top category
            // comes first.
            foreach (var category in CategoryStack)
            {
                displayNameList.Add(category.DisplayName);
            }

            if (PolyGroup.BlockFamily != BlockFamily.My && RedundantDisplayName == false)
            {
                displayNameList.Add(DisplayName);
            }

            return displayNameList;
        }

        public string LongDisplayNameWithoutPolyGroup
        {
            get
            {
                var displayNameList = GetLongDisplayNameWithoutPolyGroupElementsCore();

                // An empty list means there is no interface part, there are no categories and
                // DisplayName is suppressed. LongDisplayName then reduces to the PolyGroup display
                // name alone, so that is what is returned.
                if (!displayNameList.Any())
                {
                    return LongDisplayName;
                }
                else
                {
                    return string.Join(Blocks.BlockLongDisplayNameSeparator, displayNameList);
                }
            }
        }

        public string LongDisplayName
        {
            get
            {
                var displayNameList = GetLongDisplayNameWithoutPolyGroupElementsCore();

                // The group name goes first. For example, parts [Measure, Color] with group
                // "Sensor" join to Sensor, Measure, Color using BlockLongDisplayNameSeparator.
                displayNameList.Insert(0, PolyGroup.DisplayName);

                return string.Join(Blocks.BlockLongDisplayNameSeparator, displayNameList);
            }
        }

        public bool RedundantDisplayName { get; set; }

        public string Description { get; set; }
        public string LinkOverride { get; set; }

        public Dictionary<string, Tuple<string, string>> FlowContextHelp { get; set; }

        public ReferenceType ReferenceType { get; set; }
        public string ReferenceName { get; set; }
        public ReferenceSubType ReferenceSubType { get; set; }
        public BlockInterface BlockInterface { get; set; }
        public List<string> Flags { get; set; }
        public HardwarePageTreatment HardwarePageTreatment { get; set; }

        /// <summary>
        /// True only when three things hold: the block is not excluded from the hardware page, it
        /// has hardware mode data, and its interface is Measure, MultiMeasureSlice or Selector.
        /// </summary>
        public bool ShowInHardwarePage
        {
            get
            {
                return HardwarePageTreatment != HardwarePageTreatment.Exclude
                    && HardwareModeInfo != null
                    && (BlockInterface == BlockInterface.Measure
                        || BlockInterface == BlockInterface.MultiMeasureSlice
                        || BlockInterface == BlockInterface.Selector);
            }
        }

        /// <summary>
        /// Decides whether this block appears in a given picker variant, judged by its interface,
        /// its hardware page treatment and its group's hardware.
        /// </summary>
        public bool GetShowInBlockVariant(BlockVariant blockVariant)
        {
            var willShowInHardwarePage = blockVariant == BlockVariant.HWPageManualInput || blockVariant == BlockVariant.HWPageManualOutput;
            // Blocks marked Only for the hardware page are hidden from every variant except the
            // two hardware page ones.
            if (!willShowInHardwarePage && HardwarePageTreatment == HardwarePageTreatment.Only)
            {
                return false;
            }
            
            switch (blockVariant)
            {
                // The normal picker leaves out Change, Update and MultiMeasureSlice blocks.
                case BlockVariant.Normal:
                    return BlockInterface != BlockInterface.Change
                        && BlockInterface != BlockInterface.Update
                        && !(BlockInterface == BlockInterface.MultiMeasureSlice);

                case BlockVariant.CaseSelector:
                    return (BlockInterface == BlockInterface.Selector || BlockInterface == BlockInterface.Compare);

                case BlockVariant.LoopCondition:
                    return (BlockInterface == BlockInterface.Compare);

                case BlockVariant.Wait:
                    return (BlockInterface == BlockInterface.Compare || BlockInterface == BlockInterface.Change || BlockInterface == BlockInterface.Update);
                
                // Both hardware page variants need ShowInHardwarePage and group hardware whose
                // direction matches the variant.
                case BlockVariant.HWPageManualInput:
                    return (PolyGroup.Hardware != null && ShowInHardwarePage && PolyGroup.Hardware.Direction == PortDirection.Input);
         
                case BlockVariant.HWPageManualOutput:
                    return (PolyGroup.Hardware != null && ShowInHardwarePage && PolyGroup.Hardware.Direction == PortDirection.Output);

                // The datalogger does not consult ShowInHardwarePage or HardwarePageTreatment. It
                // needs group hardware, a Measure, MultiMeasureSlice or Selector interface, and
                // the Sensor family.
                case BlockVariant.Datalogger:
                    return (PolyGroup.Hardware != null && ((BlockInterface == BlockInterface.Measure || BlockInterface == BlockInterface.MultiMeasureSlice || BlockInterface == BlockInterface.Selector) && PolyGroup.BlockFamily == BlockFamily.Sensor)); 
                    
                // Any variant not listed hides the block.
                default:
                    return false;
            }
        }
        
        private string _nonDefaultBlockIconPath;
        /// <summary>
        /// A null or empty path here leaves BlockIconPath on its UniqueID-based default.
        /// </summary>
        public void SetNonDefaultBlockIconPath(string nonDefaultBlockIconPath)
        {
            _nonDefaultBlockIconPath = nonDefaultBlockIconPath;
        }

        /// <summary>
        /// Resolves a file name built from UniqueID and the suffix against the group's defining
        /// editor definition path; suffix Diagram gives "PolyGroup_Motor_Mode_On_Diagram.png" for
        /// the ID above. A block on the GUID fallback gets a name built from that random ID.
        /// </summary>
        private string ConstructBlockIconVariantPath(string suffix)
        {
            return BlockCollectionParserCore.GetImageAbsolutePathNoBuiltin(PolyGroup.DefiningEditorDefinitionPath, UniqueID + "_" + suffix + ".png");
        }

        public string BlockIconPath
        {
            get
            {
                // Only the diagram icon honours the override; the poly, hardware and palette mode
                // variants are always built from UniqueID.
                if (!string.IsNullOrEmpty(_nonDefaultBlockIconPath))
                {
                    return _nonDefaultBlockIconPath;
                }
                return ConstructBlockIconVariantPath("Diagram");
            }
        }

        public string BlockIconWithPolyPath
        {
            get
            {
                return ConstructBlockIconVariantPath("PolyDiagram");
            }
        }

        public string BlockIconWithHardwarePath
        {
            get
            {
                return ConstructBlockIconVariantPath("Hardware");
            }
        }

        public string PaletteIcon
        {
            get
            {
                // Taken from the group rather than built from this block's UniqueID.
                return PolyGroup.GetPaletteIconPath();
            }
        }

        public string PaletteModeIcon
        {
            get
            {
                return ConstructBlockIconVariantPath("Palette");
            }
        }

        public PaletteInfo PaletteInfo { get; set; }

        /// <summary>
        /// Set only by the constructor, which stores whatever it is given. PolyGroupName and
        /// BlockFamily guard against null, while the display names, visibility checks and icon
        /// paths read it directly.
        /// </summary>
        public PolyGroup PolyGroup { get; private set; }
        public string PolyGroupName
        {
            get
            {
                if (PolyGroup == null)
                {
                    return null;
                }
                return PolyGroup.Name;
            }
        }

        /// <summary>
        /// If the group hasn't been initialized, then the blockFamily will always return undefined.
        /// </summary>
        public BlockFamily BlockFamily
        {
            get
            {
                if (PolyGroup == null)
                {
                    return BlockFamily.Undefined;
                }
                return PolyGroup.BlockFamily;
            }
        }
        
        public List<ParamInfo> ParamInfoList { get; set; }
        
        public string Hardware { get; set; }
        public NEWHardwareModeInfo HardwareModeInfo { get; set; }
    }

    public class HardwareDefinition
    {
        public string Name { get; set; }
        public string Label { get; set; } //This may need a localized string embedded
        public string Target { get; set; }
        public string Direction { get; set; }
        public string AutoID { get; set; } //not set for standard modes

        public string HardwareIconPath { get; set; }
        public string ActivityHardwareIconPath { get; set; }
        public SolidColorBrush Color { get; set; }

        public double RangeScaleMin { get; set; }
        public double RangeScaleMax { get; set; }

        public List<HardwareModeInfo> ModeInfoList { get; set; }

        /// <summary>
        /// Starts with an empty mode list and a white brush, so readers never see null for these.
        /// </summary>
        public HardwareDefinition()
        {
            ModeInfoList = new List<HardwareModeInfo>();
            Color = new SolidColorBrush(Colors.White);
        }
    }

    //This is for the new HW page.
    public class NEWHardwareDefinition
    {
        public PortDirection Direction { get; set; }

        public List<string> OtherAutoIDs { get; set; }
        public string EV3AutoID { get; set; }
        public string NXTPlotColor { get; set; }
        public string EV3PlotColor { get; set; }

        //For completing broken modes
        public List<string> AlternativePolyGroupNames { get; set; }
        public List<string> Units { get; set; }

        //for Legacy Interpretation
        public string DefaultPort { get; set; }

        /// <summary>
        /// Both plot colors start with the same default string and the three lists start empty, so
        /// callers can add to them without null checks.
        /// </summary>
        public NEWHardwareDefinition()
        {
            NXTPlotColor = "#FFFFFFFF";
            EV3PlotColor = "#FFFFFFFF";
            OtherAutoIDs = new List<string>();
            AlternativePolyGroupNames = new List<string>();
            Units = new List<string>();
        }
    }

    public class HardwareModeInfo
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Outside code can only build a mode through the three-argument constructor.
        /// </summary>
        private HardwareModeInfo()
        {
        }
        public HardwareModeInfo(string name, int id, string unit)
        {
            Name = name;
            ID = id;
            Unit = unit;
        }
    }

    public class NEWHardwareModeInfo
    {
        public string Name { get; set; }
        public string AlternativeName { get; set; }
        public int ID { get; set; }
        public string Unit { get; set; }
        public double RangeMin { get; set; }
        public double RangeMax { get; set; }
        public bool IsAccumulator { get; set; }

        public int DataloggingModeID { get; set; }
        public int DataloggingDatasetIndex { get; set; }

        private NEWHardwareModeInfo()
        {
        }
        public NEWHardwareModeInfo(string name, string alternativeName, int id, string unit, double rangeMin, double rangeMax, bool isAccumulator, int dataloggingModeID, int dataloggingDatasetIndex)
        {
            Name = name;
            AlternativeName = alternativeName;
            ID = id;
            Unit = unit;
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            IsAccumulator = isAccumulator;
            DataloggingModeID = dataloggingModeID;
            DataloggingDatasetIndex = dataloggingDatasetIndex;
        }
    }
}
