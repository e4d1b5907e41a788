using System.Runtime.Serialization;

namespace NationalInstruments.Internal
{
    internal static class SerializationExtensions
    {
        /// <summary>Reads a value written by <see cref="SerializationInfo.AddValue(string, object)"/> as its own type.</summary>
        public static T GetSerializedValue<T>(this SerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }
    }
}
