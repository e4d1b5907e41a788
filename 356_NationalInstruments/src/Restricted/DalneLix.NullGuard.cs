namespace NationalInstruments.Restricted
{
    /// <content>
    /// Contains the short form of the parameter guard.
    /// </content>
    public static partial class DalneLix
    {
        /// <summary>
        /// Validates that a parameter is not null; the same as
        /// <c>value.GuardParam(name).NotNull()</c>.
        /// </summary>
        public static Guard<T> NotNull<T>(this T parameterValue, string parameterName = null) where T : class
        {
            return parameterValue.GuardParam(parameterName).NotNull();
        }
    }
}
