using NationalInstruments.SystemsManagement.Sms.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemApi;

namespace NationalInstruments.SystemsManagement.Sms
{
    #region CreateResource

    /// <summary>
    /// Request to create a new resource.
    /// </summary>
    public sealed class CreateResourceFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the create resource request.
        /// </summary>
        /// <param name="creationResource">The resource to create.</param>
        public CreateResourceFunctionRequest(PropertyBagWithResourceUri creationResource) :
            this(creationResource, false) { }

        /// <summary>
        /// Construct the create resource request.
        /// </summary>
        /// <param name="creationResource">The resource to create.</param>
        /// <param name="validateOnly">Indicates whether only validation should be performed (no resource will be created) or the CreateResource should be performed.</param>
        public CreateResourceFunctionRequest(PropertyBagWithResourceUri creationResource, bool validateOnly)
        {
            Arguments = new CreateResourceFunctionArgs(creationResource, validateOnly);
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.create_resource";

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// Holds the parameters that will be used to create resources.
    /// </summary>
    public sealed class CreateResourceFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a CreateResourceFunctionArgs from the specified PropertyBagWithResourceUri.
        /// </summary>
        /// <param name="creationResource">The resource to create.</param>
        /// <param name="validateOnly">Indicates whether only validation should be performed (no resource will be created) or the CreateResource should be performed.</param>
        internal CreateResourceFunctionArgs(PropertyBagWithResourceUri creationResource, bool validateOnly)
        {
            // The single resource is wrapped in a one-element array because the payload's
            // resources field is a list. Resources and the serialized form are both built from
            // this same array, so they always hold exactly this one entry.
            var creationResourceArray = new PropertyBagWithResourceUri[] { creationResource };
            Resources = creationResourceArray;
            ValidateOnly = validateOnly;

            // Both resources and resource_uri are written from creationResource. The reading
            // constructor rebuilds Resources only from resources and ignores resource_uri.
            var jsonObj = new CreateResourceArgsJson
            {
                resources = PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(creationResourceArray),
                resource_uri = creationResource.ResourceUri,
                validate_only = ValidateOnly
            };

            // The job engine expects the argument object inside a JSON array, so even one argument
            // set is serialized as a one-element array. The reading constructors take element 0.
            SerializedArgs = Utilities.Serialize(new CreateResourceArgsJson[] { jsonObj });
        }

        /// <summary>
        /// Construct a CreateResourceFunctionArgs from the specified IFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">IFunctionArgs that specifies the CreateResourceFunctionArgs to be constructed.</param>
        internal CreateResourceFunctionArgs(IFunctionArgs genericArgs)
        {
            // SerializedArgs is kept exactly as received rather than re-serialized. This lets a
            // converted instance forward the same string it was built from.
            SerializedArgs = genericArgs.SerializedArgs;
            var jsonObjects = Utilities.Deserialize<CreateResourceArgsJson[]>(SerializedArgs);
            // A null result from deserializing and an empty array are both rejected. Either way
            // there is no element 0 to read, and a typed exception is clearer than an index error.
            if (jsonObjects == null || jsonObjects.Length == 0)
            {
                throw new SystemsManagementException(ErrorCode.SmsInvalidInputArgument, "CreateResourceFunctionArgs cannot be empty.");
            }

            // Only the first array element is used. Any further elements in the payload are
            // silently ignored.
            var jsonObject = jsonObjects[0];
            // The resources field comes back as a generic deserialized object graph. It is
            // serialized again so the string-based property bag parser can rebuild typed
            // PropertyBagWithResourceUri instances from it.
            Resources = PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(Utilities.Serialize(jsonObject.resources));
            // A payload without validate_only deserializes to false, so a missing flag means a
            // real create.
            ValidateOnly = jsonObject.validate_only;
        }

        /// <summary>
        /// Converts the specified IFunctionArgs to CreateResourceFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">The specified IFunctionArgs.</param>
        /// <returns>A CreateResourceFunctionArgs created from the specified IFunctionArgs.</returns>
        public static CreateResourceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts a generic argument set into this type by parsing its serialized JSON.
            // Utilities.GetSpecificType decides whether that parse is needed.
            return Utilities.GetSpecificType(
                genericArgs,
                x => new CreateResourceFunctionArgs(x));
        }

        /// <summary>
        /// The resources to create.
        /// </summary>
        public IEnumerable<PropertyBagWithResourceUri> Resources { get; private set; }

