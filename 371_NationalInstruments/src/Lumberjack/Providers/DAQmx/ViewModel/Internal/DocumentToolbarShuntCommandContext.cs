/*
 * MEF-exported context that pairs the shared bridge section command with the shunt calibration
 * command.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	[Export(typeof(IToolbarCalibrationCommandContext))]
    internal sealed class DocumentToolbarShuntCommandContext : IToolbarCalibrationCommandContext
    {
        public ICommandEx SectionCommand => ToolbarCalibrationBridgeSectionCommand.Instance;

        /// <summary>
        /// Each read of this property builds a new DocumentToolbarShuntCommand.
        /// </summary>
        public ICommandEx CalibrationCommand => new DocumentToolbarShuntCommand();
    }
}
