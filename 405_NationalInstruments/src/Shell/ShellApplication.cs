using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Licensing;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059's ShellApplication is the older one): the desktop
    // application of the shell, as far as the search plug-ins (334) read it, the host set-up the command-line
    // host (245) calls, the desktop start that 230's Main calls (RunStandalone), and the further studio windows 212's comparison
    // opens in the running application (LaunchStudioWindowInApplication, GetWindowsForHost).

    /// <summary>The application that hosts the shell.</summary>
    public abstract class ShellApplication : Application
    {
        /// <summary>The command-line switch (without its dash) that starts a studio window hidden.</summary>
        public const string HideWindowArgument = "hideWindow";

        // The studio windows with their hosts, each window by reference.
        private readonly List<KeyValuePair<Window, ICompositionHost>> _windowHosts = new List<KeyValuePair<Window, ICompositionHost>>();
        private ILicensingProvider _licensingProvider;
        private LicenseActivationStorage _licenseActivationStorage;

        /// <summary>Gets the running shell application, or null when the running application is none.</summary>
        public static new ShellApplication Current => Application.Current as ShellApplication;

        /// <summary>Gets the name of the culture the user interface is shown in (e.g. "en-US").</summary>
        public virtual string UILanguage => CultureInfo.CurrentUICulture.Name;

        /// <summary>
        /// Runs the application from its start information (the desktop start, 230's Main): activates the product's
        /// licences, and only when the product is licensed builds the composition host with the feature set and shows the
        /// application's window until it is closed. Without a licence the product refuses with a message and nothing is composed.
        /// </summary>
        /// <param name="info">The start information.</param>
        /// <returns>The exit code: 0 after the window is closed, 1 when the product is not licensed.</returns>
        public static int RunStandalone(StartupInfo info)
        {
            var featureSet = (ApplicationFeatureSet)info.CreateFeatureSet();
            var licensingProvider = ActivateProductLicenses(info, featureSet);
            if (!featureSet.LicenseActivationStorage.ProductLicenseCheckPassed)
            {
                info.OnStartupEnded();
                NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("{0} is not licensed."), featureSet.ApplicationDisplayName));
                return 1;
            }
            return RunLicensed(info, featureSet, licensingProvider);
        }

        private static int RunLicensed(StartupInfo info, ApplicationFeatureSet featureSet, ILicensingProvider licensingProvider)
        {
            var application = new StandaloneShellApplication { _licensingProvider = licensingProvider, _licenseActivationStorage = featureSet.LicenseActivationStorage };
            using (var host = CreateHost(featureSet, licensingProvider))
            {
                var window = application.InitializeStudioWindow(featureSet, host, Environment.GetCommandLineArgs().Skip(1).ToArray());
                window.ContentRendered += (sender, e) => info.OnStartupEnded();
                return application.Run(window);
            }
        }

        /// <summary>
        /// The licensed start's steps before the window shows: the feature set initializes the application, the
        /// resources it then gives (<see cref="ApplicationFeatureSet.GetApplicationResources"/>, its theme) join the
        /// application's, and the studio window is made on the host.
        /// </summary>
        /// <param name="featureSet">The feature set of the window.</param>
        /// <param name="host">The window's composition host.</param>
        /// <param name="commandLine">The window's command line.</param>
        /// <returns>The window.</returns>
        public Window InitializeStudioWindow(ApplicationFeatureSet featureSet, ICompositionHost host, string[] commandLine)
        {
            featureSet.InitializeApplication(this);
            var resources = featureSet.GetApplicationResources();
            if (resources != null && !Resources.MergedDictionaries.Contains(resources))
            {
                Resources.MergedDictionaries.Add(resources);
            }
            return CreateStudioWindow(featureSet, host, commandLine);
        }

        /// <summary>Gets the windows of the application that show a composition host's studio window.</summary>
        /// <param name="host">The host.</param>
        /// <returns>The windows.</returns>
        public IEnumerable<Window> GetWindowsForHost(ICompositionHost host)
        {
            return _windowHosts.Where(pair => pair.Value == host).Select(pair => pair.Key).ToList();
        }

        /// <summary>
        /// Opens another studio window in the running application: a host of its own built with the feature set (the
        /// application's activated licences and licensing provider), the feature set initialized from the command line, the
        /// window shown unless the command line holds <see cref="HideWindowArgument"/>. The host is disposed when the window closes.
        /// </summary>
        /// <param name="featureSet">The feature set of the window.</param>
        /// <param name="commandLineArgs">The window's command line.</param>
        /// <returns>The window's host.</returns>
        public ICompositionHost LaunchStudioWindowInApplication(ApplicationFeatureSet featureSet, string commandLineArgs)
        {
            featureSet.LicenseActivationStorage = _licenseActivationStorage ?? featureSet.LicenseActivationStorage;
            var host = CreateHost(featureSet, _licensingProvider);
            var arguments = CommandLineArguments.Split(commandLineArgs ?? string.Empty);
            var window = CreateStudioWindow(featureSet, host, arguments);
            window.Closed += (sender, e) => host.Dispose();
            if (!new CommandLineArguments(arguments).ContainsArgument(HideWindowArgument))
            {
                window.Show();
            }
            return host;
        }

        /// <summary>Exits the application (341's reset configuration launcher, once its utility runs): closes the application's
        /// windows and shuts it down, with exit code 1 when the exit cancels what the application was doing, else 0.</summary>
        /// <param name="canceled">Whether the exit cancels what the application was doing.</param>
        public void ExitApplication(bool canceled)
        {
            foreach (var window in Windows.OfType<Window>().ToList())
            {
                window.Close();
            }
            Shutdown(canceled ? 1 : 0);
        }

        /// <summary>Opens another studio window in the running application (<see cref="LaunchStudioWindowInApplication"/>).</summary>
        /// <param name="featureSet">The feature set of the window.</param>
        /// <param name="commandLineArgs">The window's command line.</param>
        /// <returns>The task of the window's host.</returns>
        public Task<ICompositionHost> LaunchStudioWindowInApplicationAsync(ApplicationFeatureSet featureSet, string commandLineArgs)
        {
            return Task.FromResult(LaunchStudioWindowInApplication(featureSet, commandLineArgs));
        }

        private Window CreateStudioWindow(ApplicationFeatureSet featureSet, ICompositionHost host, string[] commandLine)
        {
            var studioWindow = host.GetExportedValue<Restricted.Shell.StudioWindow>();
            studioWindow.LauncherPage = featureSet.CreateLauncherControl().Visual;
            var window = new Window
            {
                Title = featureSet.ApplicationDisplayName,
                Content = studioWindow
            };
            // The window carries its studio window's edit site, so callers that find the site from the main window
            // (DocumentEditSite.GuessEditSite) find it.
            DocumentEditSite.SetEditSite(window, DocumentEditSite.GetEditSite(studioWindow));
            foreach (System.Windows.Input.InputBinding binding in featureSet.InputBindings)
            {
                window.InputBindings.Add(binding);
            }
            _windowHosts.Add(new KeyValuePair<Window, ICompositionHost>(window, host));
            window.Closed += (sender, e) => _windowHosts.RemoveAll(pair => ReferenceEquals(pair.Key, window));
            var arguments = new CommandLineArguments(commandLine);
            var documentManager = host.GetSharedExportedValueOrDefault<IDocumentManager>();
            if (documentManager is DocumentManager manager)
            {
                manager.HasAttachedUI = true;
            }
            var project = documentManager?.ActiveProject;
            if (arguments.Count > 0 && project != null)
            {
                featureSet.InitializeFromCommandLine(project, arguments, null);
            }
            return window;
        }

        /// <summary>
        /// Activates the product's licences through the start information's licensing provider (whose assembly must be an
        /// authorized caller) and records them in the feature set's activation storage.
        /// </summary>
        /// <param name="info">The start information.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <returns>The licensing provider, activated.</returns>
        public static ILicensingProvider ActivateProductLicenses(StartupInfo info, ApplicationFeatureSet featureSet)
        {
            var licensingProvider = info.CreateLicensingProvider();
            LicenseActivationStorage.AccessCheck(licensingProvider.GetType().Assembly);
            var storage = new LicenseActivationStorage();
            licensingProvider.ActivateProductLicenses(storage);
            storage.FinishProductActivation();
            featureSet.LicenseActivationStorage = storage;
            return licensingProvider;
        }

        /// <summary>
        /// Builds the composition host of the application: the components of the feature set's folders, filtered by the
        /// feature set (licensed parts only where their licence is activated), with the licensing provider and the feature set.
        /// </summary>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="licensingProvider">The activated licensing provider, or null.</param>
        /// <returns>The host.</returns>
        public static ICompositionHost CreateHost(ApplicationFeatureSet featureSet, ILicensingProvider licensingProvider)
        {
            var host = CompositionHost.InitializeNewHost(featureSet, featureSet.ComponentPaths);
            if (licensingProvider != null)
            {
                var batch = new CompositionBatch();
                batch.AddExportedValue(licensingProvider);
                host.Compose(batch);
            }
            SetupHost(host, featureSet);
            return host;
        }

        private sealed class StandaloneShellApplication : ShellApplication
        {
        }

        /// <summary>Sets up a composition host for the application: its feature set becomes the host's shared export, and
        /// its imports (its <see cref="ApplicationFeatureSet.Host"/>) are satisfied from the host.</summary>
        public static void SetupHost(ICompositionHost host, IApplicationFeatureSet featureSet)
        {
            var batch = new CompositionBatch();
            batch.AddExportedValue(featureSet);
            host.Compose(batch);
            host.SatisfyImportsOnce(featureSet);
        }
    }
}
