/*
 * Finds the DAQmx processing element model among the host's channel providers, creating and
 * registering one when none exists, and answers state queries about the test session and TEDS
 * scans. Both get-or-create paths first search the providers through
 * GetDAQmxProcessingElementModel. On a miss, they build a model from the provider type looked up
 * by a fixed identifier string and add it inside a user transaction on the active subsystem owner.
 * The TEDS queries reach the observer service through the channel specification envoy. They fall
 * back to false or an empty list when the host, the envoy or the service is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using Element = NationalInstruments.SourceModel.Element;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Lumberjack.Providers.DAQmx.Services;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal static class CompositionHostExtensions
    {
        #region Internal Members
        /// <summary>
        /// The result can still be null: creation returns null when there is no active processing
        /// element subsystem owner.
        /// </summary>
        internal static DAQmxProcessingElementModel GetOrCreateProcessingElementModel(this ICompositionHost host)
        {
            var providerModel = host.GetProcessingElementModel();
            if (providerModel != null)
            {
                return providerModel;
            }

            return host.CreateProcessingElementModel();
        }

        /// <summary>
        /// Only the lookup is awaited; a miss falls through to the same synchronous creation as the
        /// non-async variant, so it can also return null.
        /// </summary>
        internal static async Task<DAQmxProcessingElementModel> GetOrCreateProcessingElementModelAsync(this ICompositionHost host)
        {
            var providerModel = await host.GetProcessingElementModelAsync();
            if (providerModel != null)
            {
                return providerModel;
            }

            return host.CreateProcessingElementModel();
        }
        #endregion

        #region Private Members
        /// <summary>
        /// The model is created before the owner check, so when no active owner exists the new
        /// model is dropped and null is returned without touching any transaction.
        /// </summary>
        private static DAQmxProcessingElementModel CreateProcessingElementModel(this ICompositionHost host)
        {
            IProcessingElementModelType type = Core.ProcessingElementManagerFramework.ProcessingElementManagerFrameworkExtensions.GetProviderType(host, "C6A2EF5B-EDF9-4467-BCCC-948A42171B1D");
            // The direct cast throws InvalidCastException if the provider type creates some other
            // model type.
            var providerModel = (DAQmxProcessingElementModel)type.CreateProcessingElementModel();

            if (NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.GetActiveChannelProcessingElementSubsystemOwner(host) == null)
            {
                return null;
            }

            // The owner is cast to Element to reach its TransactionManager, so an owner of another
            // type makes this cast throw.
            using (var transaction = ((Element)NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.GetActiveChannelProcessingElementSubsystemOwner(host)).TransactionManager.BeginTransaction("add PE model", SourceModel.TransactionPurpose.User))
            {
                // The provider is added at once, and the same AddChannelProvider call is also
                // attached to the owner as an anonymous post-transaction side effect.
                NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.AddChannelProvider(host, providerModel);
                ((Element)NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.GetActiveChannelProcessingElementSubsystemOwner(host)).TransactionManager.AttachAnonymousPostTransactionSideEffect(NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.GetActiveChannelProcessingElementSubsystemOwner(host), () => NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.AddChannelProvider(host, providerModel));
                transaction.Commit();
            }

            return providerModel;
        }

        /// <summary>
        /// Returns null when no channel provider is a DAQmx model; nothing is created here.
        /// </summary>
        internal static DAQmxProcessingElementModel GetProcessingElementModel(this ICompositionHost host)
        {
            return GetDAQmxProcessingElementModel(host.GetChannelProviders());
        }

        internal static async Task<DAQmxProcessingElementModel> GetProcessingElementModelAsync(this ICompositionHost host)
        {
            var providers = await host.GetChannelProvidersAsync();

            return GetDAQmxProcessingElementModel(providers);
        }

        /// <summary>
        /// Only the Started state counts as running; every other TestSessionState gives false.
        /// </summary>
        internal static bool IsTestSessionRunning(this ICompositionHost host)
        {
            var teststsession = host.GetSharedExportedValue<ITestSession>();
            return teststsession.State == TestSessionState.Started;
        }

        internal static bool IsTedsScanInProgress(this ICompositionHost host)
        {
            // The null-conditional chain gives false when the host is null, it has no channel
            // specification envoy, or no observer service is found.
            return host.GetTedsScanStateObserverService()?.AnyTedsScanInProgress ?? false;
        }

        /// <summary>
        /// This overload queries the envoy directly and uses the first observer service found,
        /// skipping the host-to-envoy lookup.
        /// </summary>
        internal static bool IsTedsScanInProgress(this Envoy envoy)
        {
            return envoy.QueryService<TedsScanStateObserverService>().FirstOrDefault()?.AnyTedsScanInProgress ?? false;
        }

        internal static IReadOnlyList<ITedsScanRequester> AllTedsScanRequesters(this ICompositionHost host)
        {
            // Callers get an empty array rather than null when the observer service cannot be
            // reached.
            return host.GetTedsScanStateObserverService()?.AllTedsScanRequesters ?? Array.Empty<ITedsScanRequester>();
        }

        /// <summary>
        /// Each missing link (a null host or a null envoy) returns null, so the public TEDS queries
        /// can apply their own fallbacks.
        /// </summary>
        private static TedsScanStateObserverService GetTedsScanStateObserverService(this ICompositionHost host)
        {
            if (host == null)
            {
                return null;
            }

            var envoy = (Element)NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationExtensions.GetChannelSpecificationEnvoy(host);
            if (envoy == null)
            {
                return null;
            }

            return envoy.QueryService<TedsScanStateObserverService>().FirstOrDefault();
        }

        private static DAQmxProcessingElementModel GetDAQmxProcessingElementModel(IList<ProcessingElementModel> channelProviders)
        {
            // Only the first DAQmx provider is returned; any further DAQmx providers in the list
            // are ignored.
            return (DAQmxProcessingElementModel)channelProviders.FirstOrDefault(p => p is DAQmxProcessingElementModel);
        }
        #endregion
    }
}
