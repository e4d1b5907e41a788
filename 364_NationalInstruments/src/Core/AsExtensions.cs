namespace NationalInstruments.Core
{
    /// <summary>
    /// Casts that read as calls.
    /// </summary>
    public static class AsExtensions
    {
        /// <summary>
        /// Returns the value as a <typeparamref name="T"/>, or null when it is none.
        /// </summary>
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
