using System;
namespace NationalInstruments
{
    /// <summary>
    /// A placeholder attribute for serializable on non-Microsoft platforms
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    [System.Diagnostics.Conditional("SILVERLIGHT_PLACEHOLDER_ATTRIBUTE")]
    public class SerializableAttribute : Attribute
    { }
}
