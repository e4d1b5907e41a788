/*
 * Base for shell commands that scan the project for TEDS: each gets a fixed weight of 0.2, and
 * subclasses can call a visibility check that needs a non-null host.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class ScanProjectForTedsCommandBase : ShellCommandInstance
    {
        protected const double CommandWeight = 0.2;

        protected ScanProjectForTedsCommandBase()
        {
            Weight = CommandWeight;
        }

        protected bool ShouldCommandBeVisible(ICompositionHost host)
        {
            if (host == null)
            {
                return false;
            }
            // Any stops at the first requester that can scan, and gives false when the host yields
            // no requesters.
            return host.AllTedsScanRequesters().Any(r => r.CanRequestTedsScan);
        }
    }
}
