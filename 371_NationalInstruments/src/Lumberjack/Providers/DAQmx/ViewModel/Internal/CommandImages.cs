/*
 * Loads the images used by DAQmx commands into shared static fields, so each one is read from
 * resources once and reused by every command that asks for it. Each image is found by pairing a
 * relative resource path with a command type given to ResourceHelpers.LoadImage. Both PNG and XML
 * resources are loaded this way.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Class used to access and cache common images used in DAQmx commands.
    /// </summary>
    public static class CommandImages
    {
        /// <summary>
        /// Wrapped in NineGridData rather than loaded as a plain image, so the separator can be
        /// stretched as a nine-grid.
        /// </summary>
        internal static NineGridData MinMaxSeparatorImage = new NineGridData { ImageSource = ResourceHelpers.LoadImage(typeof(SetMinMaxSeparatorCommand), @"Resources/Separator.png") };

        /// <summary>
        /// The manual, auto and mixed images are the three states of the hardware-range command;
        /// mixed serves a selection whose channels disagree.
        /// </summary>
        internal static PlatformImage ManualHardwareRangeImage = ResourceHelpers.LoadImage(typeof(SetAutoHardwareRangeCommand), @"Resources/Manual.xml");

        internal static PlatformImage AutoHardwareRangeImage = ResourceHelpers.LoadImage(typeof(SetAutoHardwareRangeCommand), @"Resources/Auto.xml");

        internal static PlatformImage MixedHardwareRangeImage = ResourceHelpers.LoadImage(typeof(SetAutoHardwareRangeCommand), @"Resources/MixedState.xml");

        internal static PlatformImage ModuleMenuSmallImage = ResourceHelpers.LoadImage(typeof(GroupHeaderMenuCommand), @"Resources/ModuleMenu_16x16.png");

        internal static PlatformImage SetSensorPropertiesImage = ResourceHelpers.LoadImage(typeof(GroupHeaderMenuCommand), @"Resources/EditCell.png");

        internal static PlatformImage SetLineDirectionImage = ResourceHelpers.LoadImage(typeof(GroupHeaderMenuCommand), @"Resources/LineDirection_16x16.png");

        /// <summary>
        /// The resource file name contains spaces; the path must match it exactly, spaces included.
        /// </summary>
        internal static PlatformImage ResetInitialValueImage = ResourceHelpers.LoadImage(typeof(ResetInitialValueCommand), @"Resources/Reset Counter.xml");

        internal static PlatformImage ShowInMaxSmallImage = ResourceHelpers.LoadImage(typeof(ShowInMaxCommand), @"Resources/LaunchNiMax_16x16.png");

        internal static PlatformImage ScanForTedsImage = ResourceHelpers.LoadImage(typeof(ScanProjectForTedsCommand), @"Resources/ScanForTeds_16x16.png");

        internal static PlatformImage ZeroChannelImage = ResourceHelpers.LoadImage(typeof(SetScaleZeroChannelCommand), @"Resources/Zero Channel.xml");

        internal static PlatformImage CalibrationFromAverageImage = ResourceHelpers.LoadImage(typeof(TwoPointScaleCalibrationCommand), @"Resources/From Average.xml");

        internal static PlatformImage SampleRateSmallImage = ResourceHelpers.LoadImage(typeof(ConfigureSampleRatesCommand), @"Resources/SetAcquisitionRate.png");

        internal static PlatformImage PinoutSmallImage = ResourceHelpers.LoadImage(typeof(PinoutCommand), @"Resources/Pinout.png");

        /// <summary>
        /// These two load no resource here; they reuse images already held by IconImageExporter.
        /// </summary>
        internal static PlatformImage ModuleRemoveSmallImage = IconImageExporter.RemoveSmallImage;

        internal static PlatformImage ModuleReassignSmallImage = IconImageExporter.ReassignSmallImage;
    }
}
