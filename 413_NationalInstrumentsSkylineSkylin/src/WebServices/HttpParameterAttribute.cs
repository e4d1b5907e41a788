using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Attribute that specifies parameters that can be deserialized from
  /// HTTP methods.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = false, AllowMultiple = false)]
  public sealed class HttpParameterAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HttpParameterAttribute"/> class.
    /// </summary>
    /// <param name="name">
    /// The name of the parameter.
    /// </param>
    public HttpParameterAttribute(string name)
    {
      // The same name is used to find the value for the marked parameter, so it must match the
      // incoming parameter name.
      Name = name;
    }

    /// <summary>
    /// Gets the name of the header to deserialize.
    /// </summary>
    public string Name { get; }
  }
}
