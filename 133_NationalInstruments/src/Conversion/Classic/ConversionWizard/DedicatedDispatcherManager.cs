/*
 * Runs the conversion background task on its own STA thread with its own dispatcher, instead of on
 * the UI thread. InitializeBackgroundTask starts that thread once. The thread records its
 * dispatcher, runs the task, and then pumps messages until the dispatcher shuts down. CreateHost
 * initializes the composition set only on its first call, but returns a new host on every call.
 * ReleaseDispatcher disposes the composition set on the dedicated thread before calling the base
 * release.
 */
using IDisposable = System.IDisposable;
using Dispatcher = System.Windows.Threading.Dispatcher;
using LicenseActivationStorage = NationalInstruments.Licensing.LicenseActivationStorage;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Dispatcher manager for when the conversion background task is
    /// being run on a dedicated dispatcher.
    /// </summary>
    internal sealed class DedicatedDispatcherManager : DispatcherManager
    {
        /// <summary>
        /// Null until the background thread starts, so Dispatcher returns null before then.
        /// </summary>
        private Dispatcher _dedicatedThreadDispatcher;
        private IDisposable _compositionSet;
        private ConversionBackgroundTask _conversionBackgroundTask;
        private readonly LicenseActivationStorage _licenseActivationStorage;

        /// <summary>
        /// Constructs the DedicatedDispatcherManager.
        /// </summary>
        /// <param name="licenseActivationStorage">An already initialized LicenseActivationStorage object
        /// containing all active products and features.</param>
        public DedicatedDispatcherManager(LicenseActivationStorage licenseActivationStorage)
        {
            // A null storage throws here, before the manager is used.
            Verifier.VerifyArgumentIsNotNull(licenseActivationStorage, "licenseActivationStorage");
            _licenseActivationStorage = licenseActivationStorage;
        }

        /// <summary>
        /// The dispatcher for the dedicated background task thread.
        /// </summary>
        public override Dispatcher Dispatcher
        {
            get
            {
                return _dedicatedThreadDispatcher;
            }
        }

        // Since we have a dedicated dispatcher, don't bother the UI thread w/ updates.
        public override bool AllowUIUpdates
        {
            get
            {
                return false;
            }
        }

        public override void InitializeBackgroundTask(ConversionBackgroundTask conversionBackgroundTask)
        {
            // Only the first call takes effect; later calls, and the task passed to them, are
            // ignored.
            if (_conversionBackgroundTask == null)
            {
                _conversionBackgroundTask = conversionBackgroundTask;
                var backgroundThread = new System.Threading.Thread(ConversionBackgroundThread);
                backgroundThread.Name = "ConversionBackgroundTask";
                // As a background thread it does not keep the process alive after the foreground
                // threads exit.
                backgroundThread.IsBackground = true;
                // WPF dispatchers and dispatcher-bound objects require a single-threaded
                // apartment.
                backgroundThread.SetApartmentState(System.Threading.ApartmentState.STA);
                backgroundThread.Start();
            }
        }

        public override NationalInstruments.Composition.ICompositionHost CreateHost()
        {
            var conversionFeatureSet = new ConversionApplicationFeatureSet();
            if (_compositionSet == null)
            {
                // In test code, the license storage is not assigned to the feature set used for
                // the composition set.
                if (!NationalInstruments.GlobalTestingState.IsInTestCode)
                {
                    conversionFeatureSet.LicenseActivationStorage = _licenseActivationStorage;
                }

                _compositionSet = NationalInstruments.Composition.CompositionSet.InitializeCompositionSet(conversionFeatureSet);
            }
            // Each call builds its host from a new feature set, even after the composition set
            // already exists.
            return ConversionHelper.SetupCompositionHost(conversionFeatureSet, true, _licenseActivationStorage);
        }

        public override void ReleaseDispatcher()
        {
            // Invoke runs synchronously on the dedicated dispatcher, so the composition set is
            // disposed before the base release runs.
            Dispatcher.Invoke(() =>
            {
                if (_compositionSet != null)
                {
                    _compositionSet.Dispose();
                    _compositionSet = null;
                }
            });
            base.ReleaseDispatcher();
        }

        private void ConversionBackgroundThread()
        {
            try
            {
                // The dispatcher is captured before RunTask, so it is already available while the
                // task runs.
                _dedicatedThreadDispatcher = Dispatcher.CurrentDispatcher;
                _conversionBackgroundTask.RunTask();

                // Blocks this thread, processing queued work until the dispatcher shuts down.
                Dispatcher.Run();
            }
            catch (System.Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldUnhandledThreadExceptionBeCaught(e))
            {
                // Exceptions that pass the filter are recorded here instead of escaping the
                // thread; any others still propagate.
                NationalInstruments.Core.ExceptionHelper.RecordUnhandledThreadException(e);
            }
        }
    }
}
