using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration
{
    public static class SoftwareComponentExtensions
    {
        /// <summary>
        /// A system, essential or system-package component is part of the target's base and can't be removed.
        /// </summary>
        public static bool IsRequired(this SoftwareComponent component)
        {
            return component.ComponentType == ComponentType.System
                || component.ComponentType == ComponentType.Essential
                || component.ComponentType == ComponentType.SystemPackage;
        }
    }
}
