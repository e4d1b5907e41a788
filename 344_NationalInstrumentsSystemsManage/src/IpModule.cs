using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Provides common IP-related services for remote targets.</summary>
    public static class IpModule
    {
        /// <summary>
        /// Obtains the details of the network interfaces of the minion.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to determine network interface's detail</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task that returns a <see cref="GetInterfacesDetailsFunctionResult"/> object once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<GetInterfacesDetailsFunctionResult> GetInterfacesDetailsAsync(this ISystemsManager systemsManager, string minionId, JobOptions options)
        {
            // The result is converted to GetInterfacesDetailsFunctionResult by the helper, which
            // makes the cast below hold.
            var request = new GetInterfacesDetailsFunctionRequest();
            return (GetInterfacesDetailsFunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options,
                    GetInterfacesDetailsFunctionResult.GetSpecificResult).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Enables a network interface on the minion.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to enable an interface</param>
        /// <param name="interfaceToEnable">The name of the interface on the minion to enable</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> EnableInterfaceAsync(this ISystemsManager systemsManager, string minionId, string interfaceToEnable, JobOptions options)
        {
            // The remaining functions return the untyped FunctionResult, so no specific converter
            // is passed.
            var request = new EnableInterfaceFunctionRequest(interfaceToEnable);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Disables a network interface on the minion.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to disable an interface</param>
        /// <param name="interfaceToDisable">The name of the interface on minion to disable</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> DisableInterfaceAsync(this ISystemsManager systemsManager, string minionId, string interfaceToDisable, JobOptions options)
        {
            var request = new DisableInterfaceFunctionRequest(interfaceToDisable);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Sets an interface on the specified minion to obtain its addresses from DHCP and falls back on link local if DHCP fails.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to set an interface</param>
        /// <param name="interfaceToConfigure">The name of the interface on the minion</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> SetInterfaceDhcpLinkLocalAsync(this ISystemsManager systemsManager, string minionId, string interfaceToConfigure, JobOptions options)
        {
            // Falls back to link-local when DHCP fails, unlike SetInterfaceDhcpOnlyAsync.
            var request = new SetDhcpLinkLocalAllFunctionRequest(interfaceToConfigure);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Sets an interface on the specified minion to obtain its addresses from DHCP and falls back on failed if DHCP fails.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of minion on which to set an interface</param>
        /// <param name="interfaceToConfigure">The name of the interface on the minion</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> SetInterfaceDhcpOnlyAsync(this ISystemsManager systemsManager, string minionId, string interfaceToConfigure, JobOptions options)
        {
            // No link-local fallback; the interface is left without an address if DHCP fails.
            var request = new SetDhcpOnlyAllFunctionRequest(interfaceToConfigure);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Sets an interface on the specified minion to use link-local addresses only.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to set an interface</param>
        /// <param name="interfaceToConfigure">The name of the interface on the minion</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> SetInterfaceLinkLocalOnlyAsync(this ISystemsManager systemsManager, string minionId, string interfaceToConfigure, JobOptions options)
        {
            var request = new SetLinkLocalOnlyAllFunctionRequest(interfaceToConfigure);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Sets an interface on the specified minion to have static IPv4 addresses.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager"/> used to asynchronously execute a job on the minion.</param>
        /// <param name="minionId">Systems Management System ID of the minion on which to set an interface</param>
        /// <param name="interfaceToConfigure">The name of the interface on the minion</param>
        /// <param name="ipAddress">The IP address to set</param>
        /// <param name="subnetMask">The subnet mask to set</param>
        /// <param name="gateway">The gateway to set, or empty string for none</param>
        /// <param name="dnsServers">The Domain Name Servers to set, or null for none</param>
        /// <param name="options">Options that govern the job execution.</param>
        /// <returns>A task once the job has completed and the Minion has responded.</returns>
        /// <remarks>The progress of the task is a <see cref="IJobProgress"/>, which contains the current status when the task when the job is running.</remarks>
        /// <exception cref="NationalInstruments.Core.CancelException">if cancellation is invoked using your CancellationToken.</exception>
        /// <exception cref="SystemsManagementException">if failed during the job execution or request/response process.</exception>
        /// <exception cref="FormatException">if failed to parse the response data.</exception>
        public static async Task<FunctionResult> SetInterfaceStaticAllAsync(this ISystemsManager systemsManager, string minionId, string interfaceToConfigure,
            string ipAddress, string subnetMask, string gateway, IEnumerable<string> dnsServers, JobOptions options)
        {
            // Null address, mask or gateway are sent as empty strings; the DNS servers travel as
            // one space-joined string.
            var request = new SetStaticAllFunctionRequest(interfaceToConfigure, ipAddress, subnetMask, gateway, dnsServers);
            return (FunctionResult)await
                systemsManager.ExecuteJobHelperAsync(
                    minionId,
                    request,
                    options).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Shared path for every call: run the job, reject a null response, then optionally convert
        /// the result to a specific type.
        /// </summary>
        private static async Task<FunctionResult> ExecuteJobHelperAsync(this ISystemsManager systemsManager, string minionId, IFunctionRequest request, JobOptions options,
            Func<FunctionResult, FunctionResult> getSpecificResultFunc = null)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so callers that block on the task do not deadlock.
            var function = await systemsManager.ExecuteJobAsync(minionId, request, options).ConfigureAwait(false);
            // A null job response is reported with the same ResponseNull code used for unparsable
            // data.
            if (function == null) throw new SystemsManagementException(ErrorCode.ResponseNull);

            // Without a converter the generic result is returned unchanged.
            return getSpecificResultFunc == null ? function.Result : getSpecificResultFunc(function.Result);
        }
    }
}
