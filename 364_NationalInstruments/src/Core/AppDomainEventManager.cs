using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.IO;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An <see cref="AppDomain"/> event manager.  Allows code to modify the behavior or state of the <see cref="AppDomain"/> using events.
    /// </summary>
    internal class AppDomainEventManager
    {
        /// <summary>
        /// Subscriptions happen once, when the type is first initialised. The handlers stay
        /// attached for the life of the AppDomain.
        /// </summary>
        private static readonly AppDomainEventManager _instance = new AppDomainEventManager(AppDomain.CurrentDomain);

        private int _firstChanceExceptionHandlingDisableCount;

        private AppDomainEventManager(AppDomain appDomain)
        {
            appDomain.FirstChanceException += AppDomainFirstChanceException;
            appDomain.AssemblyLoad += AppDomainAssemblyLoad;
        }

        /// <summary>
        /// Instantiate the singleton AppDomainEventManager.
        /// </summary>
        public static void InitializeCurrentAppDomainEventManager()
        {
            // This only touches _instance, which forces the static initialiser to run and
            // subscribe to the events.
            Verifier.VerifyValueIsNotNull(_instance);
        }

        #region FirstChanceException hack

        /// <summary>
        /// Disable <see cref="AppDomain.FirstChanceException"/> handling, until the returned object
        /// has been disposed or goes out of scope via the <code>using</code> statement.
        /// </summary>
        /// <returns>An object that needs to be disposed when the disable bracket should be ended.
        /// Rely on the <code>using</code> statement to dispose it; it should only be disposed once.</returns>
        public static IDisposable DisableFirstChanceExceptionHandling()
        {
            // This is a counter, not a flag, so nested disable scopes work. The increment is
            // atomic, so concurrent callers do not lose counts.
            Interlocked.Increment(ref _instance._firstChanceExceptionHandlingDisableCount);
            // Disposing twice decrements twice and can re-enable handling early, or push the count
            // negative. A negative count also disables handling.
            return new DisposeAction(() => Interlocked.Decrement(ref _instance._firstChanceExceptionHandlingDisableCount));
        }

        private void AppDomainFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            // FirstChanceException fires for every throw, caught or not, including any throw
            // inside this handler, so this path must not throw.
            if (_firstChanceExceptionHandlingDisableCount == 0)
            {
                CoreEventSource.FirstChanceException(e.Exception);
                LogFirstChanceException(e);
            }
        }

        private static void LogFirstChanceException(FirstChanceExceptionEventArgs e)
        {
            var fileLoad = e.Exception as FileLoadException;
            var typeLoad = e.Exception as ReflectionTypeLoadException;
            var badImage = e.Exception as BadImageFormatException;
            var fileName = fileLoad?.FileName;

            if (fileName != null)
            {
                // Satellite, serializer and theme assembly probes fail routinely and are filtered
                // out by name.
                if (fileName.Contains(".XmlSerializers, ") || fileName.EndsWith(".XmlSerializers") ||
                    (fileName.Contains(".resources, ")) || fileName.EndsWith(".resources") ||
                    (fileName.Contains(".Aero2, ")) || fileName.EndsWith(".Aero2") ||
                    (fileName.Contains("PresentationFramework.Aero, ")) || fileName.EndsWith("PresentationFramework.Aero"))
                {
                    // These exceptions are known and fairly ubiquitous.
                    return;
                }
            }

            if (typeLoad != null)
            {
                foreach (var loaderException in typeLoad.LoaderExceptions)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the logging of the load, and any other code that might be added to execute when an assembly
        /// load occurs.
        /// </summary>
        /// <param name="sender">The application domain raising the event.</param>
        /// <param name="args">The event data holding the loaded assembly.</param>
        private void AppDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            CoreEventSource.Log.AssemblyLoad(args.LoadedAssembly);
        }
    }
}
