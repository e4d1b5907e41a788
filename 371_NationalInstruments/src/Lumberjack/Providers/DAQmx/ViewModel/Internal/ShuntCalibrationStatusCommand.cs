using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Shell;
using System;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Calibration toolbar status for shunt calibration, with its own in-progress, success and
    /// failure texts.
    /// </summary>
    internal class ShuntCalibrationStatusCommand : CalibrationStatusCommand
    {
        public const string CommandId = "NI.CalibrationToolBarCommands:ShuntCalibrationStatus";

        public ShuntCalibrationStatusCommand(ICompositionHost host) : base(host)
        {
            UniqueId = CommandId;

            // Add dynamic behavior to bridge sensors that failed shunt calculation to show text for failure
            var stateToInfoTip = new Dictionary<string, string>()
            {
                { "Failed", LocalizedStrings.CalculationFailed }
            };

            this.AddBehavior(new CalibrationStatusDynamicInfoTipBehavior(this, stateToInfoTip));
        }

        /// <summary>
        /// Gets the text displayed while calibration status is being calculated.
        /// </summary>
        protected override string InProgressText => Lumberjack.Core.Resources.LocalizedStrings.CalculatingChannels;

        /// <summary>
        /// Gets the text displayed when background calculation is successful.
        /// </summary>
        protected override string SuccessText => Lumberjack.Core.Resources.LocalizedStrings.CalculationSuccessful;

        /// <summary>
        /// Gets the text displayed when background calculation has failed for N (at 
        /// least one) channels.
        /// </summary>
        protected override string FailureText => Lumberjack.Core.Resources.LocalizedStrings.NCalculationsFailed;
        
        /// <inheritdoc/>
        public override int FailedChannelCount => 

            Host.ActivePefSystemManager().AllChannels
                .OfType<InputChannelModel>()
                .Select(c => c.SensorModel)
                .OfType<BridgeSensorModel>()
                .Count(m => m.HasCalculatedShuntGain && !m.IsCalculatedShuntGainInRange);
    }
}
