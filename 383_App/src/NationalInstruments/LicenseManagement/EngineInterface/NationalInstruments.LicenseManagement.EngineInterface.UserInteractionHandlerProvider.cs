/*
 * Creates IUserInteractionHandler instances by reflection. It loads an assembly whose name comes
 * from LicensePaths.ConfigurationValue() and resolves a type named by a resource string, caching
 * that type in a static field. Each call returns a new instance, or null after logging when
 * creation fails.
 */
using Licensing;
using NationalInstruments.LicenseManagement.Engine;
using System;
using System.Reflection;

namespace NationalInstruments.LicenseManagement.EngineInterface
{
    /// <summary>
    /// Provides an instance of <see cref="IUserInteractionHandler"/>
    /// </summary>
    public static class UserInteractionHandlerProvider
    {
        private static Type USER_INTERACTION_HANDLER_TYPE;

        private static Type GetUserInteractionHandlerType()
        {
            if (USER_INTERACTION_HANDLER_TYPE == null)
            {
                // The cached field has no lock, so concurrent first calls may each resolve the
                // type; GetType returns null when the name is not found.
                USER_INTERACTION_HANDLER_TYPE = GetUserInteractionHandlerAssembly().GetType(Lookups.ResourceStrings.d());
            }

            return USER_INTERACTION_HANDLER_TYPE;
        }

        /// <summary>
        /// Creates an instance of <see cref="IUserInteractionHandler"/>
        /// </summary>
        /// <returns>An instance of <see cref="IUserInteractionHandler"/></returns>
        public static IUserInteractionHandler CreateUserInteractionHandler()
        {
            try
            {
                // A null type makes CreateInstance throw, which the catch handles; `as` yields
                // null when the created object does not implement the interface.
                return Activator.CreateInstance(GetUserInteractionHandlerType()) as IUserInteractionHandler;
            }
            catch (Exception ex)
            {
                Logger.LogException(Lookups.ResourceStrings.E(), new object[] { ex });
            }

            return null;
        }

        private static Assembly GetUserInteractionHandlerAssembly()
        {
            // The executing assembly's name is copied and only its Name replaced, so version,
            // culture and public key token carry over to the load request.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            assemblyName.Name = LicensePaths.ConfigurationValue();

            return Assembly.Load(assemblyName);
        }
    }
}
