/*
 * Registers the soft front panel subpage with the launcher. The export attribute places this
 * factory under a parent page id with weight 0.2. The factory creates its view model through Host
 * and its view as a SoftFrontPanelPageControl, and exposes the created subpage's Model as its own.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
    /// <summary>
    /// The ExportIdentifier metadata below is the same string as SoftFrontPanelPage.PageIdentifier,
    /// so the two must be changed together.
    /// </summary>
    [ExportSubpageFactory("{CAE9A952-83A3-4055-B413-D446F971A8F2}", 0.2)]
    [PartMetadata("ExportIdentifier", "{B9636140-1776-42FD-8D41-0A14B619073E}")]
    internal sealed class SoftFrontPanelPageFactory : ProjectsSubpageFactory
    {
        /// <inheritdoc />
        protected override ILauncherComponentizedPageViewModel CreateSubpage()
        {
            return Host.CreateInstance<SoftFrontPanelPluginPageViewModel>();
        }

        /// <inheritdoc />
        public override NationalInstruments.Core.PlatformVisual CreateView()
        {
            return new SoftFrontPanelPageControl();
        }
        
        /// <inheritdoc />
        public override ILauncherPageModel Model
        {
            get { return Subpage.Model; }
        }

        /// <inheritdoc />
        public override string NavigationText { get; } = LocalizedStrings.LauncherSoftFrontPanelTabHeader;

        #region Singleton Identifiers

        public override Guid Identifier { get; } = SystemDesignPageIdentifiers.SoftFrontPanelsId;

        #endregion
    }
}
