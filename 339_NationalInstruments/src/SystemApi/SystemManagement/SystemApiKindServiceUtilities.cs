using NationalInstruments.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using static NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides Shared extension methods for Kind Services.
    /// </summary>
    public static class SystemApiKindServiceUtilities
    {
        /// <summary>
        /// Registers the System API Resource Change Service for a specific kind.
        /// </summary>
        /// <typeparam name="TKind">The kind of the Resource Change Service.</typeparam>
        /// <param name="helper">Used to register the Change Service for the passed in kind.</param>
        /// <param name="service">The System API Resource Change Service.</param>
        public static void RegisterSystemApiResourceChangeService<TKind>(this IKindServiceBuilderHelper helper, ResourceChangeService<ISystemApiBackEnd> service)
            where TKind : Kind
        {
            // The service is registered under its ResourceChangeService<ISystemApiBackEnd> type,
            // so lookups must ask for that type and not the concrete class.
            helper.RegisterService<ResourceChangeService<ISystemApiBackEnd>, TKind>(service);
        }
    }
}
