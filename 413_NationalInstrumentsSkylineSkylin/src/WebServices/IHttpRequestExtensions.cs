namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Extension methods for interfaces relating to HTTP Services.
  /// </summary>
  public static class IHttpRequestExtensions
  {
    const string ApiKeyVariableName = "API_KEY";

    /// <summary>
    /// Returns the API key.
    /// </summary>
    /// <param name="request">
    /// The http request.
    /// </param>
    /// <returns>
    /// The API key.
    /// </returns>
    public static string GetApiKey(this IHttpRequest request)
    {
      // Returns null when there are no variables or no API_KEY entry, so callers must handle a
      // missing key.
      if (request.Data.Variables != null && request.Data.Variables.TryGetValue(ApiKeyVariableName, out var apiKey))
      {
        return apiKey;
      }

      return null;
    }
  }
}
