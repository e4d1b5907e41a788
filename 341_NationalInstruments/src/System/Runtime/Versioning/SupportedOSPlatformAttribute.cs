namespace System.Runtime.Versioning
{
    // Written new: net48 has no SupportedOSPlatformAttribute, and this assembly's AssemblyInfo names its platform with it.

    /// <summary>
    /// Names the operating system platform an assembly supports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    internal sealed class SupportedOSPlatformAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="SupportedOSPlatformAttribute"/> class.</summary>
        /// <param name="platformName">The platform's name.</param>
        public SupportedOSPlatformAttribute(string platformName)
        {
            PlatformName = platformName;
        }

        /// <summary>Gets the platform's name.</summary>
        public string PlatformName { get; }
    }
}
