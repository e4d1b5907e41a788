namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Names envoys in logs and messages.
    /// </summary>
    public static class EnvoyNameDebugHelper
    {
        /// <summary>
        /// Gets the absolute name of an envoy for a log, or a note that there is none.
        /// </summary>
        /// <param name="envoy">The envoy, or null.</param>
        /// <returns>The name.</returns>
        public static string MakeDebugAbsoluteQualifiedName(this Envoy envoy)
        {
            if (envoy == null)
            {
                return "<null envoy>";
            }
            return envoy.Rooted ? envoy.MakeAbsoluteQualifiedName().ToString() : "<detached> " + envoy.Name;
        }
    }
}
