namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// Written new: the JSON names of the update-strategy request's body (NotificationUpdateNotificationStrategyRequest.cs),
    /// as its other copy (NotificationUpdateNotificationStrategyRequestBody.cs) spells them.
    /// </summary>
    internal static class Constants
    {
        public const string Id = "id";
        public const string Updates = "updates";
        public const string DisplayName = "displayName";
        public const string Description = "description";
        public const string Properties = "properties";
        public const string NotificationConfigurations = "notificationConfigurations";
    }
}
