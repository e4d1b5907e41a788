/*
 * Reports the mixed input/output error once per affected module. TryHandleError accepts only
 * MixedIOCode, then gathers the distinct modules of the task's active channels for which Is9375
 * holds and which have at least one configured input and one configured output adapter. If none
 * qualify, it returns false even though the code matched. Each qualifying module gets its own
 * report listing the user aliases of its configured channel adapters.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Provides handling for the specific error which includes trying to configure input and output channels.
    /// </summary>
    internal sealed class ResourceReservation9375Handler : ErrorHandler
    {
        /// <summary>
        /// Possible reason(s): You cannot have any mixed IO channels in a task on the 9375.
        /// </summary>
        private const int MixedIOCode = -201105;

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            if (code != MixedIOCode)
            {
                return false;
            }

            // Distinct yields one report per module even when several active channels share it;
            // the query is deferred, so Any and the foreach each run it again.
            var modules = taskController.ActiveChannels.Select(c => c.ModuleModel).Distinct().Where(DAQmxModuleModelExtensions.Is9375).Where(InputAndOutputConfigured);

            if (!modules.Any())
            {
                return false;
            }

            foreach (var module in modules)
            {
                // Lists every configured adapter on the module, not just the task's active
                // channels, and uses UserAlias rather than FullName.
                var chans = module.ChannelAdapters.Where(channel => channel.Configured).Select(channel => channel.UserAlias);

                var errorMessageInfo = new ErrorMessageInfo
                {
                    ErrorMessage = LocalizedStrings.MixedIOErrorString,
                    ErrorCode = code
                };

                errorMessageInfo.ChannelNames.AddRange(chans);
                ReportDAQError(host, element, taskController, errorCategory, errorMessageInfo, messageSeverity, context);
            }

            return true;
        }

        /// <summary>
        /// Both sides must hold; a module with no configured input returns false without checking
        /// its outputs.
        /// </summary>
        private static bool InputAndOutputConfigured(DAQmxModuleModel module)
        {
            if (module.InputChannelAdapters.Any(c => c.Configured))
            {
                return module.OutputChannelAdapters.Any(c => c.Configured);
            }

            return false;
        }
    }
}
