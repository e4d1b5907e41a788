using NationalInstruments.SystemsManagement.Sms.Json;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagement.Sms
{
    /// <summary>
    /// A <see cref="FunctionResult"/> for trying to save resources to multiple Pis via a <see cref="SaveResourcesFunctionRequest"/>.
    /// </summary>
    /// <remarks>Instances  of SaveResourcesFunctionResult are returned when executing a <see cref="SaveResourcesFunctionRequest"/>
    /// via <see cref="SmsModule.SaveSystemApiResourcesAsync"/>, and will contain details about saving the resource. This includes whether they succeeded, whether
    /// reboot is required for the settings to take effect, and more detailed information regarding each resource.</remarks>
    public sealed class SaveResourcesFunctionResult : FunctionResult
    {
        /// <summary>
        /// Create a new instance of <see cref="SaveResourcesFunctionResult"/> and serialize
        /// the return data as a json string in the base class.
        /// </summary>
        /// <param name="statusCode">A <see cref="ErrorCode"/> indicating the return status from the original operation (generic part of the result).</param>
        /// <param name="success">A bool indicating whether the original operation succeeded (generic part of the result).</param>
        /// <param name="returnCode">An optional integer indicating the return code from the original operation (generic part of the result).</param>
        /// <param name="requiresRestart">A bool indicating whether the save/clone/create operation requires restart before changes take effect (specific part of the result).</param>
        /// <param name="resourceDetails">An <see cref="IEnumerable{T}"/> containing a collection of individual resource details. SaveResourceDetail type is used for save resources function specifically (specific part of the result).</param>
        public SaveResourcesFunctionResult(ErrorCode statusCode, bool success, int? returnCode, bool requiresRestart, IEnumerable<SaveResourceDetail> resourceDetails)
            : base(CreateSerializedReturnData(requiresRestart, resourceDetails, statusCode), statusCode, success, returnCode)
        {
            // The values passed in are kept as given, so ResourceDetails may be null here even
            // though the serialized data holds an empty array.
            RequiresRestart = requiresRestart;
            ResourceDetails = resourceDetails;
        }

        /// <summary>
        /// Rebuilds the specific result from the JSON the server returned; missing or empty return
        /// data leaves RequiresRestart false and ResourceDetails empty.
        /// </summary>
        internal SaveResourcesFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // Set before parsing so ResourceDetails is never null when the payload lacks
            // resource_details.
            ResourceDetails = Enumerable.Empty<SaveResourceDetail>();
            // A malformed payload throws SystemsManagementException here, which GetSpecificType
            // turns into FormatException.
            var result = Utilities.Deserialize<SetPropsResultJson>(SerializedReturnData);

            if (result != null)
            {
                RequiresRestart = result.requires_restart;

                if (result.resource_details != null)
                {
                    // ToArray materializes the details once, so enumerating ResourceDetails
                    // repeatedly does not rebuild SaveResourceDetail objects.
                    ResourceDetails = result.resource_details.Select(x => new SaveResourceDetail(x)).ToArray();
                }
            }
        }

        /// <summary>
        /// Convert a <see cref="FunctionResult"/> to a <see cref="SaveResourcesFunctionResult"/> with specific resource save details.
        /// </summary>
        /// <remarks>This function does not check the type of the generic object beforehand.</remarks>
        /// <param name="genericResult">Object instance to convert to a <see cref="SaveResourcesFunctionResult"/>.</param>
        /// <returns>An instance of a <see cref="SaveResourcesFunctionResult"/>.</returns>
        /// <exception cref="FormatException">
        /// SerializedReturnData contains badly formatted data and a correct <see cref="SaveResourcesFunctionResult"/> return value could not be parsed.
        /// </exception>
        public static SaveResourcesFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Conversion failures with the generic error code surface as FormatException, as
            // documented above.
            return Utilities.GetSpecificType<FunctionResult, SaveResourcesFunctionResult>(genericResult, x => new SaveResourcesFunctionResult(x));
        }

        /// <summary>
        /// Gets a value indicating whether the save/clone/create operation requires a restart before changes will take effect.
        /// </summary>
        public bool RequiresRestart { get; private set; }

        /// <summary>
        /// Gets an <see cref="IEnumerable{SaveResourceDetail}"/> containing a collection of individual resource details of the operation.
        /// </summary>
        public IEnumerable<SaveResourceDetail> ResourceDetails { get; private set; }

        private static string CreateSerializedReturnData(bool requiresRestart, IEnumerable<SaveResourceDetail> resourceDetails, ErrorCode statusCode)
        {
            // A null collection serializes as an empty JSON array rather than null, so readers of
            // the return data always see an array.
            var resourceDetailsJson =
                resourceDetails == null ? System.Array.Empty<SetPropsResourceDetailJson>() : resourceDetails.Select(x => x.CreateJsonObject()).ToArray();

            // The status code is embedded in the JSON as well as passed to the base class, so the
            // serialized form carries it on its own.
            var dataObject = new SetPropsResultJson
            {
                requires_restart = requiresRestart,
                resource_details = resourceDetailsJson,
                status_code = (int)statusCode
            };

            return Utilities.Serialize(dataObject);
        }
    }
}
