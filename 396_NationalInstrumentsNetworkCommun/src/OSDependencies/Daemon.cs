namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceProcess;
    using System.Threading;

    /// <summary>
    /// Daemon and Service manipulation functions.
    /// </summary>
    [System.Security.SecurityCritical]
    public static class Daemon
    {
        /// <summary>
        /// The service name for ClassAds
        /// </summary>
        public static string ServiceLinkClassAds
        {
            // This name serves both as the service controller name and, with the Global prefix, as
            // the mutex that IsRunning probes.
            get { return "LkClassAds"; }
        }

        /// <summary>
        /// Run the ClassAds service.
        /// </summary>
        public static void RunClassifiedAds()
        {
            // Running means the named global mutex exists, not the controller status. A service
            // that is started but has not yet created its mutex is started again here.
            if (!IsRunning(ServiceLinkClassAds))
            {
                StartService(ServiceLinkClassAds, null);
                // The bool result is ignored, so after 30 seconds without the mutex this returns
                // as if the service were running.
                WaitForServiceRunning(ServiceLinkClassAds);
            }
        }

        /// <summary>
        /// Stops the ClassAds service.
        /// </summary>
        public static void StopClassifiedAds()
        {
            if (IsRunning(ServiceLinkClassAds))
            {
                StopService(ServiceLinkClassAds);
                // A timeout is ignored here as well. The wait ends once the mutex is gone or 300
                // polls have passed.
                WaitForServiceStopped(ServiceLinkClassAds);
            }
        }

        /// <summary>
        /// Returns a value indicating whether the service is running.
        /// </summary>
        /// <param name="serviceName">name of the service to test</param>
        /// <returns>True if the service is running, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "enforcing no-throw contract")]
        public static bool IsRunning(string serviceName)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            // Probes the Global\ namespace, so a mutex created by a service in another session is
            // seen.
            string mutexName = Functions.GlobalPrefix(serviceName);

            try
            {
                // The handle is only needed to prove the mutex exists, so it is disposed at once.
                using (Mutex.OpenExisting(mutexName))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Every failure reads as not running, including a missing mutex and denied access.
                // This keeps the method from throwing.
                return false;
            }
        }

        /// <summary>
        /// Starts the specified service.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="args">The args to pass to the service.</param>
        public static void StartService(string serviceName, string[] args)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            // ServiceController throws if the service is not installed or is already in the wrong
            // state; nothing here catches that.
            using (var svc = new ServiceController(serviceName))
            {
                if (args != null)
                {
                    svc.Start(args);
                }
                else
                {
                    svc.Start();
                }
            }
        }

        /// <summary>
        /// Stops the specified service.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        public static void StopService(string serviceName)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            using (var svc = new ServiceController(serviceName))
            {
                svc.Stop();
            }
        }

        /// <summary>
        /// Waits for service running.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns>True if the service successfully started, false if the operation timed out.</returns>
        public static bool WaitForServiceRunning(string serviceName)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            int timeout = 0;
            // Polls up to 300 times at 100 ms, so the wait lasts at most about 30 seconds.
            while (!IsRunning(serviceName) && timeout < 300)
            {
                Thread.Sleep(100);
                timeout++;
            }

            // True when the loop ended because the mutex appeared. A running service detected on
            // the 300th poll still counts as a timeout.
            return timeout < 300;
        }

        /// <summary>
        /// Waits for service stopped.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns>True if the service successfully stopped, false if the operation timed out.</returns>
        public static bool WaitForServiceStopped(string serviceName)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            int timeout = 0;
            while (IsRunning(serviceName) && timeout < 300)
            {
                Thread.Sleep(100);
                timeout++;
            }

            return timeout < 300;
        }
    }
}
