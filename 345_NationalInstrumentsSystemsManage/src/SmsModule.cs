using NationalInstruments.SystemApi;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement.Sms
{
    /// <summary>
    /// Contains extension methods for performing operations on Minions with a SystemAPI resource, such as saving data.
    /// </summary>
    public static class SmsModule
    {
        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="GetResourcesFunctionRequest" />, and wait for it to
        /// complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="GetResourcesFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<GetResourcesFunctionResult> GetSystemApiResourcesAsync(this ISystemsManager systemsManager, 
            string minionId, JobOptions options)
        {
            // This request takes no arguments beyond the target minion.
            var request = new GetResourcesFunctionRequest();

            // The cast relies on GetSpecificResult returning this exact type; passing a different
            // converter would throw InvalidCastException here.
            return (GetResourcesFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                GetResourcesFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="SaveResourcesFunctionRequest" />, and wait for it to
        /// complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resources">Collection of <see cref="PropertyBagWithResourceUri"/> items, i.e. resources, to send to the Pi.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="SaveResourcesFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<SaveResourcesFunctionResult> SaveSystemApiResourcesAsync(this ISystemsManager systemsManager, 
            string minionId, IEnumerable<PropertyBagWithResourceUri> resources, JobOptions options)
        {
            // Building the request serializes the resources before the job is sent, so
            // serialization errors are thrown before any network call.
            var request = new SaveResourcesFunctionRequest(resources);

            // Badly formatted return data surfaces as FormatException from GetSpecificResult
            // rather than SystemsManagementException.
            return (SaveResourcesFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                SaveResourcesFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="CreateResourceFunctionRequest" />, and wait for it to
        /// complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="creationResource"><see cref="PropertyBagWithResourceUri"/>, i.e. resource, to use as the basis for the creation of a pi resource to send to the Pi.</param>
        /// <param name="validateOnly">Determines if the create resource operation should just check if the resource is valid or actually create the resource.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="CreateResourceFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<CreateResourceFunctionResult> CreateResourceAsync(this ISystemsManager systemsManager,
            string minionId, PropertyBagWithResourceUri creationResource, bool validateOnly, JobOptions options)
        {
            // validateOnly is carried inside the request arguments; the same job call is used
            // whether or not the resource is actually created.
            var request = new CreateResourceFunctionRequest(creationResource, validateOnly);

            return (CreateResourceFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                CreateResourceFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="DeleteResourceFunctionRequest" />, and wait for it to
        /// complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resourceToDelete">A string representing the resource URI to be deleted.</param>
        /// <param name="mode"><see cref="DeleteMode"/> to determine what actual deletion operation should be undertaken.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="DeleteResourceFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<DeleteResourceFunctionResult> DeleteResourceAsync(this ISystemsManager systemsManager,
            string minionId, string resourceToDelete, DeleteMode mode, JobOptions options)
        {
            // The mode is carried inside the request arguments to select the kind of deletion.
            var request = new DeleteResourceFunctionRequest(resourceToDelete, mode);

            return (DeleteResourceFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                DeleteResourceFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="ResetResourceFunctionRequest" />, and wait for it to
        /// complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resourceToReset">A string representing the resource URI to be reset.</param>
        /// <param name="mode"><see cref="ResetMode"/> to determine what actual reset operation should be undertaken.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="ResetResourceFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<ResetResourceFunctionResult> ResetResourceAsync(this ISystemsManager systemsManager,
            string minionId, string resourceToReset, ResetMode mode, JobOptions options)
        {
            // The mode is carried inside the request arguments to select the kind of reset.
            var request = new ResetResourceFunctionRequest(resourceToReset, mode);

            return (ResetResourceFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                ResetResourceFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }
        
        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="SelfCalibrateResourceFunctionRequest" />, and wait for it to complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resourceToSelfCalibrate">A string representing the resource URI to be self calibrated.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="SelfCalibrateResourceFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<SelfCalibrateResourceFunctionResult> SelfCalibrateResourceAsync(this ISystemsManager systemsManager,
            string minionId, string resourceToSelfCalibrate, JobOptions options)
        {
            // The request arguments are built and serialized before the job is sent.
            var request = new SelfCalibrateResourceFunctionRequest(resourceToSelfCalibrate);

            return (SelfCalibrateResourceFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                SelfCalibrateResourceFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="SelfTestResourceFunctionRequest" />, and wait for it to complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resourceToSelfTest">A string representing the resource URI to be self tested.</param>
        /// <param name="mode"><see cref="SelfTestMode"/> to determine self test mode.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="SelfTestResourceFunctionResult" /> on success.
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<SelfTestResourceFunctionResult> SelfTestResourceAsync(this ISystemsManager systemsManager,
            string minionId, string resourceToSelfTest, SelfTestMode mode, JobOptions options)
        {
            // The mode is sent to the server as its integer value.
            var request = new SelfTestResourceFunctionRequest(resourceToSelfTest, mode);

            return (SelfTestResourceFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                SelfTestResourceFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="RestartFunctionRequest" />, and wait for it to complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a
        /// <see cref="FunctionResult" /> on success as there is no "specific" function result type.</returns>
        public static Task<FunctionResult> RestartSystemAsync(this ISystemsManager systemsManager, string minionId, JobOptions options)
        {
            // No converter is passed, so the caller receives the generic FunctionResult unchanged.
            var request = new RestartFunctionRequest();

            // Not async, so a null job result throws from the returned task rather than being
            // wrapped in a specific result.
            return systemsManager.ExecuteJobHelperAsync(minionId, request, options);
        }

        /// <summary>
        /// Execute a <see cref="JobDefinition" /> based on a <see cref="PopulateOrRefreshFunctionRequest" />, and wait for it to complete.
        /// </summary>
        /// <param name="systemsManager"><see cref="ISystemsManager" /> instance to operate on.</param>
        /// <param name="minionId">The id of the Minion to execute the request on.</param>
        /// <param name="resourceTags">Collection of <see cref="ResourceTags"/> items, i.e. resources and their tags, to send to the Pi.</param>
        /// <param name="options"><see cref="JobOptions" /> to configure retries and timeout.</param>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a
        /// <see cref="PopulateOrRefreshFunctionResult" /> on success. 
        /// </returns>
        /// <exception cref="SystemsManagementException">The request failed. Check the ErrorCode property for a code indicating what error occurred that caused the exception.</exception>
        public static async Task<PopulateOrRefreshFunctionResult> PopulateOrRefreshAsync(this ISystemsManager systemsManager,
            string minionId, IEnumerable<ResourceTags> resourceTags, JobOptions options)
        {
            // Building the request serializes the resource tags before the job is sent.
            var request = new PopulateOrRefreshFunctionRequest(resourceTags);

            // Badly formatted return data surfaces as FormatException from GetSpecificResult.
            return (PopulateOrRefreshFunctionResult)(await systemsManager.ExecuteJobHelperAsync(
                minionId,
                request,
                options,
                PopulateOrRefreshFunctionResult.GetSpecificResult).ConfigureAwait(false));
        }

        /// <summary>
        /// Shared path for every operation: runs the job, rejects a null job result, then
        /// optionally converts the generic result into its specific type.
        /// </summary>
        private static async Task<FunctionResult> ExecuteJobHelperAsync(this ISystemsManager systemsManager,
            string minionId, IFunctionRequest request, JobOptions options, System.Func<FunctionResult, FunctionResult> getSpecificResultFunc = null)
        {
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, so
            // blocking callers do not deadlock.
            var function = await systemsManager.ExecuteJobAsync(minionId, request, options)
                .ConfigureAwait(false);

            // A null job result is reported with the generic error code rather than returned as
            // null.
            if (function == null)
            {
                throw new SystemsManagementException(ErrorCode.SystemsManagementException);
            }

            // function.Result is passed to the converter as is; a null result reaches the
            // converter unchanged.
            return null == getSpecificResultFunc ? function.Result : getSpecificResultFunc.Invoke(function.Result);
        }
    }
}
