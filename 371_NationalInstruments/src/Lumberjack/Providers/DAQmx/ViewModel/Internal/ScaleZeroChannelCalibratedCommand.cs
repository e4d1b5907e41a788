/*
 * Supplies the timestamp of the last zero channel operation for each selected scale. Each selected
 * view model's model is kept only if it is a ZeroedYInterceptPropertyModel, and its
 * LastZeroChannelTimestamp is passed to the base timestamp command. Unlike the other timestamp
 * commands shown, this one also sets a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ScaleZeroChannelCalibratedCommand : CalculatedWithTooltipTimestampCommand
    {
        #region Singleton

        public static ISelectionCommand Instance => _instance.Value;

        private ScaleZeroChannelCalibratedCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:ScaleZeroChannelTimestampCommand";
            LabelTitle = Resources.LocalizedStrings.TimestampLastApplied;
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new ScaleZeroChannelCalibratedCommand());

        /// <summary>
        /// OfType skips models that are null or of another type, so a selection without zeroed
        /// scale models gives an empty sequence. The query is deferred and re-reads the models each
        /// time it is enumerated.
        /// </summary>
        protected override IEnumerable<DateTime> GetTimestamps(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(vm => vm.Model)
                    .OfType<ZeroedYInterceptPropertyModel>()
                        .Select(m => m.LastZeroChannelTimestamp);
        }
        #endregion
    }
}
