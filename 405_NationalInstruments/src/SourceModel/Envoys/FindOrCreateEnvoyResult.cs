namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// What a look-up of the envoy for a file path found: the envoy, or null and the message saying why not.
    /// </summary>
    public sealed class FindOrCreateEnvoyResult
    {
        /// <summary>Creates the result.</summary>
        /// <param name="path">The path looked up.</param>
        /// <param name="envoy">The envoy found, or null.</param>
        /// <param name="errorMessage">Why none was found; empty when one was.</param>
        public FindOrCreateEnvoyResult(string path, Envoy envoy, string errorMessage)
        {
            Path = path;
            Envoy = envoy;
            ErrorMessage = errorMessage;
        }

        /// <summary>Gets the path looked up.</summary>
        public string Path { get; }

        /// <summary>Gets the envoy found, or null.</summary>
        public Envoy Envoy { get; }

        /// <summary>Gets why no envoy was found; empty when one was.</summary>
        public string ErrorMessage { get; }
    }
}
