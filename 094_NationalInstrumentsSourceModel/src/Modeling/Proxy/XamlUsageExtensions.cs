namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Extension methods to determine where a given <see cref="XamlUsage"/> is usable on 
    /// </summary>
    public static class XamlUsageExtensions
    {
        /// <summary>
        /// Determine if a given <see cref="XamlUsage"/> is usable at design time.
        /// </summary>
        /// <param name="xamlUsage">specifies where a property should be used, at the Model or Compile Level</param>
        /// <returns>true if it is usable at design time</returns>
        public static bool AllowedAtDesign(this XamlUsage xamlUsage)
        {
            // DesignAndCompile counts for both checks. Any other value, including one not named
            // here, is allowed at neither time.
            return xamlUsage == XamlUsage.DesignOnly || xamlUsage == XamlUsage.DesignAndCompile;
        }

        /// <summary>
        /// Determine if a given <see cref="XamlUsage"/> is usable at compile time.
        /// </summary>
        /// <param name="xamlUsage">specifies where a property should be used, at the Model or Compile Level</param>
        /// <returns>true if it is usable at compile time</returns>
        public static bool AllowedAtCompile(this XamlUsage xamlUsage)
        {
            return xamlUsage == XamlUsage.CompileOnly || xamlUsage == XamlUsage.DesignAndCompile;
        }
    }
}
