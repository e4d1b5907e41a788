/*
 * Exported through MEF as a toolbar calibration context that pairs the bridge calibration section
 * command with the offset-null command.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IToolbarCalibrationCommandContext))]
    internal sealed class DocumentToolbarOffsetNullCommandContext : IToolbarCalibrationCommandContext
    {
        public ICommandEx SectionCommand => ToolbarCalibrationBridgeSectionCommand.Instance;
        /// <summary>
        /// Each read creates a new command instance, whereas the section command is a shared
        /// instance.
        /// </summary>
        public ICommandEx CalibrationCommand => new DocumentToolbarOffsetNullCommand();
    }
}
