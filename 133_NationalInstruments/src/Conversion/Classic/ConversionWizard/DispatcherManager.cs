using System.Windows.Threading;
using NationalInstruments.Composition;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Dispatcher manager implementation that manages the conversion background thread, the UI dispatcher,
    /// and the corresponding relationships between those kinds of threads.
    /// </summary>
    internal abstract class DispatcherManager
    {
        #region PublicAPI

        /// <summary>
        /// Creates and returns the composition host to be used on the conversion background thread.
        /// </summary>
        public abstract ICompositionHost CreateHost();

        /// <summary>
        /// Gets the dispatcher to use for conversion.
        /// </summary>
        public abstract Dispatcher Dispatcher { get; }

        /// <summary>
        /// Initializes the background task for conversion.
        /// </summary>
        /// <param name="conversionBackgroundTask">The conversion background task instance.</param>
        public abstract void InitializeBackgroundTask(ConversionBackgroundTask conversionBackgroundTask);

        /// <summary>
        /// Gets a value indicating whether to allow UI updates.
        /// </summary>
        public abstract bool AllowUIUpdates { get; }

        /// <summary>
        /// Releases the dispatcher in a way specific to this class.
        /// </summary>
        public virtual void ReleaseDispatcher()
        {
            // Stops the dispatcher owned by this manager; subclasses that borrow one override
            // this.
            Dispatcher.InvokeShutdown();
        }

        #endregion
    }

    /// <summary>
    /// Dispatcher manager implementation for controlled composition conversions. This implementation uses an externally
    /// provided UI dispatcher for the conversion background thread.
    /// </summary>
    internal sealed class SharedDispatcherManager : DispatcherManager
    {
        #region PublicAPI

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedDispatcherManager"/> class.
        /// </summary>
        /// <param name="sharedDispatcher">The shared dispatcher.</param>
        public SharedDispatcherManager(Dispatcher sharedDispatcher)
        {
            // The dispatcher is owned by its creator; this manager only uses it.
            Dispatcher = sharedDispatcher;
        }

        /// <summary>
        /// Gets the dispatcher for this class.
        /// </summary>
        public override Dispatcher Dispatcher { get; }

        /// <summary>
        /// Gets a value indicating whether to allow UI updates.
        /// </summary>
        public override bool AllowUIUpdates => true;

        #endregion

        #region PrivateAPI

        /// <summary>
        /// Creates the host that will be used for this class.
        /// </summary>
        public override ICompositionHost CreateHost()
        {
            // Each call sets up a new composition host.
            return ConversionHelper.SetupCompositionHost(
                new ConversionApplicationFeatureSet(),
                true,
                ConversionApplication.LicenseActivationStorage);
        }
        
        /// <summary>
        /// Initializes and runs the conversion background task for this class.
        /// </summary>
        /// <param name="conversionBackgroundTask">The conversion background task.</param>
        public override void InitializeBackgroundTask(ConversionBackgroundTask conversionBackgroundTask)
        {
            // The task is started right away.
            conversionBackgroundTask.RunTask();
        }

        /// <summary>
        /// Releases the dispatcher.  Since the dispatcher is managed externally, this class doesn't
        /// need to shut it down.
        /// </summary>
        public override void ReleaseDispatcher()
        {
            // the class is given an existing dispatcher, so we do not have to stop it
        }

        #endregion
    }
}
