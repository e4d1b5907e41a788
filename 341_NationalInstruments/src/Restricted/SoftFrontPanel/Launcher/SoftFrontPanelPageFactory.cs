/*
 * Registers a launcher subpage whose Guid and export metadata both come from the shared
 * measurement-panels constant, so the factory and the page agree on one identifier. When asked, it
 * creates the subpage view model through the host and builds a separate view control. Its Model
 * reads through Subpage, so it only works once Subpage holds a value.
 */
using NationalInstruments.Shell.Launcher.View;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    [ExportSubpageFactory("{CAE9A952-83A3-4055-B413-D446F971A8F2}", 0.2)]
    [PartMetadata("ExportIdentifier", SystemDesignPageIdentifiers.MeasurementPanelsStringId)]
    internal class SoftFrontPanelPageFactory : ProjectsSubpageFactory
    {
        public override Guid Identifier => SystemDesignPageIdentifiers.MeasurementPanelsId;

        public override string NavigationText { get; } = NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.LauncherSoftFrontPanelTabHeader;

        /// <inheritdoc />
        protected override ILauncherComponentizedPageViewModel CreateSubpage()
        {
            // The view model is created through Host, unlike the view below, which is constructed
            // directly.
            return Host.CreateInstance<SoftFrontPanelPluginPageViewModel>();
        }

        /// <inheritdoc />
        protected override NationalInstruments.Core.PlatformVisual CreateView()
        {
            return new SoftFrontPanelPageControl();
        }

        /// <inheritdoc />
        public override Shell.Launcher.Model.ILauncherPageModel Model
        {
            get { return Subpage.Model; }
        }
    }
}
