/*
 * Builds the system diagram's command and status images, each named by a file under one shared
 * resource folder. Two private factories make raster images at the small or large nine-grid
 * rasterization size, and a third makes vector sources from the folder in ResourceInfo.Prefix.
 * Each public field calls one factory once, when the static fields are initialized, and keeps the
 * resulting LazyRasterImage or LazyVectorSource for the class's lifetime. How and when an image is
 * actually loaded is up to those two types. Callers only read the fields.
 */
using NationalInstruments.MetaDiagram.Design;
using System.ComponentModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal static class SystemDiagramCommandImages
    {
        /// <summary>
        /// Builds a raster image at NineGridRasterizationSize.Small and passes this class's type to
        /// tie the image to it. The file name passed in is used as given, so it must match the
        /// resource's name in the folder exactly.
        /// </summary>
        private static LazyRasterImage CommandImageSmall(string rasterImageName)
        {
            // The folder literal repeats ResourceInfo.Prefix. If the folder is changed in one
            // place only, raster images and vector sources will be looked up in different folders.
            return new LazyRasterImage(typeof(SystemDiagramCommandImages), "SystemDiagram/Design/Images/Command", rasterImageName, NineGridRasterizationSize.Small);
        }

        /// <summary>
        /// Same as CommandImageSmall except for the size. The size comes from this choice of
        /// method, not from the file name.
        /// </summary>
        private static LazyRasterImage CommandImageLarge(string rasterImageName)
        {
            return new LazyRasterImage(typeof(SystemDiagramCommandImages), "SystemDiagram/Design/Images/Command", rasterImageName, NineGridRasterizationSize.Large);
        }

        /// <summary>
        /// Vector sources have no size argument here. Their size is carried only by the file name,
        /// for example the 16x16, 40x40 and 160x160 variants of CounterfeitHardware below.
        /// </summary>
        private static LazyVectorSource CreateVectorSource(string name)
        {
            return new LazyVectorSource(typeof(SystemDiagramCommandImages), ResourceInfo.Prefix, name);
        }

        /// <summary>
        /// Hides the nested class from editor member lists while keeping it usable. As a const,
        /// Prefix is copied into each caller when it is compiled, so a change only reaches callers
        /// that are rebuilt.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            public const string Prefix = "SystemDiagram/Design/Images/Command";
        }

        /// <summary>
        /// Static fields run their initializers in the order they appear, but each one depends only
        /// on a factory method and a constant, so reordering the fields is harmless. Most commands
        /// come as a pair, a Small field and a Large field, built from separate 16x16 and 32x32
        /// files.
        /// </summary>
        public static readonly LazyRasterImage RestartSystemSmall = CommandImageSmall("CMD_RestartSystemCommand_16x16.png");

        public static readonly LazyRasterImage RestartSystemLarge = CommandImageLarge("CMD_RestartSystemCommand_32x32.png");

        public static readonly LazyRasterImage FindInSystemExplorerLarge = CommandImageLarge("SE_32x32.xml");

        public static readonly LazyRasterImage RefreshSystemLarge = CommandImageLarge("RefreshChassis_32x32.xml");

        public static readonly LazyRasterImage RemoveHardwareLarge = CommandImageLarge("RightRail_Remove32x32.xml");

        public static readonly LazyRasterImage LaunchMaxSmall = CommandImageSmall("LaunchNiMax_16x16.png");

        public static readonly LazyRasterImage LaunchMaxLarge = CommandImageLarge("LaunchNiMax_32x32.png");

        /// <summary>
        /// LaunchMax has three forms: raster images at both sizes plus a 40x40 vector source.
        /// </summary>
        public static readonly LazyVectorSource LaunchMaxVector = CreateVectorSource("LaunchNiMax_40x40.xml");

        public static readonly LazyRasterImage SelfCalibrateHardwareSmall = CommandImageSmall("CMD_SelfCalibrateDeviceCommand_16x16.png");

        public static readonly LazyRasterImage SelfCalibrateHardwareLarge = CommandImageLarge("CMD_SelfCalibrateDeviceCommand_32x32.png");

        public static readonly LazyRasterImage ShowInSystemDiagramSmall = CommandImageSmall("FindInSystemDiagram_16x16.png");

        public static readonly LazyRasterImage ShowInSystemDiagramLarge = CommandImageLarge("FindInSystemDiagram_32x32.png");
        
        public static readonly LazyRasterImage HighlightInFilesLarge = CommandImageLarge("CMD_HighlightInFiles_32x32.png");

        public static readonly LazyRasterImage RenameToCustomLabelLarge = CommandImageLarge("CMD_RenameToCustomLabel_32x32.png");

        public static readonly LazyRasterImage OpenFrontPanelSmall = CommandImageSmall("CMD_OpenFrontPanel_16x16.png");
        
        public static readonly LazyRasterImage OpenFrontPanelLarge = CommandImageLarge("CMD_OpenFrontPanel_32x32.png");

        public static readonly LazyRasterImage FindReferencesLarge = CommandImageLarge("CMD_FindReferences_32x32.png");

        public static readonly LazyRasterImage AddCommentToSpecificDiagramSmall = CommandImageSmall("CreateComment16x16.png");
        
        /// <summary>
        /// Three vector sources for the same counterfeit-hardware icon at 16, 40 and 160 pixels,
        /// each from its own file, so callers choose a field by the display size they need.
        /// </summary>
        public static readonly LazyVectorSource CounterfeitHardwareIconSmall = CreateVectorSource("CounterfeitHardware_16x16.xml");

        public static readonly LazyVectorSource CounterfeitHardwareIconMedium = CreateVectorSource("CounterfeitHardware_40x40.xml");

        public static readonly LazyVectorSource CounterfeitHardwareIconLarge = CreateVectorSource("CounterfeitHardware_160x160.xml");

        public static readonly LazyRasterImage InfoSmall = CommandImageSmall("Info_16x16.png");

        /// <summary>
        /// Vector status icons: two for whether hardware matching is on, and three for the hardware
        /// detection mode.
        /// </summary>
        public static readonly LazyVectorSource HardwareMatchingEnabled = CreateVectorSource("Status_SyncEnabled16x16.xml");

        public static readonly LazyVectorSource HardwareMatchingDisabled = CreateVectorSource("Status_SyncDisabled16x16.xml");

        public static readonly LazyVectorSource HardwareDetectionAutomatic = CreateVectorSource("HardwareDetection_Automatic16x16.xml");

        public static readonly LazyVectorSource HardwareDetectionAssisted = CreateVectorSource("HardwareDetection_Assisted16x16.xml");

        public static readonly LazyVectorSource HardwareDetectionManual = CreateVectorSource("HardwareDetection_Manual16x16.xml");

        /// <summary>
        /// One vector icon for each hardware match state, including extra and missing hardware.
        /// Each field points to a separate 16x16 file.
        /// </summary>
        public static readonly LazyVectorSource MatchStateAutoSynchronizedMatch = CreateVectorSource("MatchState_AutoSynchronizedMatch16x16.xml");

        public static readonly LazyVectorSource MatchStateManuallySynchronizedMatch = CreateVectorSource("MatchState_ManuallySynchronizedMatch16x16.xml");

        public static readonly LazyVectorSource MatchStatePartialMatch = CreateVectorSource("MatchState_PartiallyMatched16x16.xml");

        public static readonly LazyVectorSource MatchStateNotMatched = CreateVectorSource("MatchState_NotMatched16x16.xml");

        public static readonly LazyVectorSource MatchStateExtraHardware = CreateVectorSource("Hardware_Extra16x16.xml");

        public static readonly LazyVectorSource MatchStateMissingHardware = CreateVectorSource("Hardware_Missing16x16.xml");

        public static readonly LazyRasterImage SetClockFrequencySmall = CommandImageSmall("CMD_SetClockFrequency_16x16.png");
        
        public static readonly LazyRasterImage SetClockFrequencyLarge = CommandImageLarge("CMD_SetClockFrequency_32x32.png");

        public static readonly LazyRasterImage SetClockPeriodSmall = CommandImageSmall("CMD_SetClockPeriod_16x16.png");

        public static readonly LazyRasterImage SetClockPeriodLarge = CommandImageLarge("CMD_SetClockPeriod_32x32.png");

        public static readonly LazyRasterImage StatusDialogLarge = CommandImageLarge("RightRail_Status32x32.xml");

        public static readonly LazyRasterImage DateTimeDialogLarge = CommandImageLarge("RightRail_DateTime32x32.xml");

        /// <summary>
        /// Here the raster helper is given .xml files. Only the file name and the size passed to
        /// LazyRasterImage differ from the other fields.
        /// </summary>
        public static readonly LazyRasterImage ShowAddHardwareDialogSmall = CommandImageSmall("PartsView_AddDevice_Small_96.xml");

        public static readonly LazyRasterImage ShowAddHardwareDialogLarge = CommandImageLarge("PartsView_AddDevice_Large_96.xml");

        public static readonly LazyRasterImage SwitchToDiagramViewSmall = CommandImageSmall("DiagramView_16x16.xml");

        public static readonly LazyRasterImage SwitchToTableViewSmall  = CommandImageSmall("TableView_16x16.xml");

        public static readonly LazyRasterImage SwitchToSplitViewSmall = CommandImageSmall("SplitView_16x16.png");

        public static readonly LazyRasterImage ResetHardwareSmall = CommandImageSmall("CMD_ResetDeviceCommand_16x16.png");

        public static readonly LazyRasterImage ResetHardwareLarge = CommandImageLarge("CMD_ResetDeviceCommand_32x32.png");

        public static readonly LazyRasterImage SelfTestHardwareSmall = CommandImageSmall("CMD_SelfTestDeviceCommand_16x16.png");

        public static readonly LazyRasterImage SelfTestHardwareLarge = CommandImageLarge("CMD_SelfTestDeviceCommand_32x32.png");

        /// <summary>
        /// These three parts-view images go through the large factory although their file names end
        /// in _16, so they are rasterized at the large size.
        /// </summary>
        public static readonly LazyRasterImage PartsViewFullyExpanded = CommandImageLarge("PartsViewFullyExpanded_16.png");
        
        public static readonly LazyRasterImage PartsViewEmptyHidden = CommandImageLarge("PartsViewEmptyHidden_16.png");

        public static readonly LazyRasterImage PartsViewMinimized = CommandImageLarge("PartsViewPortsOnly_16.png");
    }
}
