/*
 * Chooses the range error message shown for a channel. A message from the combined min/max
 * category comes first; otherwise the message comes from the minimum or maximum category chosen by
 * the constructor's mode.
 */
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class RangeErrorBehavior : CompositeErrorMessageBehavior
	{
		internal enum Mode
		{
			Minimum,
			Maximum
		}

		private readonly Mode _mode;

		public RangeErrorBehavior(Mode mode)
		{
			_mode = mode;
		}

		protected override bool ShowMessagesAsErrors => true;

		protected override LumberjackMessage GetMessageFromChannel(SubsystemChannel channel, ShellSelectionCommand command)
		{
			LumberjackMessage message = GetMessageForCategory(channel, "DAQMinMaxErrorCategory");
			if (message != null) return message;
			
            // Example: with Mode.Maximum and no combined message, the first maximum-range message
            // is returned, or null if there is none.
            if (_mode == Mode.Maximum)
            {
                return GetMessageForCategory(channel, "DAQMaximumRangeErrorCategory");
            }
            else if (_mode == Mode.Minimum)
            {
                return GetMessageForCategory(channel, "DAQMinimumRangeErrorCategory");
            }
            return null;
		}

		private LumberjackMessage GetMessageForCategory(SubsystemChannel channel, string category)
		{
			// Only LumberjackMessage entries count; the first one in the category is returned, or
			// null when the category has none.
			return channel.GetMessagesForCategory(category).OfType<LumberjackMessage>().FirstOrDefault();
		}
	}
}
