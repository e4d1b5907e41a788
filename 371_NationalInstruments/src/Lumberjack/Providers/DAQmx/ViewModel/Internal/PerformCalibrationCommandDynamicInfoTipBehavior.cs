/*
 * Picks the info tip state for a perform-calibration command. It returns one state while
 * calibration mode is on and another when any selected input channel fails the supplied calibrate
 * test; otherwise it returns the default state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class PerformCalibrationCommandDynamicInfoTipBehavior : DynamicInfoTipCommandBehavior
    {
        /// <summary>
        /// Per-channel test supplied by the owning command; it decides which selected channels
        /// count as having errors.
        /// </summary>
        private readonly Func<InputChannelViewModel, bool> _canCalibrate;

        public const string CalibrationModeEnabledInfoTipState = "CalibrationModeEnabled";
        public const string SelectionHasErrorsInfoTipState = "SelectionHasErrors";

        public PerformCalibrationCommandDynamicInfoTipBehavior(Func<InputChannelViewModel, bool> canCalibrate)
        {
            _canCalibrate = canCalibrate;
        }

        public override string GetInfoTipState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A null envoy service counts as calibration mode being off.
            if (host.GetCalibrationModeEnvoyService()?.IsCalibrationModeEnabled == true)
            {
                return CalibrationModeEnabledInfoTipState;
            }

            var viewModel = site.GetTableViewModel();
            // All returns true for an empty selection, so having no selected input channels gives
            // the default state.
            if (!viewModel.GetSelectedChannelsOfType<InputChannelViewModel>().All(_canCalibrate))
            {
                return SelectionHasErrorsInfoTipState;
            }
            return DefaultInfoTipState;
        }
    }
}
