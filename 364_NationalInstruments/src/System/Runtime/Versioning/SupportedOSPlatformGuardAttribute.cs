using System;

namespace System.Runtime.Versioning
{
    /// <summary>
    /// Marks a member that is true only on the named platform (a framework attribute of later .NET
    /// versions that net48 lacks; analyzers read it, nothing else).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    internal sealed class SupportedOSPlatformGuardAttribute : Attribute
    {
        public SupportedOSPlatformGuardAttribute(string platformName)
        {
            PlatformName = platformName;
        }

        public string PlatformName { get; }
    }
}
