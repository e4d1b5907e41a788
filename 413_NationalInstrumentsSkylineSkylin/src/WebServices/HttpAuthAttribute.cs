using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Specifies that a handler requires authentication.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public sealed class HttpAuthAttribute : Attribute
    {
    }
}
