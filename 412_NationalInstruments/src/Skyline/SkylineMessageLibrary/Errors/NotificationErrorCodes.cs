namespace NationalInstruments.Skyline.SkylineMessageLibrary.Errors
{
  using System.Net;
  using NationalInstruments.Skyline.MessageBus;

  /// <summary>
  /// Defines a set of errors that can be returned in API responses.
  /// </summary>
  public static class NotificationErrorCodes
  {
    #region Notification.exe
    /// <summary>
    /// Gets an error that indicates the service configuration was not valid.
    /// </summary>
    public static readonly ErrorCode NotificationInvalidConfiguration =
        ErrorCode.Register("Notification", "InvalidConfiguration", "The service was unable to start because its configuration file was not valid. Check Notification.json in the Config directory.", HttpStatusCode.InternalServerError);

    /// <summary>
    /// Gets an error that indicates a database error occurred.
    /// </summary>
    public static readonly ErrorCode NotificationDatabaseError =
        ErrorCode.Register("Notification", "DatabaseError", "An error occurred while accessing the database. See the log for more information.", HttpStatusCode.InternalServerError);

    /// <summary>
    /// Gets an error that indicates the AddressGroup was not found.
    /// </summary>
    public static readonly ErrorCode NotificationAddressGroupNotFound =
        ErrorCode.Register("Notification", "AddressGroupNotFound", "One or more address groups were not found: {0}.", HttpStatusCode.NotFound);

    /// <summary>
    /// Gets an error that indicates the MessageTemplate was not found.
    /// </summary>
    public static readonly ErrorCode NotificationMessageTemplateNotFound =
        ErrorCode.Register("Notification", "MessageTemplateNotFound", "One or more message templates were not found: {0}.", HttpStatusCode.NotFound);

    /// <summary>
    /// Gets an error that indicates the NotificationStrategy was not found.
    /// </summary>
    public static readonly ErrorCode NotificationNotificationStrategyNotFound =
        ErrorCode.Register("Notification", "NotificationStrategyNotFound", "One or more notification strategies were not found: {0}.", HttpStatusCode.NotFound);

    /// <summary>
    /// Gets an error that indicates an AddressGroup is required during creation.
    /// </summary>
    public static readonly ErrorCode NotificationMissingAddressGroupId =
        ErrorCode.Register("Notification", "MissingAddressGroupId", "AddressGroupId is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates a MessageTemplate is required during creation.
    /// </summary>
    public static readonly ErrorCode NotificationMissingMessageTemplateId =
        ErrorCode.Register("Notification", "MissingMessageTemplateId", "MessageTemplateId is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates a definition is invalid because it references an
    /// AddressGroup and a MessageTemplate that use different interpreting services.
    /// </summary>
    public static readonly ErrorCode NotificationIncompatibleAddressGroupAndMessageTemplate =
        ErrorCode.Register(
            "Notification", 
            "IncompatibleAddressGroupAndMessageTemplate",
            "A notification config was invalid because it contained a message template and address group with different interpreting services.",
            HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates an invalid id was specified.
    /// </summary>
    public static readonly ErrorCode NotificationInvalidId =
      ErrorCode.Register("Notification", "InvalidId", "'{0}' is not a valid ID.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates the interpreting service did not respond.
    /// </summary>
    public static readonly ErrorCode NotificationInterpretingServiceDidNotRespond =
      ErrorCode.Register("Notification", "InterpretingServiceDidNotRespond", "The interpreting service with with the name '{0}' did not respond to a request. Retry your request later, or contact the server administrator.", HttpStatusCode.InternalServerError);

    /// <summary>
    /// Gets an error that indicates that an address group is required.
    /// </summary>
    public static readonly ErrorCode NotificationMissingAddressGroup =
      ErrorCode.Register("Notification", "MissingAddressGroup", "An address group is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that a notification strategy is required.
    /// </summary>
    public static readonly ErrorCode NotificationMissingNotificationStrategy =
      ErrorCode.Register("Notification", "MissingNotificationStrategy", "A notification strategy is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that a message template is required.
    /// </summary>
    public static readonly ErrorCode NotificationMissingMessageTemplate =
      ErrorCode.Register("Notification", "MissingMessageTemplate", "A message template is required.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that one or more address group fields were not valid.
    /// </summary>
    public static readonly ErrorCode NotificationInvalidAddressGroupFields =
      ErrorCode.Register("Notification", "InvalidAddressGroupFields", "One or more fields were not valid for an address group: {0}.", HttpStatusCode.BadRequest);
      
    /// <summary>
    /// Gets an error that indicates that one or more message template fields were not valid.
    /// </summary>
    public static readonly ErrorCode NotificationInvalidMessageTemplateFields =
      ErrorCode.Register("Notification", "InvalidMessageTemplateFields", "One or more fields were not valid for a message template: {0}.", HttpStatusCode.BadRequest);

    /// <summary>
    /// Gets an error that indicates that an empty ID was specified.
    /// </summary>
    public static readonly ErrorCode NotificationEmptyId =
      ErrorCode.Register("Notification", "EmptyId", "An ID cannot be null or empty.", HttpStatusCode.BadRequest);

    #endregion
  }
}
