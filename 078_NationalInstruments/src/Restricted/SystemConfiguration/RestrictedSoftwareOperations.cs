using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    /// <summary>
    /// Provides operations to support the software component requirements of restricted applications
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class RestrictedSoftwareOperations
    {
        /// <summary>
        /// This method tests installing and/or uninstalling packages. The rules for what can be installed or uninstalled are the
        /// same as for the InstallComponents and UninstallComponents methods. This method returns an SoftwareComponentCollection
        /// containing all of the components that would be installed/uninstalled. It also returns a list of dependencies that will
        /// be broken by this operation.
        /// </summary>
        /// <param name="session">A handle to the current NI-SysCfg session.</param>
        /// <param name="autoSelectDependencies">Set to True to allow SysCfg to automatically add dependent components to the software set.</param>
        /// <param name="autoSelectRecommends">Set to True to allow SysCfg to automatically add specific operation packages recommended by
        ///                                    packages to be installed.</param>
        /// <param name="componentsToInstall">The components to install.</param>
        /// <param name="componentIdsToUninstall">The Ids of the packages to uninstall</param>
        /// <param name="allComponentsToInstall">All the components that will be installed.</param>
        /// <param name="allComponentsToUninstall">All the components that will be uninstalled.</param>
        /// <param name="brokenDependencies">Dependencies that will be broken as a result of this operation.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool CanInstallUninstallComponents(
            this NationalInstruments.SystemConfiguration.SystemConfiguration session,
            bool autoSelectDependencies,
            bool autoSelectRecommends,
            SoftwareComponentCollection componentsToInstall,
            string[] componentIdsToUninstall,
            out SoftwareComponentCollection allComponentsToInstall,
            out SoftwareComponentCollection allComponentsToUninstall,
            out DependencyCollection brokenDependencies
            )
        {
            // The handle is read once and shared by the native call, the dependency collection and
            // error-message lookups.
            SessionHandle handle = session.SessionHandle;

            //Construct the input set if it was null
            if (componentsToInstall == null)
                componentsToInstall = new SoftwareComponentCollection();

            // A null uninstall list is passed to the native call as a null array with length zero.
            int uninstallArrayLength = componentIdsToUninstall != null ? componentIdsToUninstall.Length : 0;

            SoftwareComponentEnumeratorHandle installIdsHandle;
            SoftwareComponentEnumeratorHandle uninstallIdsHandle;
            DependencyEnumeratorHandle brokenDependenciesHandle;

            // Any of the three out handles may come back invalid. CreateCollection turns an
            // invalid handle into a null collection, so every out value may be null.
            int status = NativeMethods.NISysCfgCanInstallUninstallComponents(
                                                                                handle,
                                                                                autoSelectDependencies,
                                                                                autoSelectRecommends,
                                                                                componentsToInstall.EnumeratorHandle,
                                                                                uninstallArrayLength,
                                                                                componentIdsToUninstall,
                                                                                out installIdsHandle,
                                                                                out uninstallIdsHandle,
                                                                                out brokenDependenciesHandle
                                                                                );

            // The collections are assigned before the status check, so they are filled in even
            // when false is returned below.
            allComponentsToInstall = CreateCollection<SoftwareComponentEnumeratorHandle, SoftwareComponentCollection>(installIdsHandle,
                                                        (SoftwareComponentEnumeratorHandle h) => new SoftwareComponentCollection(h));

            allComponentsToUninstall = CreateCollection<SoftwareComponentEnumeratorHandle, SoftwareComponentCollection>(uninstallIdsHandle,
                                                         (SoftwareComponentEnumeratorHandle h) => new SoftwareComponentCollection(h));


            // We must create the dependency collection BEFORE we check the error status
            // because if the status is a dependency error, we need the details on which dependencies are broken
            brokenDependencies = CreateCollection<DependencyEnumeratorHandle, DependencyCollection>(brokenDependenciesHandle,
                                      (DependencyEnumeratorHandle h) => new DependencyCollection(h, handle));

            // Some status codes mean we cannot currently install or uninstall, and we do not wish to throw an exception in those
            // cases, but rather report that we can currently not install or uninstall all components asked to.
            if (IsInstallationErrorCode(status))
            {
                // For these installation-type codes, the out collections describe what blocked the
                // operation, and nothing is thrown.
                return false;
            }

            // Any other negative status throws a plain SystemConfigurationException. Zero and
            // positive statuses return true.
            ExceptionBuilder.CheckErrorAndThrow(status, handle);
            return true;
        }

        /// <summary>Returns whether the administrator's password is set.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool HasAdminPassword(this NationalInstruments.SystemConfiguration.SystemConfiguration session)
        {
            return session.GetBoolProperty(SystemProperties.HasAdminPassword);
        }

        /// <summary>Gets a target resource representing a cached target.
        /// </summary>
        /// <param name="targetName"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ProductResource GetCachedTarget(this NationalInstruments.SystemConfiguration.SystemConfiguration localSession, string targetName)
        {
            // Returns null instead of throwing when the native call succeeds but yields an invalid
            // resource handle.
            if (localSession == null)
                throw ExceptionBuilder.ArgumentNull("localSession");
            if (targetName == null)
                throw ExceptionBuilder.ArgumentNull("targetName");

            ResourceHandle resourceHandle;
            int sts = NativeMethods.NISysCfgGetCachedTargetResource(
                            localSession.SessionHandle, 
                            targetName, 
                            out resourceHandle);

            // The status is checked without the session handle, so its message is looked up with
            // no session context.
            ExceptionBuilder.CheckErrorAndThrow(sts);

            if (!resourceHandle.IsInvalid)
            {
                // The returned resource is tied to the local session's handle.
                return new ProductResource(localSession.SessionHandle, resourceHandle);
            }

            return null;
        }

        /// <summary>
        /// Both sessions must be non-null. The native status is turned into an exception with no
        /// session context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AddOrUpdateCachedSystem(this NationalInstruments.SystemConfiguration.SystemConfiguration localSession, NationalInstruments.SystemConfiguration.SystemConfiguration remoteSession)
        {
            if (localSession == null)
                throw ExceptionBuilder.ArgumentNull("localSession");
            if (remoteSession == null)
                throw ExceptionBuilder.ArgumentNull("remoteSession");

            int sts = NativeMethods.NISysCfgAddOrUpdateCachedTarget(localSession.SessionHandle, remoteSession.SessionHandle);

            ExceptionBuilder.CheckErrorAndThrow(sts);
        }

        /// <summary>
        /// targetName must be non-null. The native status is turned into an exception with no
        /// session context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void RemoveCachedTarget(this NationalInstruments.SystemConfiguration.SystemConfiguration localSession, string targetName)
        {
            if (localSession == null)
                throw ExceptionBuilder.ArgumentNull("localSession");
            if (targetName == null)
                throw ExceptionBuilder.ArgumentNull("targetName");

            int sts = NativeMethods.NISysCfgRemoveCachedTarget(localSession.SessionHandle, targetName);

            ExceptionBuilder.CheckErrorAndThrow(sts);
        }

        private static bool IsInstallationErrorCode(int statusCode)
        {
            // Some error codes mean that we currently can not install our target set, but it does not mean we have an error in our API
            // Thus, we do not want to throw an exception for these codes but rather return true, for "we can currently not install
            // all of these components" and false for "we can currently install all of these components"
            ErrorCode error = (ErrorCode)statusCode;

            // Only these four codes count. Any other negative status falls through and throws in
            // the caller.
            if (error == ErrorCode.InstallFailed ||
                error == ErrorCode.InstallationGenericFailure ||
                error == ErrorCode.NotInstallable ||
                error == ErrorCode.NotUninstallable
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The factory runs only for a valid handle; an invalid handle yields null.
        /// </summary>
        private static TCollection CreateCollection<THandle, TCollection>(THandle handle, Func<THandle, TCollection> factory) where THandle : SysCfgHandle where TCollection : class
        {
            if (!handle.IsInvalid)
            {
                return factory(handle);
            }
            else
            {
                return null;
            }
        }
    }
}