        /// <summary>
        /// Indicates whether only validation should be performed (no resource will be created) or the CreateResource should be performed.
        /// </summary>
        public bool ValidateOnly { get; private set; }

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="CreateResourceFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }
    }

    /// <summary>
    /// Response containing the result from creating a new resource.
    /// </summary>
    public sealed class CreateResourceFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs a CreateResourceFunctionResult.
        /// </summary>
        public CreateResourceFunctionResult(
            ErrorCode statusCode,
            bool success,
            int? returnCode,
            IEnumerable<PropertyBagWithResourceUri> createdResources,
            string detailedResult)
            :base(CreateSerializedReturnData(createdResources, detailedResult, statusCode), statusCode, success, returnCode)
        {
            // A null createdResources is normalized to an empty array, so this constructor never
            // leaves Resources null. CreateSerializedReturnData applies the same rule to the
            // payload.
            Resources = createdResources ?? Array.Empty<PropertyBagWithResourceUri>();
            DetailedResult = detailedResult;
        }

        /// <summary>
        /// Construct a CreateResourceFunctionResult from the specified FunctionResult.
        /// </summary>
        /// <param name="genericResult">FunctionResult that specifies the CreateResourceFunctionResult to be constructed.</param>
        internal CreateResourceFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // If the return data does not deserialize to an object, Resources and DetailedResult
            // keep their defaults. The status, success and return code still come from the base
            // FunctionResult.
            var jsonObject = Utilities.Deserialize<CreateResourceResultJson>(SerializedReturnData);
            if (jsonObject != null)
            {
                // The resources graph is serialized again so the string-based property bag parser
                // can produce typed instances.
                Resources = PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(Utilities.Serialize(jsonObject.resources));
                DetailedResult = jsonObject.details;
            }
        }

        /// <summary>
        /// Converts the specified FunctionResult to CreateResourceFunctionResult.
        /// </summary>
        /// <param name="genericResult">The specified FunctionResult.</param>
        /// <returns>The CreateResourceFunctionResult with the specified FunctionResult.</returns>
        public static CreateResourceFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // The lambda is only the factory for building this type from the generic result.
            // Utilities.GetSpecificType decides whether to call it.
            return Utilities.GetSpecificType<FunctionResult, CreateResourceFunctionResult>(
                genericResult,
                x => new CreateResourceFunctionResult(x));
        }

        /// <summary>
        /// Gets the created resources as an enumerable of PropertyBagWithResourceUri.
        /// </summary>
        public IEnumerable<PropertyBagWithResourceUri> Resources { get; private set; }

        /// <summary>
        /// Gets value of the results detail if there are any.
        /// </summary>
        public string DetailedResult { get; private set; }

        /// <summary>
        /// Builds the JSON that the base class stores as SerializedReturnData. It runs before the
        /// constructor body, inside the base(...) call, so it can only use its parameters and not
        /// instance state.
        /// </summary>
        private static string CreateSerializedReturnData(IEnumerable<PropertyBagWithResourceUri> createdResources, string detailedResult, ErrorCode statusCode)
        {
            // A null resource list is written as an empty JSON array rather than null. This keeps
            // the resources field always present for readers. The status code is stored as its
            // integer value, for example an ErrorCode with value 5 is written as 5.
            var jsonObject = new CreateResourceResultJson
            {
                resources = createdResources == null ? Array.Empty<object>() : PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(createdResources.ToArray()),
                details = detailedResult,
                status_code = (int)statusCode
            };

            // The result object is serialized without an array wrapper. Results are single
            // objects, unlike arguments.
            return Utilities.Serialize(jsonObject);
        }
    }
    #endregion CreateResource

    #region DeleteResource
    /// <summary>
    /// Request to delete a resource.
    /// </summary>
    public sealed class DeleteResourceFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the delete resource request.
        /// </summary>
        /// <param name="resourceUri">The resource to delete.</param>
        /// <param name="mode">Indicates the mode to be used when deleting the resource.</param>
        public DeleteResourceFunctionRequest(string resourceUri, DeleteMode mode)
        {
            // Delete and reset share the ResourceUriAndModeArgsJson shape. Only the function name
            // and the enum the mode is read back as tell them apart.
            Arguments = new DeleteResourceFunctionArgs(resourceUri, mode);
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.delete_resource";

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// Holds the parameters that will be used to delete a resource.
    /// </summary>
    public sealed class DeleteResourceFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a DeleteResourceFunctionArgs from the specified Resource URI.
        /// </summary>
        /// <param name="resourceUri">The resource to delete.</param>
        /// <param name="mode">Indicates the mode to be used when deleting the resources.</param>
        internal DeleteResourceFunctionArgs(string resourceUri, DeleteMode mode)
        {
            ResourceUri = resourceUri;
            Mode = mode;

            // The mode is sent as its integer value. The job engine sees only the number, not the
            // DeleteMode name.
            var jsonObj = new ResourceUriAndModeArgsJson
            {
                resource_uri = resourceUri,
                mode = (int)mode
            };

            // The argument object is wrapped in a one-element array, as the job engine expects.
            SerializedArgs = Utilities.Serialize(new ResourceUriAndModeArgsJson[] { jsonObj });
        }

        /// <summary>
        /// Construct a DeleteResourceFunctionArgs from the specified IFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">IFunctionArgs that specifies the DeleteResourceFunctionArgs to be constructed.</param>
        internal DeleteResourceFunctionArgs(IFunctionArgs genericArgs)
        {
            // SerializedArgs keeps the incoming string unchanged, so re-sending this instance
            // forwards the same payload.
            SerializedArgs = genericArgs.SerializedArgs;
            var jsonObjects = Utilities.Deserialize<ResourceUriAndModeArgsJson[]>(SerializedArgs);

            // Both null and an empty array are rejected because there is no element 0 to read.
            if (jsonObjects == null || jsonObjects.Length == 0)
            {
                throw new SystemsManagementException(ErrorCode.SmsInvalidInputArgument, "DeleteResourceFunctionArgs cannot be empty.");
            }

            // Only the first element is read. Any extra elements are ignored.
            ResourceUri = jsonObjects[0].resource_uri;
            // The integer is cast straight to DeleteMode with no range check. A number with no
            // named DeleteMode member is still stored as that numeric value.
            Mode = (DeleteMode)jsonObjects[0].mode;
        }

        /// <summary>
        /// Converts the specified IFunctionArgs to DeleteResourceFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">The specified IFunctionArgs.</param>
        /// <returns>A DeleteResourceFunctionArgs created from the specified IFunctionArgs.</returns>
        public static DeleteResourceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments to this type. Parsing happens in the IFunctionArgs
            // constructor above.
            return Utilities.GetSpecificType(
                genericArgs,
                x => new DeleteResourceFunctionArgs(x));
        }

        /// <summary>
        /// Gets the resource to delete.
        /// </summary>
        public string ResourceUri { get; private set; }

        /// <summary>
        /// Gets the mode in which the resource should be deleted.
        /// </summary>
        public DeleteMode Mode { get; private set; }

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="DeleteResourceFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }
    }

    /// <summary>
    /// Response containing the result from deleting a resource.
    /// </summary>
    public sealed class DeleteResourceFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs a DeleteResourceFunctionResult.
        /// </summary>
        public DeleteResourceFunctionResult(
            ErrorCode statusCode,
            bool success,
            int? returnCode,
            bool dependentResourcesDeleted,
            string detailedResult)
            :base(CreateSerializedReturnData(dependentResourcesDeleted, detailedResult, statusCode), statusCode, success, returnCode)
        {
            // The properties are assigned from the same parameters that CreateSerializedReturnData
            // wrote. This keeps the typed view and the serialized view in agreement.
            DependentResourcesDeleted = dependentResourcesDeleted;
            DetailedResult = detailedResult;
        }

        /// <summary>
        /// Construct a DeleteResourceFunctionResult from the specified FunctionResult.
        /// </summary>
        /// <param name="genericResult">FunctionResult that specifies the DeleteResourceFunctionResult to be constructed.</param>
        internal DeleteResourceFunctionResult(FunctionResult genericResult) : base(genericResult)
        {
            // When the return data does not parse to an object, DependentResourcesDeleted stays
            // false and DetailedResult stays null.
            var jsonObject = Utilities.Deserialize<DependentsDeletedResultJson>(SerializedReturnData);
            if (jsonObject != null)
            {
                DependentResourcesDeleted = jsonObject.dependent_resources_deleted;
                DetailedResult = jsonObject.details;
            }
        }

        /// <summary>
        /// Converts the specified FunctionResult to DeleteResourceFunctionResult.
        /// </summary>
        /// <param name="genericResult">The specified FunctionResult.</param>
        /// <returns>The DeleteResourceFunctionResult with the specified FunctionResult.</returns>
        public static DeleteResourceFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Converts a generic result by parsing its SerializedReturnData.
            return Utilities.GetSpecificType<FunctionResult, DeleteResourceFunctionResult>(
                genericResult,
                x => new DeleteResourceFunctionResult(x));
        }

        /// <summary>
        /// Gets the DependentResourcesDeleted flag. DependentResourcesDeleted indicates whether or not any dependent resources were deleted.
        /// </summary>
        public bool DependentResourcesDeleted { get; private set; }

        /// <summary>
        /// Gets value of the results detail if there are any.
        /// </summary>
        public string DetailedResult { get; private set; }

        /// <summary>
        /// Gets DependentsDeletedResultJson.
        /// </summary>
        private static string CreateSerializedReturnData(bool dependentResourcesDeleted, string detailedResult, ErrorCode statusCode)
        {
            // The status code is written as its integer value next to the delete-specific fields.
            var jsonObject = new DependentsDeletedResultJson
            {
                dependent_resources_deleted = dependentResourcesDeleted,
                details = detailedResult,
                status_code = (int)statusCode
            };

            // The result object is serialized on its own, not wrapped in an array.
            return Utilities.Serialize(jsonObject);
        }
    }
    #endregion DeleteResource
    #region GetResources

    /// <summary>
    /// Request to get resources.
    /// </summary>
    public sealed class GetResourcesFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the GetResources request.
        /// </summary>
        public GetResourcesFunctionRequest()
        {
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.get_props";
        /// <summary>
        /// The get_props request carries no parameters. A single shared argument instance serves
        /// every request, so constructing a request allocates nothing new for its arguments.
        /// </summary>
        private static readonly GetResourcesFunctionArgs Args = new GetResourcesFunctionArgs();

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get { return Args; } }
    }

    /// <summary>
    /// Holds the parameters that will be used to get resources.
    /// </summary>
    public sealed class GetResourcesFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a GetResourcesFunctionArgs.
        /// </summary>
        internal GetResourcesFunctionArgs()
        {
        }

        /// <summary>
        /// The payload is a one-element array holding an empty ArgsJson. It is serialized once per
        /// type and reused, because it never varies.
        /// </summary>
        private static readonly string SerializedValue = Utilities.Serialize(
            new[] { new ArgsJson()});

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="GetResourcesFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get { return SerializedValue; } }
    }

    /// <summary>
    /// Response containing the result from getting resources.
    /// </summary>
    public sealed class GetResourcesFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs a GetResourcesFunctionResult.
        /// </summary>
        public GetResourcesFunctionResult(
            ErrorCode statusCode,
            bool success,
            int? returnCode,
            IEnumerable<PropertyBagWithResourceUri> resources)
            :base(CreateSerializedReturnData(resources, statusCode), statusCode, success, returnCode)
        {
            // Unlike the create result, a null resources argument is stored here as null. The
            // serialized payload still holds an empty array in that case.
            Resources = resources;
        }

        /// <summary>
        /// Construct a GetResourcesFunctionResult from the specified FunctionResult.
        /// </summary>
        /// <param name="genericResult">FunctionResult that specifies the GetResourcesFunctionResult to be constructed.</param>
        internal GetResourcesFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // get_props and populate_props share the GetPropsResultJson result shape.
            var jsonObject = Utilities.Deserialize<GetPropsResultJson>(SerializedReturnData);
            // When the return data does not parse to an object, Resources becomes an empty
            // sequence rather than null.
            Resources = jsonObject != null ? PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(Utilities.Serialize(jsonObject.resources)) : Enumerable.Empty<PropertyBagWithResourceUri>();
        }

        /// <summary>
        /// Converts the specified FunctionResult to GetResourcesFunctionResult.
        /// </summary>
        /// <param name="genericResult">The specified FunctionResult.</param>
        /// <returns>The GetResourcesFunctionResult with the specified FunctionResult.</returns>
        public static GetResourcesFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Converts a generic result by parsing its SerializedReturnData.
            return Utilities.GetSpecificType<FunctionResult, GetResourcesFunctionResult>(
                genericResult,
                x => new GetResourcesFunctionResult(x));
        }

        /// <summary>
        /// Gets the resources as an enumerable of PropertyBagWithResourceUri.
        /// </summary>
        public IEnumerable<PropertyBagWithResourceUri> Resources { get; private set; }

        /// <summary>
        /// Builds the stored return JSON. A null resource list is written as an empty array.
        /// </summary>
        private static string CreateSerializedReturnData(IEnumerable<PropertyBagWithResourceUri> resources, ErrorCode statusCode)
        {
            // The status code is included as its integer value.
            var jsonObject = new GetPropsResultJson
            {
                resources = resources == null ? Array.Empty<object>() : PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(resources.ToArray()),
                status_code = (int)statusCode
            };

            return Utilities.Serialize(jsonObject);
        }
    }
    #endregion GetResources

    #region PopulateOrRefresh

    /// <summary>
    /// Request to populate a resource.
    /// </summary>
    public sealed class PopulateOrRefreshFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the populate or refresh request.
        /// </summary>
        /// <param name="resourceTags">The resources and tags to populate.</param>
        public PopulateOrRefreshFunctionRequest(IEnumerable<ResourceTags> resourceTags)
        {
            // The tags are forwarded unchanged. The arguments constructor takes the snapshot.
            Arguments = new PopulateOrRefreshFunctionArgs( resourceTags);
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.populate_props";

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// Holds the parameters that will be used to populate resources.
    /// </summary>
    public sealed class PopulateOrRefreshFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a PopulateOrRefreshFunctionArgs from the specified resource tags.
        /// </summary>
        /// <param name="resourceTags">The resources and tags to populate.</param>
        internal PopulateOrRefreshFunctionArgs(IEnumerable<ResourceTags> resourceTags)
        {
            // ToArray snapshots the input once. A lazy or changing sequence is then enumerated a
            // single time, so ResourceTags and the serialized payload hold the same entries. A
            // null sequence throws here.
            ResourceTags = resourceTags.ToArray();
            // Each ResourceTags builds its own JSON object, so a null tag list is sent as an empty
            // tag array.
            var jsonObj = new PopulateOrRefreshArgsJson
            {
                resource_tags = ResourceTags.Select(x => x.CreateJsonObject()).ToArray()
            };

            // The argument object is wrapped in a one-element array, as the job engine expects.
            SerializedArgs = Utilities.Serialize(new PopulateOrRefreshArgsJson[] { jsonObj });
        }

        /// <summary>
        /// Construct a PopulateOrRefreshFunctionArgs from the specified IFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">IFunctionArgs that specifies the PopulateOrRefreshFunctionArgs to be constructed.</param>
        internal PopulateOrRefreshFunctionArgs(IFunctionArgs genericArgs)
        {
            // SerializedArgs is kept exactly as received.
            SerializedArgs = genericArgs.SerializedArgs;
            var jsonObjects = Utilities.Deserialize<PopulateOrRefreshArgsJson[]>(SerializedArgs);

            // Both null and an empty array are rejected because there is no first element to read.
            if (jsonObjects == null || jsonObjects.Length == 0)
            {
                throw new SystemsManagementException(ErrorCode.SmsInvalidInputArgument, "PopulateOrRefreshFunctionArgs cannot be empty.");
            }

            // Only the first element is read. ToArray materializes the tag objects now, so each
            // ResourceTags is built once rather than on every enumeration.
            ResourceTags = jsonObjects.First().resource_tags.Select( x => new ResourceTags( x )).ToArray();
        }

        /// <summary>
        /// Converts the specified IFunctionArgs to PopulateOrRefreshFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">The specified IFunctionArgs.</param>
        /// <returns>A PopulateOrRefreshFunctionArgs created from the specified IFunctionArgs.</returns>
        public static PopulateOrRefreshFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments to this type by parsing their serialized JSON.
            return Utilities.GetSpecificType(
                genericArgs,
                x => new PopulateOrRefreshFunctionArgs(x));
        }

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="PopulateOrRefreshFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }

        /// <summary>
        /// Gets the resources to populate.
        /// </summary>
        public IEnumerable<ResourceTags> ResourceTags { get; private set; }
    }

    /// <summary>
    /// Response containing the result from populating a resource.
    /// </summary>
    public sealed class PopulateOrRefreshFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs a PopulateOrRefreshFunctionResult.
        /// </summary>
        public PopulateOrRefreshFunctionResult(
            ErrorCode statusCode,
            bool success,
            int? returnCode,
            IEnumerable<PropertyBagWithResourceUri> resources)
            :base(CreateSerializedReturnData(resources, statusCode), statusCode, success, returnCode)
        {
            // A null resources argument is stored as null here. The payload still holds an empty
            // array.
            Resources = resources;
        }

        /// <summary>
        /// Construct a PopulateOrRefreshFunctionResult from the specified FunctionResult.
        /// </summary>
        /// <param name="genericResult">FunctionResult that specifies the PopulateOrRefreshFunctionResult to be constructed.</param>
        internal PopulateOrRefreshFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // The result uses the same GetPropsResultJson shape as get_props.
            var jsonObject = Utilities.Deserialize<GetPropsResultJson>(SerializedReturnData);
            // When the return data does not parse to an object, Resources becomes an empty
            // sequence rather than null.
            Resources = jsonObject != null ? PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(Utilities.Serialize(jsonObject.resources)) : Enumerable.Empty<PropertyBagWithResourceUri>();
        }

        /// <summary>
        /// Converts the specified FunctionResult to PopulateOrRefreshFunctionResult.
        /// </summary>
        /// <param name="genericResult">The specified FunctionResult.</param>
        /// <returns>The PopulateOrRefreshFunctionResult with the specified FunctionResult.</returns>
        public static PopulateOrRefreshFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Converts a generic result by parsing its SerializedReturnData.
            return Utilities.GetSpecificType<FunctionResult, PopulateOrRefreshFunctionResult>(
                genericResult,
                x => new PopulateOrRefreshFunctionResult(x));
        }

        /// <summary>
        /// Gets the populated resources as an enumerable of PropertyBagWithResourceUri.
        /// </summary>
        public IEnumerable<PropertyBagWithResourceUri> Resources { get; private set; }

        /// <summary>
        /// Builds the stored return JSON. A null resource list is written as an empty array.
        /// </summary>
        private static string CreateSerializedReturnData(IEnumerable<PropertyBagWithResourceUri> resources, ErrorCode statusCode)
        {
            var jsonObject = new GetPropsResultJson
            {
                resources = resources == null ? Array.Empty<object>() : PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(resources.ToArray()),
                status_code = (int)statusCode
            };

            return Utilities.Serialize(jsonObject);
        }
    }
    #endregion PopulateOrRefresh

    #region ResetResource
    /// <summary>
    /// Request to reset a resource.
    /// </summary>
    public sealed class ResetResourceFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the reset resource request.
        /// </summary>
        /// <param name="resourceUri">The resource to reset.</param>
        /// <param name="mode">Indicates the mode in which the resource should be reset.</param>
        public ResetResourceFunctionRequest(string resourceUri, ResetMode mode)
        {
            // Reset reuses the delete argument shape. The mode is read back as ResetMode instead
            // of DeleteMode.
            Arguments = new ResetResourceFunctionArgs(resourceUri, mode);
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.reset_device";

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// Holds the parameters that will be used to reset a resource.
    /// </summary>
    public sealed class ResetResourceFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a ResetResourceFunctionArgs from the specified Resource URI.
        /// </summary>
        /// <param name="resourceUri">The resource to reset.</param>
        /// <param name="mode">Indicates the mode in which the resource should be reset.</param>
        internal ResetResourceFunctionArgs(string resourceUri, ResetMode mode)
        {
            ResourceUri = resourceUri;
            Mode = mode;

            // The mode is sent as its integer value.
            var jsonObj = new ResourceUriAndModeArgsJson
            {
                resource_uri = resourceUri,
                mode = (int)mode
            };

            // The argument object is wrapped in a one-element array, as the job engine expects.
            SerializedArgs = Utilities.Serialize(new ResourceUriAndModeArgsJson[] { jsonObj });
        }

        /// <summary>
        /// Construct a ResetResourceFunctionArgs from the specified IFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">IFunctionArgs that specifies the ResetResourceFunctionArgs to be constructed.</param>
        internal ResetResourceFunctionArgs(IFunctionArgs genericArgs)
        {
            // SerializedArgs is kept exactly as received.
            SerializedArgs = genericArgs.SerializedArgs;
            var jsonObjects = Utilities.Deserialize<ResourceUriAndModeArgsJson[]>(SerializedArgs);

            // Both null and an empty array are rejected because there is no element 0 to read.
            if (jsonObjects == null || jsonObjects.Length == 0)
            {
                throw new SystemsManagementException(ErrorCode.SmsInvalidInputArgument, "ResetResourceFunctionArgs cannot be empty.");
            }

            ResourceUri = jsonObjects[0].resource_uri;
            // The integer is cast straight to ResetMode with no range check. Unknown numbers are
            // kept as raw values.
            Mode = (ResetMode)jsonObjects[0].mode;
        }

        /// <summary>
        /// Converts the specified IFunctionArgs to ResetResourceFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">The specified IFunctionArgs.</param>
        /// <returns>A ResetResourceFunctionArgs created from the specified IFunctionArgs.</returns>
        public static ResetResourceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments to this type by parsing their serialized JSON.
            return Utilities.GetSpecificType(
                genericArgs,
                x => new ResetResourceFunctionArgs(x));
        }

        /// <summary>
        /// Gets the resource to reset.
        /// </summary>
        public string ResourceUri { get; private set; }

        /// <summary>
        /// Gets the mode in which the resource should be reset.
        /// </summary>
        public ResetMode Mode { get; private set; }

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="ResetResourceFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }
    }

    /// <summary>
    /// Response containing the result from resetting a resource.
    /// </summary>
    public sealed class ResetResourceFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs a ResetResourceFunctionResult.
        /// </summary>
        public ResetResourceFunctionResult(
            ErrorCode statusCode,
            bool success,
            int? returnCode,
            bool dependentResourcesDeleted,
            string detailedResult)
            :base(CreateSerializedReturnData(dependentResourcesDeleted, detailedResult, statusCode), statusCode, success, returnCode)
        {
            // The reset result has the same shape as the delete result,
            // DependentsDeletedResultJson.
            DependentResourcesDeleted = dependentResourcesDeleted;
            DetailedResult = detailedResult;
        }

        /// <summary>
        /// Construct a ResetResourceFunctionResult from the specified FunctionResult.
        /// </summary>
        /// <param name="genericResult">FunctionResult that specifies the ResetResourceFunctionResult to be constructed.</param>
        internal ResetResourceFunctionResult(FunctionResult genericResult) : base(genericResult)
        {
            // When the return data does not parse to an object, DependentResourcesDeleted stays
            // false and DetailedResult stays null.
            var jsonObject = Utilities.Deserialize<DependentsDeletedResultJson>(SerializedReturnData);
            if (jsonObject != null)
            {
                DependentResourcesDeleted = jsonObject.dependent_resources_deleted;
                DetailedResult = jsonObject.details;
            }
        }

        /// <summary>
        /// Converts the specified FunctionResult to ResetResourceFunctionResult.
        /// </summary>
        /// <param name="genericResult">The specified FunctionResult.</param>
        /// <returns>The ResetResourceFunctionResult with the specified FunctionResult.</returns>
        public static ResetResourceFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Converts a generic result by parsing its SerializedReturnData.
            return Utilities.GetSpecificType<FunctionResult, ResetResourceFunctionResult>(
                genericResult,
                x => new ResetResourceFunctionResult(x));
        }

        /// <summary>
        /// Gets the DependentResourcesDeleted flag. DependentResourcesDeleted indicates whether or not any dependent resources were deleted.
        /// </summary>
        public bool DependentResourcesDeleted { get; private set; }

        /// <summary>
        /// Gets value of the results detail if there are any.
        /// </summary>
        public string DetailedResult { get; private set; }

        /// <summary>
        /// Gets DependentsDeletedResultJson.
        /// </summary>
        private static string CreateSerializedReturnData(bool dependentResourcesDeleted, string detailedResult, ErrorCode statusCode)
        {
            // The status code is written as its integer value.
            var jsonObject = new DependentsDeletedResultJson
            {
                dependent_resources_deleted = dependentResourcesDeleted,
                details = detailedResult,
                status_code = (int)statusCode
            };

            return Utilities.Serialize(jsonObject);
        }
    }
    #endregion ResetResource

    /// <summary>
    /// ResourceTags to be used to specify the resource to be populated / refreshed and which tags for that resource should be populated.
    /// </summary>
    public class ResourceTags
    {
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        public ResourceTags( string resourceUri, IEnumerable<AttributeTag> tagsToPopulate )
        {
            ResourceUri = resourceUri;
            // The tag sequence is stored as given, without a copy. CreateJsonObject enumerates it
            // each time it runs.
            TagsToPopulate = tagsToPopulate;
        }

        /// <summary>
        /// Construct from ResourceTagsJson.
        /// </summary>
        /// <param name="jsonObject">JSON to construct object from.</param>
        internal ResourceTags(ResourceTagsJson jsonObject)
        {
            // A null JSON object is rejected before any field is read.
            Utilities.CheckResponseNonNullAndThrow(jsonObject);
            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// Gets the resource URI.
        /// </summary>
        public string ResourceUri { get; internal set; }

        /// <summary>
        /// Gets the tags to be populated for <see cref="ResourceUri"/>.
        /// </summary>
        public IEnumerable<AttributeTag> TagsToPopulate { get; internal set; }

        /// <summary>
        /// Creates a JSON object that represents this object.
        /// </summary>
        internal ResourceTagsJson CreateJsonObject()
        {
            // Tags are sent as the integer values of AttributeTag. A null tag list becomes an
            // empty array, so tags is never null in the payload.
            return new ResourceTagsJson
            {
                resource_uri = ResourceUri,
                tags = TagsToPopulate == null ? Array.Empty<int>() : TagsToPopulate.Select(t => (int)t).ToArray()
            };
        }

        /// <summary>
        /// Copies the properties from the <paramref name="jsonObject"/> to this object.
        /// </summary>
        /// <param name="jsonObject">Object to copy properties from.</param>
        private void CopyPropertiesFromJson(ResourceTagsJson jsonObject)
        {
            ResourceUri = jsonObject.resource_uri;
            // A missing tag list reads back as empty. The Select is lazy: each enumeration casts
            // the integers from the JSON array again, and unknown integers become unnamed
            // AttributeTag values.
            TagsToPopulate = jsonObject.tags == null ? Enumerable.Empty<AttributeTag>() : jsonObject.tags.Select(t => (AttributeTag)t);
        }
    }

    #region Restart

    /// <summary>
    /// Request to restart.
    /// </summary>
    public sealed class RestartFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the restart request.
        /// </summary>
        public RestartFunctionRequest()
        {
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "nisysmgmt.restart";
        /// <summary>
        /// The restart request carries no parameters, so one shared argument instance serves every
        /// request.
        /// </summary>
        private static readonly RestartFunctionArgs Args = new RestartFunctionArgs();

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get { return Args; } }
    }

    /// <summary>
    /// Holds the parameters that will be used to restart.
    /// </summary>
    public sealed class RestartFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a RestartFunctionArgs.
        /// </summary>
        internal RestartFunctionArgs()
        {
        }

        /// <summary>
        /// The payload is a one-element array holding an empty ArgsJson. It is serialized once and
        /// reused.
        /// </summary>
        private static readonly string SerializedValue = Utilities.Serialize(
            new[] { new ArgsJson() });

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="RestartFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get { return SerializedValue; } }
    }
    #endregion Restart

    /// <summary>
    /// Hold the resulting details from a resource set props response.
    /// </summary>
    public sealed class SaveResourceDetail
    {
        /// <summary>
        /// Construct the save resource detail object.
        /// </summary>
        public SaveResourceDetail(
            string originalResourceUri,
            string updatedResourceUri,
            string sourceItemUri,
            string destinationItemUri,
            ErrorCode status,
            string detailedResult,
            IEnumerable<string> possibleDestinationItemUris,
            int possibleCreateNewModes,
            IReadOnlyPropertyBag properties)
        {
            OriginalResourceUri = originalResourceUri;
            UpdatedResourceUri = updatedResourceUri;
            SourceItemUri = sourceItemUri;
            DestinationItemUri = destinationItemUri;
            Status = status;
            DetailedResult = detailedResult;
            // ToArray copies the URIs so later changes to the caller's sequence do not show
            // through. A null sequence throws here.
            PossibleDestinationItemUris = possibleDestinationItemUris.ToArray();
            PossibleCreateNewModes = possibleCreateNewModes;
            // The property bag is stored as given, without a copy.
            _properties = properties;
        }

        /// <summary>
        /// Construct from SetPropsResourceDetailJson.
        /// </summary>
        /// <param name="jsonObject">JSON to construct object from.</param>
        internal SaveResourceDetail(SetPropsResourceDetailJson jsonObject)
        {
            // A null JSON object is rejected before any field is read.
            Utilities.CheckResponseNonNullAndThrow(jsonObject);
            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// Assigned only by the constructors. Properties is read-only, so the bag cannot be
        /// replaced from outside.
        /// </summary>
        private IReadOnlyPropertyBag _properties;

        /// <summary>
        /// The resource that was saved.
        /// </summary>
        public string OriginalResourceUri { get; internal set; }

        /// <summary>
        /// The URI of the updated resource. If nothing changed, the resource URI is the same as the initial resource URI.
        /// </summary>
        public string UpdatedResourceUri { get; internal set; }

        /// <summary>
        /// Detailed result related to the attempt to save the resource.
        /// </summary>
        public string DetailedResult { get; internal set; }

        /// <summary>
        /// Result status code.
        /// </summary>
        public ErrorCode Status { get; internal set; }

        /// <summary>
        /// The source item of the resource being saved (null if the source item did not change).
        /// </summary>
        public string SourceItemUri { get; internal set; }

        /// <summary>
        /// The destination item the resource was saved into (null if the destination item did not change).
        /// </summary>
        public string DestinationItemUri { get; internal set; }

        /// <summary>
        /// Possible destination item that has the exact same PropNames.NiSystemMatchKey tag.
        /// </summary>
        public string[] PossibleDestinationItemUris { get; internal set; }

        /// <summary>
        /// Possible modes to save a new resources.
        /// </summary>
        public int PossibleCreateNewModes { get; internal set; }

        /// <summary>
        /// The resource that was saved after saving.
        /// </summary>
        public IReadOnlyPropertyBag Properties { get { return _properties; } }

        /// <summary>
        /// Creates a JSON object that represents this object.
        /// </summary>
        internal SetPropsResourceDetailJson CreateJsonObject()
        {
            // Status is written as its integer value. The properties bag is reduced to its raw
            // property form for serialization.
            return new SetPropsResourceDetailJson
            {
                original_resource_uri = OriginalResourceUri,
                updated_resource_uri = UpdatedResourceUri,
                source_item_uri = SourceItemUri,
                destination_item_uri = DestinationItemUri,
                status = (int)Status,
                details = DetailedResult,
                possible_destination_item_uris = PossibleDestinationItemUris,
                possible_create_new_modes = PossibleCreateNewModes,
                properties = PropertyBagSerializationHelpers.GetRawPropertyBagProperties(Properties)
            };
        }

        /// <summary>
        /// Copies the properties from the jsonObject to this object.
        /// </summary>
        /// <param name="jsonObject">Object to copy properties from.</param>
        private void CopyPropertiesFromJson(SetPropsResourceDetailJson jsonObject)
        {
            // Fields are copied directly from JSON. Missing strings become null, and a missing
            // array stays null.
            OriginalResourceUri = jsonObject.original_resource_uri;
            UpdatedResourceUri = jsonObject.updated_resource_uri;
            DetailedResult = jsonObject.details;
            // The integer status is cast to ErrorCode with no range check.
            Status = (ErrorCode)jsonObject.status;
            SourceItemUri = jsonObject.source_item_uri;
            DestinationItemUri = jsonObject.destination_item_uri;
            PossibleDestinationItemUris = jsonObject.possible_destination_item_uris;
            PossibleCreateNewModes = jsonObject.possible_create_new_modes;
            // The raw properties graph is serialized again so the string-based parser can rebuild
            // a typed property bag.
            _properties = PropertyBagSerializationHelpers.ParsePropertyBag(Utilities.Serialize(jsonObject.properties));
        }
    }

    #region SaveResources

    /// <summary>
    /// Request to save resources.
    /// </summary>
    public sealed class SaveResourcesFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// Construct the save resources request.
        /// </summary>
        /// <param name="resources">The resource to set.</param>
        public SaveResourcesFunctionRequest(IEnumerable<PropertyBagWithResourceUri> resources)
        {
            // The resources are forwarded unchanged. The arguments constructor takes the snapshot.
            Arguments = new SaveResourcesFunctionArgs(resources);
        }

        /// <summary>
        /// This is the name of the function we are requesting.
        /// </summary>
        public static readonly string FunctionName = "norvolin.set_props";

        /// <summary>
        /// This is the name that will be sent to the job engine. See <see cref="FunctionName"/> for more details.
        /// </summary>
        public string Name { get { return FunctionName; } }

        /// <summary>
        /// These are the args for <see cref="FunctionName"/>.
        /// </summary>
        public IFunctionArgs Arguments { get; private set; }
    }

    /// <summary>
    /// Holds the parameters that will be used to save resources.
    /// </summary>
    public sealed class SaveResourcesFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Construct a SaveResourcesFunctionArgs from the specified PropertyBagWithResourceUri.
        /// </summary>
        /// <param name="resources">The resource to set.</param>
        internal SaveResourcesFunctionArgs(IEnumerable<PropertyBagWithResourceUri> resources)
        {
            // ToArray snapshots the input once, so Resources and the serialized payload hold the
            // same resources in the same order. A null sequence throws here.
            var resourcesArray = resources.ToArray();
            Resources = resourcesArray;

            var jsonObj = new SetPropsArgsJson
            {
                resources = PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(resourcesArray)
            };

            // The argument object is wrapped in a one-element array, as the job engine expects.
            SerializedArgs = Utilities.Serialize(new SetPropsArgsJson[] { jsonObj });
        }

        /// <summary>
        /// Construct a SaveResourcesFunctionArgs from the specified IFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">IFunctionArgs that specifies the SaveResourcesArgs to be constructed.</param>
        internal SaveResourcesFunctionArgs(IFunctionArgs genericArgs)
        {
            // SerializedArgs is kept exactly as received.
            SerializedArgs = genericArgs.SerializedArgs;
            var jsonObjects = Utilities.Deserialize<SetPropsArgsJson[]>(SerializedArgs);
            // Both null and an empty array are rejected because there is no first element to read.
            if (jsonObjects == null || jsonObjects.Length == 0)
            {
                throw new SystemsManagementException(ErrorCode.SmsInvalidInputArgument, "SaveResourcesFunctionArgs cannot be empty.");
            }

            // Only the first element is read. Its resources graph is serialized again so the
            // string-based parser can rebuild typed resources.
            Resources = PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(Utilities.Serialize(jsonObjects.First().resources));
        }

        /// <summary>
        /// Converts the specified IFunctionArgs to SaveResourcesFunctionArgs.
        /// </summary>
        /// <param name="genericArgs">The specified IFunctionArgs.</param>
        /// <returns>A SaveResourcesFunctionArgs created from the specified IFunctionArgs.</returns>
        public static SaveResourcesFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Converts generic arguments to this type by parsing their serialized JSON.
            return Utilities.GetSpecificType(
                genericArgs,
                x => new SaveResourcesFunctionArgs(x));
        }

        /// <summary>
        /// These args are passed to the job engine and specify the parameters for <see cref="SaveResourcesFunctionRequest"/>.
        /// </summary>
        public string SerializedArgs { get; private set; }

        /// <summary>
        /// The resource to set. These must be compatible with the post-saved resource: there must be a one-to-one match without any changes to the number of resources or their URIs.
        /// </summary>
        public IEnumerable<PropertyBagWithResourceUri> Resources { get; private set; }
    }
    #endregion SaveResources
}
