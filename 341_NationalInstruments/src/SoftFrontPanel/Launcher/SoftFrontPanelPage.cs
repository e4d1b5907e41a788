using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
    /// <summary>
    /// The Launch Page for SoftFrontPanel
    /// </summary>
    [Export(typeof(SoftFrontPanelPage))]
    internal sealed class SoftFrontPanelPage : BaseLauncherPageModel
    {
        /// <inheritdoc />
        public override string PageIdentifier { get; } = "{B9636140-1776-42FD-8D41-0A14B619073E}";
    }
}
