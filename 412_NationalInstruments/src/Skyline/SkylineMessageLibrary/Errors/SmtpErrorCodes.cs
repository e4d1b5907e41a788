namespace NationalInstruments.Skyline.SkylineMessageLibrary.Errors
{
  using System.Net;
  using NationalInstruments.Skyline.MessageBus;

  /// <summary>
  /// Defines a set of errors that can be returned in API responses.
  /// </summary>
  public static class SmtpErrorCodes
  {
    /// <summary>
    /// Gets an error that indicates that an empty ID was specified.
    /// </summary>
    public static readonly ErrorCode EmptyId =
      ErrorCode.Register("Smtp", "EmptyId", "An ID is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that an invalid ID was specified.
    /// </summary>
    public static readonly ErrorCode InvalidId =
      ErrorCode.Register("Smtp", "InvalidId", "{0} is not a valid ID.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that invalid email addresses were specified.
    /// </summary>
    public static readonly ErrorCode InvalidEmailAddresses =
      ErrorCode.Register("Smtp", "InvalidEmailAddresses", "Invalid email addresses specified: {0}.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that the specified Smtp template was not found.
    /// </summary>
    public static readonly ErrorCode TemplateNotFound =
      ErrorCode.Register("Smtp", "TemplateNotFound", "Message template not found.", HttpStatusCode.NotFound);

    /// <summary>
    /// Gets an error that indicates that the specified addressGroup was not found.
    /// </summary>
    public static readonly ErrorCode AddressGroupNotFound =
      ErrorCode.Register("Smtp", "AddressGroupNotFound", "Address group not found.", HttpStatusCode.NotFound);

    /// <summary>
    /// Gets an error that indicates that when sending a GenericAddressGroup as the
    /// destination, a toAddresses, ccAddresses, or bccAddresses must be specified.
    /// </summary>
    public static readonly ErrorCode GenericAddressGroupRecipientRequired =
      ErrorCode.Register("Smtp", "GenericAddressGroupRecipientRequired", "At least one recipient must be specified in a \"toAddresses\", \"ccAddresses\", or \"bccAddresses\" key.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that at least one recipient must be specified.
    /// </summary>
    public static readonly ErrorCode RecipientRequired =
      ErrorCode.Register("Smtp", "RecipientRequired", "At least one recipient must be specified.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates a database error occurred.
    /// </summary>
    public static readonly ErrorCode DatabaseError =
      ErrorCode.Register("Smtp", "DatabaseError", "An error occurred while accessing the database: {0}", HttpStatusCode.InternalServerError);

    /// <summary>
    /// Gets an error that indicates an invalid service configution.
    /// </summary>
    public static readonly ErrorCode InvalidServiceConfiguration =
      ErrorCode.Register("Smtp", "InvalidServiceConfiguration", "The service's configuration file is not valid. Check Smtp.json in the Config directory.", HttpStatusCode.InternalServerError);

    /// <summary>
    /// Gets an error that indicates an Smtp sending error.
    /// </summary>
    public static readonly ErrorCode SmtpSendError =
      ErrorCode.Register("Smtp", "SmtpSendError", "SMTP send error: {0}", HttpStatusCode.BadGateway);
  }
}
