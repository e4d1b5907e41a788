// Stand-in for the data-logging program's core: small helpers the DAQmx provider's (371) view models call on the
// host, a command's parameter and a model element, written from those calls only.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Hmi.Core.Services
{
    public static class RunTimeServiceExtensions
    {
        /// <summary>A service of the running system the host exports, or null where it exports none.</summary>
        public static T GetRunTimeService<T>(this ICompositionHost host)
            where T : class => host.GetSharedExportedValueOrDefault<T>();
    }
}

namespace NationalInstruments.Core
{
    public static class ViewModelHostExtensions
    {
        /// <summary>Whether the project may not be edited: its configuration is locked while a test session runs.</summary>
        public static bool IsProjectLocked(this ICompositionHost host) =>
            host.GetSharedExportedValueOrDefault<ITestSessionConfigurationMediator>()?.IsLocked ?? false;

        /// <summary>Shows or hides the command's visual.</summary>
        public static void SetVisibility(this ICommandParameter parameter, bool visible)
        {
            parameter.Visible = visible;
        }

        /// <summary>The messages placed on the element.</summary>
        public static IEnumerable<MessageInfo> GetElementMessages(this Element element) =>
            element.GetMessages().Select(message => new MessageInfo(message, null)).ToList();
    }
}
