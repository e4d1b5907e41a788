// Stand-in for the data-logging program's core: the active system's reflector and its rename helper, through which
// a channel's user alias rename reaches the objects that refer to channels by alias; written from the DAQmx provider's (371)
// and calculated-channel provider's (372) calls only.
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Hmi.Core.SystemReflection
{
    /// <summary>
    /// An object told when a user alias it refers to is renamed.
    /// </summary>
    public interface IRenameSubscriber
    {
        /// <summary>
        /// The aliases this subscriber refers to; null for every rename.
        /// </summary>
        Task<IList<string>> GetWatchedAliasesAsync();

        Task AliasRenamedAsync(string oldUserAlias, string newUserAlias);
    }

    /// <summary>
    /// An object told, inside the rename's transaction, when a user alias it refers to is renamed.
    /// </summary>
    public interface ITransactedRenameSubscriber
    {
        /// <summary>The aliases this subscriber refers to.</summary>
        IList<string> GetWatchedAliases();

        void AliasRenamed(string oldUserAlias, string newUserAlias);
    }

    /// <summary>
    /// Hands a user alias rename to each subscriber that watches the old alias (or every rename).
    /// </summary>
    public sealed class RenameHelper
    {
        private readonly List<IRenameSubscriber> _subscribers = new List<IRenameSubscriber>();

        public void SubscribeToRenames(IRenameSubscriber subscriber)
        {
            lock (_subscribers)
            {
                if (!_subscribers.Contains(subscriber))
                {
                    _subscribers.Add(subscriber);
                }
            }
        }

        public void UnsubscribeFromRenames(IRenameSubscriber subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(subscriber);
            }
        }

        public async Task UserAliasRenamedAsync(ICompositionHost host, string oldUserAlias, string newUserAlias)
        {
            IRenameSubscriber[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (var subscriber in subscribers)
            {
                var watchedAliases = await subscriber.GetWatchedAliasesAsync();
                if (watchedAliases == null || watchedAliases.Contains(oldUserAlias))
                {
                    await subscriber.AliasRenamedAsync(oldUserAlias, newUserAlias);
                }
            }
        }
    }

    /// <summary>
    /// What the host knows of the running system's nodes; here, its rename helper.
    /// </summary>
    public abstract partial class SystemReflector
    {
        private readonly RenameHelper _renameHelper = new RenameHelper();

        public RenameHelper GetRenameHelper() => _renameHelper;
    }

    public static class SystemReflectorHostExtensions
    {
        /// <summary>
        /// The active system's reflector: the processing-element framework's, one per host.
        /// </summary>
        public static SystemReflector ActiveSystemReflector(this ICompositionHost host) =>
            host.GetSharedExportedValue<ProcessingElementFrameworkReflector>();
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The reflector of a system built from processing-element models.
    /// </summary>
    [Export(typeof(ProcessingElementFrameworkReflector))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed partial class ProcessingElementFrameworkReflector : Hmi.Core.SystemReflection.SystemReflector
    {
    }
}
