using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Attribute that specifies parameters that can be deserialized from
  /// HTTP method request data.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = false, AllowMultiple = false)]
  public sealed class HttpRequestDataAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequestDataAttribute"/> class.
    /// </summary>
    public HttpRequestDataAttribute()
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether the Web Services Host should ignore deserialization failure.
    /// When set to true, a null reference will be supplied to the method. The default is false.
    /// </summary>
    public bool IgnoreDeserializeFailure { get; set; }
  }
}
