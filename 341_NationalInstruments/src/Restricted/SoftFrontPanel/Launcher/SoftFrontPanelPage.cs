/*
 * Gives the launcher page model a fixed identifier, held both as a string constant and as a parsed
 * Guid, so attribute metadata and runtime comparisons share one value.
 */
using NationalInstruments;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    [Export(typeof(SoftFrontPanelPage))]
    internal class SoftFrontPanelPage : BaseLauncherPageModel
    {
        public override string PageIdentifier { get; } = SystemDesignPageIdentifiers.MeasurementPanelsStringId;
    }

    internal static class SystemDesignPageIdentifiers
    {
        /// <summary>
        /// This must stay a valid GUID string, because the field below parses it in a static
        /// initializer and a malformed value would throw there.
        /// </summary>
        public const string MeasurementPanelsStringId = "{B9636140-1776-42FD-8D41-0A14B619073E}";
        public static readonly Guid MeasurementPanelsId = new Guid(MeasurementPanelsStringId);
    }
}
