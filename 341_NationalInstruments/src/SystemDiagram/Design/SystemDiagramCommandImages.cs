/*
 * Holds the images that System Designer commands use, as static fields that are each built once
 * when the class is first initialized. Three private factories pair a resource file name with this
 * type and the shared folder prefix. Two of them produce raster images at the small or large
 * nine-grid rasterization size, and the third produces a vector source. Callers read the fields
 * directly. Nothing here caches or builds anything beyond the fields themselves.
 */
using System.ComponentModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Each factory passes this class's type along with the prefix and file name, so every image is
    /// located relative to the same type and folder.
    /// </summary>
    internal static class SystemDiagramCommandImages
    {
        /// <summary>
        /// The size argument is fixed here, so the file name never sets the rasterization size. A
        /// field gets small or large only by which factory it calls.
        /// </summary>
        private static LazyRasterImage CommandImageSmall(string rasterImageName) => new LazyRasterImage(typeof(SystemDiagramCommandImages), ResourceInfo.Prefix, rasterImageName, NineGridRasterizationSize.Small);

        /// <summary>
        /// Same as the small factory but with the large rasterization size. Some commands pair a
        /// small and a large field, while others have only a large image.
        /// </summary>
        private static LazyRasterImage CommandImageLarge(string rasterImageName) => new LazyRasterImage(typeof(SystemDiagramCommandImages), ResourceInfo.Prefix, rasterImageName, NineGridRasterizationSize.Large);

        /// <summary>
        /// Unlike the raster factories, this passes no rasterization size, only the type, the
        /// prefix and the name.
        /// </summary>
        private static LazyVectorSource CreateVectorSource(string name) => new LazyVectorSource(typeof(SystemDiagramCommandImages), ResourceInfo.Prefix, name);

        /// <summary>
        /// Hidden from editor completion but still reachable in code. The prefix names the folder
        /// that every file name below is resolved under.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            /// <summary>
            /// A const, so the field initializers can use it wherever this nested class sits in the
            /// file. Changing it moves the lookup for every image here at once.
            /// </summary>
            public const string Prefix = "SystemDiagram/Design/Images/Command";
        }

        /// <summary>
        /// Fields are assigned during static initialization in declaration order. The raster
        /// factories take both .png and .xml names without telling them apart.
        /// </summary>
        public static readonly LazyRasterImage RestartSystemSmall = CommandImageSmall("CMD_RestartSystemCommand_16x16.png");
        public static readonly LazyRasterImage RestartSystemLarge = CommandImageLarge("CMD_RestartSystemCommand_32x32.png");
        public static readonly LazyRasterImage FindInLiveSystemLarge = CommandImageLarge("LiveSystem_32x32.xml");
        public static readonly LazyRasterImage RefreshContentLarge = CommandImageLarge("RefreshChassis_32x32.xml");
        public static readonly LazyRasterImage RemoveHardwareSmall = CommandImageSmall("RemoveHardware_16x16.xml");
        public static readonly LazyRasterImage RemoveHardwareLarge = CommandImageLarge("RemoveHardware_32x32.xml");
        public static readonly LazyRasterImage LaunchMaxSmall = CommandImageSmall("LaunchNiMax_16x16.png");
        public static readonly LazyRasterImage LaunchMaxLarge = CommandImageLarge("LaunchNiMax_32x32.png");
        /// <summary>
        /// LaunchNiMax has small and large raster fields plus this vector field, and each comes
        /// from a different file.
        /// </summary>
        public static readonly LazyVectorSource LaunchMaxVector = CreateVectorSource("LaunchNiMax_40x40.xml");
        public static readonly LazyRasterImage FormatDiskLargeImage = CommandImageLarge("RightRail_FormatDisk32x32.png");
        public static readonly LazyRasterImage ManageFeedsLargeImage = CommandImageLarge("ManageFeeds_32x32.png");
        public static readonly LazyRasterImage SetPasswordLarge = CommandImageLarge("Password_32x32.png");
        public static readonly LazyRasterImage SetPasswordSmall = CommandImageSmall("Password_16x16.png");
        /// <summary>
        /// This one is a vector source even though its file name carries a 32x32 size, so no
        /// rasterization size is attached.
        /// </summary>
        public static readonly LazyVectorSource IviConfigurationLarge = CreateVectorSource("ConfigureIVI_32x32.xml");
        public static readonly LazyRasterImage ExportConfigurationSmall = CommandImageSmall("ExportUpRightFromSquare_16x16.xml");
        public static readonly LazyRasterImage ExportConfigurationLarge = CommandImageLarge("ExportUpRightFromSquare_32x32.xml");
        public static readonly LazyRasterImage ImportConfigurationSmall = CommandImageSmall("ImportDownLeftIntoSquare_16x16.xml");
        public static readonly LazyRasterImage ImportConfigurationLarge = CommandImageLarge("ImportDownLeftIntoSquare_32x32.xml");
        public static readonly LazyRasterImage EditSmall = CommandImageSmall("Edit_16x16.xml");
        public static readonly LazyRasterImage EyeSmall = CommandImageSmall("Eye_16x16.xml");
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
        /// The three counterfeit-hardware sizes are separate vector files rather than one source,
        /// and all three go through the vector factory.
        /// </summary>
        public static readonly LazyVectorSource CounterfeitHardwareIconSmall = CreateVectorSource("CounterfeitHardware_16x16.xml");
        public static readonly LazyVectorSource CounterfeitHardwareIconMedium = CreateVectorSource("CounterfeitHardware_40x40.xml");
        public static readonly LazyVectorSource CounterfeitHardwareIconLarge = CreateVectorSource("CounterfeitHardware_160x160.xml");
        public static readonly LazyRasterImage HostnameSmall = CommandImageSmall("Pencil_16x16.xml");
        public static readonly LazyRasterImage InfoSmall = CommandImageSmall("Info_16x16.png");
        public static readonly LazyRasterImage FirmwareUpdateLarge = CommandImageLarge("UpdateFirmware_32x32.xml"); 
        public static readonly LazyRasterImage FirmwareEraseLarge = CommandImageLarge("EraseFirmware_32x27.xml");
        /// <summary>
        /// The status, detection and match-state icons from here through the missing-hardware entry
        /// are all vector sources.
        /// </summary>
        public static readonly LazyVectorSource HardwareMatchingEnabled = CreateVectorSource("Status_SyncEnabled16x16.xml");
        public static readonly LazyVectorSource HardwareMatchingDisabled = CreateVectorSource("Status_SyncDisabled16x16.xml");
        public static readonly LazyVectorSource HardwareDetectionAutomatic = CreateVectorSource("HardwareDetection_Automatic16x16.xml");
        public static readonly LazyVectorSource HardwareDetectionAssisted = CreateVectorSource("HardwareDetection_Assisted16x16.xml");
        public static readonly LazyVectorSource HardwareDetectionManual = CreateVectorSource("HardwareDetection_Manual16x16.xml");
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
        public static readonly LazyRasterImage ShowAddHardwareDialogSmall = CommandImageSmall("AddHardware_16x16.xml");
        public static readonly LazyRasterImage SwitchToDiagramViewSmall = CommandImageSmall("DiagramView_16x16.xml");
        public static readonly LazyRasterImage SwitchToTableViewSmall = CommandImageSmall("TableView_16x16.xml");
        public static readonly LazyRasterImage RefreshSystemCommandSmall = CommandImageSmall("RefreshSystem_16x16.xml");
        /// <summary>
        /// The file name carries no size suffix, so only the small factory sets its rasterization
        /// size.
        /// </summary>
        public static readonly LazyRasterImage RemoveXIcon = CommandImageSmall("Remove.xml");
        public static readonly LazyRasterImage ResetHardwareSmall = CommandImageSmall("CMD_ResetDeviceCommand_16x16.png");
        public static readonly LazyRasterImage ResetHardwareLarge = CommandImageLarge("CMD_ResetDeviceCommand_32x32.png");
        public static readonly LazyRasterImage SelfTestHardwareSmall = CommandImageSmall("CMD_SelfTestDeviceCommand_16x16.png");
        public static readonly LazyRasterImage SelfTestHardwareLarge = CommandImageLarge("CMD_SelfTestDeviceCommand_32x32.png");
        public static readonly LazyVectorSource TechnicalSupportReportLarge = CreateVectorSource("CustomTool_32.xml");
        /// <summary>
        /// These three parts-view fields go through the large factory, so the large rasterization
        /// size applies to them.
        /// </summary>
        public static readonly LazyRasterImage PartsViewFullyExpanded = CommandImageLarge("PartsViewFullyExpanded_16.png");
        public static readonly LazyRasterImage PartsViewEmptyHidden = CommandImageLarge("PartsViewEmptyHidden_16.png");
        public static readonly LazyRasterImage PartsViewMinimized = CommandImageLarge("PartsViewPortsOnly_16.png");
        public static readonly LazyRasterImage DeviceRoutesLarge = CommandImageLarge("DeviceRoutes_32x32.png");
    }
}
