using NationalInstruments.SystemsManagement.Sms.Json;

namespace NationalInstruments.SystemsManagement.Sms
{
    /// <summary>
    /// An <see cref="IFunctionRequest"/> of type "norvolin.self_cal"
    /// to self calibrate the specified SystemAPI resources.
    /// </summary>
    public sealed class SelfCalibrateResourceFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Gets the name of the function to self calibrate a resource in a system
        /// </summary>
        public static readonly string FunctionName = "norvolin.self_cal";

        /// <summary>
        /// Creates a request object to self calibrate a resource with the specified resource_uri
        /// on the system using the passed in resource_uri.
        /// </summary>
        /// <param name="resourceUri">Uri of the resource to self calibrate.</param>
        public SelfCalibrateResourceFunctionRequest(string resourceUri)
        {
            // The arguments are serialized immediately, so SerializedArgs is fixed at construction
            // time.
            Arguments = new SelfCalibrateResourceFunctionArgs(resourceUri);
        }

        /// <summary>
        /// Gets the name of this <see cref="IFunctionRequest"/>.
        /// </summary>
        public string Name => FunctionName;

        /// <summary>
        /// Gets the arguments to include in the <see cref="IFunctionRequest"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// An <see cref="IFunctionArgs"/> that contains the argument to include in a <see cref="SelfCalibrateResourceFunctionRequest"/>.
    /// </summary>
    public sealed class SelfCalibrateResourceFunctionArgs : IFunctionArgs
    {
        internal SelfCalibrateResourceFunctionArgs(string resourceUri)
        {
            // The raw URI is kept as given; a null URI is serialized as a JSON null rather than
            // rejected.
            ResourceUri = resourceUri;

            ResourceUriArgsJson args = new ResourceUriArgsJson
            {
                resource_uri = resourceUri
            };

            // The server expects a one-element array of argument objects, not a bare object.
            SerializedArgs = Utilities.Serialize(new[] { args });
        }

        /// <summary>
        /// Parses arguments received in generic form back into the typed form; only the first array
        /// element is read and any further ones are ignored.
        /// </summary>
        internal SelfCalibrateResourceFunctionArgs(IFunctionArgs genericArgs)
        {
            SerializedArgs = genericArgs.SerializedArgs;
            ResourceUriArgsJson[] propBagsCollection = Utilities.Deserialize<ResourceUriArgsJson[]>(SerializedArgs);

            // An empty or missing array throws with the generic error code, which
            // GetSpecificFunctionArgs reports as FormatException.
            if ((propBagsCollection == null) || (propBagsCollection.Length == 0))
            {
                throw new SystemsManagementException(ErrorCode.SystemsManagementException, "SelfCalibrateResourceFunctionArgs cannot be empty.");
            }

            ResourceUri = propBagsCollection[0].resource_uri;
        }

        /// <summary>
        /// Get the specific implementation of <see cref="SelfCalibrateResourceFunctionArgs"/> from an <see cref="IFunctionArgs"/> implementation.
        /// </summary>
        /// <param name="genericArgs">Object instance to convert to a <see cref="SelfCalibrateResourceFunctionArgs"/>.</param>
        /// <returns>An instance of a <see cref="SelfCalibrateResourceFunctionArgs"/>.</returns>
        /// <exception cref="FormatException">
        /// SerializedArgs contain badly formatted data and a proper <see cref="SelfCalibrateResourceFunctionArgs"/> could not be parsed.
        /// </exception>
        public static SelfCalibrateResourceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments, mapping parse failures to FormatException.
            return Utilities.GetSpecificType<IFunctionArgs, SelfCalibrateResourceFunctionArgs>(genericArgs, x => new SelfCalibrateResourceFunctionArgs(x));
        }

        /// <summary>
        /// Get the uri of the resource to self calibrate.
        /// </summary>
        public string ResourceUri { get; private set; }

        /// <summary>
        /// Get the serialized arguments used in a <see cref="IFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }
    }

    /// <summary>
    /// A <see cref="FunctionResult"/> for self calibration process.
    /// </summary>
    public sealed class SelfCalibrateResourceFunctionResult : FunctionResult
    {
        /// <summary>
        /// Create a new instance of <see cref="FunctionResult"/>.
        /// </summary>
        /// <param name="statusCode">A <see cref="ErrorCode"/> indicating the return status from
        /// the self calibration operation being called (generic part of the result).</param>
        /// <param name="success">A bool indicating whether the original operation succeeded (generic part of the result).</param>
        /// <param name="returnCode">An optional integer indicating the return code from the original operation (generic part of the result).</param>
        /// <param name="detailedResult">A string representing more detailed error information or status message from the return of self calibration (specific part of the result).</param>
        public SelfCalibrateResourceFunctionResult(ErrorCode statusCode, bool success, int? returnCode, string detailedResult)
            : base(CreateSerializedReturnData(detailedResult, statusCode), statusCode, success, returnCode)
        {
            // Kept as given, so a null detail string stays null here and is serialized as null.
            DetailedResult = detailedResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfCalibrateResourceFunctionResult"/> class. This constructor is used to construct a
        /// specific result from a generic result.
        /// </summary>
        /// <param name="genericResult">A generic <see cref="FunctionResult"/> object.</param>
        internal SelfCalibrateResourceFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // When the return data is null or empty, Deserialize returns null and DetailedResult
            // stays null.
            DetailedStringResultJson parsedData = Utilities.Deserialize<DetailedStringResultJson>(SerializedReturnData);

            if (parsedData != null)
            {
                DetailedResult = parsedData.details;
            }
        }

        /// <summary>
        /// Convert a <see cref="FunctionResult"/> to an <see cref="SelfCalibrateResourceFunctionResult"/> with specific function result
        /// information for self calibration.
        /// </summary>
        /// <remarks>This function does not check the type of the generic object beforehand.</remarks>
        /// <param name="genericResult">Object instance to convert to a <see cref="SelfCalibrateResourceFunctionResult"/>.</param>
        /// <returns>An instance of a <see cref="SelfCalibrateResourceFunctionResult"/>.</returns>
        /// <exception cref="FormatException">
        /// SerializedReturnData contains badly formatted data adn a correct <see cref="SelfCalibrateResourceFunctionResult"/> return value could not be parsed.
        /// </exception>
        public static SelfCalibrateResourceFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Parse failures with the generic error code surface as FormatException.
            return Utilities.GetSpecificType<FunctionResult, SelfCalibrateResourceFunctionResult>(genericResult, x => new SelfCalibrateResourceFunctionResult(x));
        }

        /// <summary>
        /// Get detailed description of the self calibrate result.
        /// </summary>
        public string DetailedResult { get; private set; }

        /// <summary>
        /// Builds the same shape that the generic-result constructor parses, so the two stay
        /// symmetric.
        /// </summary>
        private static string CreateSerializedReturnData(string detailedResult, ErrorCode statusCode)
        {
            var dataObject = new DetailedStringResultJson
            {
                details = detailedResult,
                status_code = (int)statusCode
            };

            return Utilities.Serialize(dataObject);
        }
    }
}
