using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.Sms.Json;

namespace NationalInstruments.SystemsManagement.Sms
{
    /// <summary>
    /// An <see cref="IFunctionRequest"/> of type "norvolin.self_test"
    /// to self test the specified SystemAPI resource.
    /// </summary>
    public sealed class SelfTestResourceFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Gets the name of the function to self test a resource in a system
        /// </summary>
        public static readonly string FunctionName = "norvolin.self_test";

        /// <summary>
        /// Creates a request object to self test a resource with the specified resource_uri
        /// on the system using the passed in resource URI and test mode.
        /// </summary>
        /// <param name="resourceUri">Uri of the resource to self test.</param>
        /// <param name="mode">Mode to self test the resource with. <see cref="SelfTestMode" />.</param>
        public SelfTestResourceFunctionRequest(string resourceUri, SelfTestMode mode)
        {
            // The arguments are serialized immediately, so SerializedArgs is fixed at construction
            // time.
            Arguments = new SelfTestResourceFunctionArgs(resourceUri, mode);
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
    /// An <see cref="IFunctionArgs"/> that contains the argument to include in a <see cref="SelfTestResourceFunctionRequest"/>.
    /// </summary>
    public sealed class SelfTestResourceFunctionArgs : IFunctionArgs
    {
        internal SelfTestResourceFunctionArgs(string resourceUri, SelfTestMode mode)
        {
            ResourceUri = resourceUri;
            // The mode is sent as its integer value, so renumbering SelfTestMode changes what the
            // server receives.
            Mode = mode;

            ResourceUriAndModeArgsJson args = new ResourceUriAndModeArgsJson
            {
                resource_uri = resourceUri,
                mode = (int)mode
            };

            // The server expects a one-element array of argument objects, not a bare object.
            SerializedArgs = Utilities.Serialize(new[] { args });
        }

        /// <summary>
        /// Only the first element of the array is read; any further ones are ignored.
        /// </summary>
        internal SelfTestResourceFunctionArgs(IFunctionArgs genericArgs)
        {
            SerializedArgs = genericArgs.SerializedArgs;
            ResourceUriAndModeArgsJson[] propBagsCollection = Utilities.Deserialize<ResourceUriAndModeArgsJson[]>(SerializedArgs);

            // An empty or missing array throws with the generic error code, which
            // GetSpecificFunctionArgs reports as FormatException.
            if ((propBagsCollection == null) || (propBagsCollection.Length == 0))
            {
                throw new SystemsManagementException(ErrorCode.SystemsManagementException, "SelfTestResourceFunctionArgs cannot be empty.");
            }

            ResourceUri = propBagsCollection[0].resource_uri;
            // The cast does not check the value, so an integer with no matching SelfTestMode
            // member passes through unchanged.
            Mode = (SelfTestMode)propBagsCollection[0].mode;
        }

        /// <summary>
        /// Get the specific implementation of <see cref="SelfTestResourceFunctionArgs"/> from an <see cref="IFunctionArgs"/> implementation.
        /// </summary>
        /// <param name="genericArgs">Object instance to convert to a <see cref="SelfTestResourceFunctionArgs"/>.</param>
        /// <returns>An instance of a <see cref="SelfTestResourceFunctionArgs"/>.</returns>
        /// <exception cref="FormatException">
        /// SerializedArgs contain badly formatted data and a proper <see cref="SelfTestResourceFunctionArgs"/> could not be parsed.
        /// </exception>
        public static SelfTestResourceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments, mapping parse failures to FormatException.
            return Utilities.GetSpecificType<IFunctionArgs, SelfTestResourceFunctionArgs>(genericArgs, x => new SelfTestResourceFunctionArgs(x));
        }

        /// <summary>
        /// Get the uri of the resource to self test.
        /// </summary>
        public string ResourceUri { get; private set; }

        /// <summary>
        /// Get the test mode.
        /// </summary>
        public SelfTestMode Mode { get; private set; }

        /// <summary>
        /// Get the serialized arguments used in a <see cref="IFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }
    }

    /// <summary>
    /// A <see cref="FunctionResult"/> for self test.
    /// </summary>
    public sealed class SelfTestResourceFunctionResult : FunctionResult
    {
        /// <summary>
        /// Create a new instance of <see cref="FunctionResult"/>.
        /// </summary>
        /// <param name="statusCode">A <see cref="ErrorCode"/> indicating the return status from
        /// the self test operation being called (generic part of the result).</param>
        /// <param name="success">A bool indicating whether the original operation succeeded (generic part of the result).</param>
        /// <param name="returnCode">An optional integer indicating the return code from the original operation (generic part of the result).</param>
        /// <param name="detailedResult">A string representing more detailed error information or status message from the return of self test (specific part of the result).</param>
        public SelfTestResourceFunctionResult(ErrorCode statusCode, bool success, int? returnCode, string detailedResult)
            : base(CreateSerializedReturnData(detailedResult, statusCode), statusCode, success, returnCode)
        {
            // Kept as given, so a null detail string stays null here and is serialized as null.
            DetailedResult = detailedResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfTestResourceFunctionResult"/> class. This constructor is used to construct a
        /// specific result from a generic result.
        /// </summary>
        /// <param name="genericResult">A generic <see cref="FunctionResult"/> object.</param>
        internal SelfTestResourceFunctionResult(FunctionResult genericResult)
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
        /// Convert a <see cref="FunctionResult"/> to an <see cref="SelfTestResourceFunctionResult"/> with specific function result
        /// information for self test.
        /// </summary>
        /// <remarks>This function does not check the type of the generic object beforehand.</remarks>
        /// <param name="genericResult">Object instance to convert to a <see cref="SelfTestResourceFunctionResult"/>.</param>
        /// <returns>An instance of a <see cref="SelfTestResourceFunctionResult"/>.</returns>
        /// <exception cref="FormatException">
        /// SerializedReturnData contains badly formatted data adn a correct <see cref="SelfTestResourceFunctionResult"/> return value could not be parsed.
        /// </exception>
        public static SelfTestResourceFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Parse failures with the generic error code surface as FormatException.
            return Utilities.GetSpecificType<FunctionResult, SelfTestResourceFunctionResult>(genericResult, x => new SelfTestResourceFunctionResult(x));
        }

        /// <summary>
        /// Get detailed description of the self test result.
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
