/*
 * Provides base classes for read-only shell text items that report when the selected channels were
 * last calibrated. CanExecute does the work: it needs a ShellTextBlock visual and asks the
 * subclass for the selection's timestamps. It then sets the tooltip, and shows the item only when
 * at least one timestamp is valid. CalculatedWithTooltipTimestampCommand also labels the text
 * "Calculated" in italics, and its Execute does nothing.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class TimestampCommand : ShellSelectionCommand
    {
        protected abstract IEnumerable<DateTime> GetTimestamps(IEnumerable<IViewModel> selection);

        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Any other visual returns false and leaves tooltip and visibility untouched.
            if (!(parameter.AssociatedVisual is ShellTextBlock textPart))
            {
                return false;
            }

            IEnumerable<DateTime> timestamps = GetTimestamps(selection);

            bool anyValidTimestamp = timestamps.Any(timestamp => timestamp.IsValid());

            // The tooltip is cleared when no timestamp is valid, so text from an earlier selection
            // is not left behind.
            textPart.ToolTip = anyValidTimestamp ? GetTimestampString(timestamps) : null;

            parameter.SetVisibility(anyValidTimestamp);
            // True is returned even when the item is hidden; visibility alone decides whether it
            // appears.
            return true;
        }

        private static string GetTimestampString(IEnumerable<DateTime> timestamps)
        {
            // When the timestamps share one value, that time is shown. Otherwise counts are shown:
            // for example, three selected channels with two valid timestamps format as 2 and 3.
            if (timestamps.TryGetCommonValue(out var commonTimestamp))
            {
                // The shared timestamp is converted to local time and formatted with the current
                // culture's date and time pattern.
                var dateAndTime = commonTimestamp.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo);
                return LocalizedStrings.TimestampLastApplied + " " + dateAndTime;
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MultiselectChannelsCalibratedFormat, timestamps.Count(t => t.IsValid()), timestamps.Count());
            }
        }
    }

    internal abstract class CalculatedWithTooltipTimestampCommand : TimestampCommand
    {
        public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            base.AttachToVisual(visual, parameter, selection, host, site);

            // Only a text parameter can carry the label, so other parameter kinds keep the base
            // setup.
            if (!(parameter is TextCommandParameter textCommandParameter))
            {
                return;
            }

            textCommandParameter.Text = LocalizedStrings.Calculated;
            textCommandParameter.Italicize = true;
        }

        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
        }
    }
}
