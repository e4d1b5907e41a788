/*
 * Starts the editor and keeps it running until shutdown or a crash. The constructor hooks the
 * startup and crash handlers, initializes the log, creates the launch file and registers the image
 * encoders. On Startup, the composition host is built from this assembly. StartEditor then
 * resolves the services, settles the language and font, loads the blocks, exports and initializes
 * the feature set, and initializes the active project inside a transaction. Only after that is the
 * page shown, its studio window composed and the window initialized, and the deferred language
 * warning runs last. An unhandled exception is appended to the crash log and ends the app through
 * a kill request to the launcher.
 */
using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Threading;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Shell;
using NationalInstruments.X3.App;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.X3VI.Design;
using NationalInstruments.X3.Localization;
using System.Globalization;
using System.Diagnostics;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.Composition;
using NationalInstruments.X3.LauncherClient;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.X3VI.Design.View.App;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.X3.TestApp
{
    /// <summary>
    /// Silverlight application class.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// These services are resolved from the container in StartEditor and stay null until then,
        /// so every method that reads them needs StartEditor to have run first.
        /// </summary>
        private ConfigTokens _configTokens;
        private IClient _client;
        private PreferencesManager _preferencesManager;
        private MultiProjectSupport _multiProjectSupport;
        private X3LanguageProvider _x3LanguageProvider;

        /// <summary>
        /// Constructor for the application
        /// </summary>
        public App()
        {
            // Application_Startup drives the whole editor start, and the crash handler is attached
            // before anything else can fail.
            Startup += Application_Startup;
            DispatcherUnhandledException += Application_UnhandledException;
            // Initializing the log in the constructor, before Startup fires, puts it ahead of
            // every X3Log.DebugLog call in this class, including those in DoFontStuff and the
            // crash handler.
            X3Log.Initialize();

            // CreateEmptyFile makes the file at the path the helper returns for this name only if
            // it is absent, and it tolerates another instance creating the same file at the same
            // moment.
            CreateEmptyFile(Helpers.GetAndEnsurePathToLauncherCommincationFile("x3silverlightLaunched_40566762-4CB3-4726-AC48-40723862C499"));

            // Page.ResizeImage picks the first available encoder that supports "JPG", so without
            // the JPEG registration below it finds none and returns null.
            ImageTools.IO.Encoders.AddEncoder<ImageTools.IO.Png.PngEncoder>();
            ImageTools.IO.Encoders.AddEncoder<ImageTools.IO.Jpeg.JpegEncoder>();
         }

        /// <summary>
        /// Written new (the first commit left this body out): starts the editor and shows its window, the page that
        /// holds the editor's root view.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // StartEditor runs before the page exists and sets RootHost, which the next lines
            // read; the action it returns is held back until the window is shown and set up, so
            // any warning dialog has a window to appear over.
            Action actionWhenReadyToShowDialogs = StartEditor(CreateRootHost());
            var page = new Page();
            MainWindow = page;
            page.Show();
            // As the shell's page places its studio window: composed, the window becomes the document manager's editor.
            RootHost.CompositionContainer.ComposeParts(page.RootView.StudioWindow);
            // This is the same feature set instance that StartEditor added to the container
            // through its batch.
            RootHost.CompositionContainer.GetExportedValue<IApplicationFeatureSet>().InitializeApplicationWindow(page);
            actionWhenReadyToShowDialogs();
        }

        /// <summary>
        /// Written new: the editor's composition host, over the parts deployed beside the app (the libraries marked
        /// ParticipatesInComposition: the core, the base, the launcher client, the shell's document manager, the
        /// editor's design, the X3 app and model...) and the app's own, an exe, which the deployed libraries don't
        /// include (adding a deployed library again would export its parts twice).
        /// </summary>
        public static CompositionHost CreateRootHost()
        {
            // The returned host is handed to StartEditor, which stores it in RootHost.
            var rootHost = CompositionHost.InitializeNew(null);
            ((ICompositionHost)rootHost).AddToComposition(typeof(App).Assembly);
            return rootHost;
        }

        /// <summary>
        /// Written new: the editor's start below its window, on the editor's composition host. The launcher client
        /// connects to the launcher its token file names, the editor's language and font are set, the blocks are
        /// loaded, the X3 feature set is added as the shell adds one, and the new project that the shell's document
        /// manager makes is initialized by it.
        /// </summary>
        /// <returns>What is to run once the window shows (a warning about the editor's language).</returns>
        public Action StartEditor(CompositionHost rootHost)
        {
            // RootHost is stored first because GetLanguageInfo, LoadNeededImports and the crash
            // handler all reach the container through it.
            RootHost = rootHost;
            var container = RootHost.CompositionContainer;
            _configTokens = container.GetExportedValue<ConfigTokens>();
            _client = container.GetExportedValue<IClient>();
            _preferencesManager = container.GetExportedValue<PreferencesManager>();
            _x3LanguageProvider = container.GetExportedValue<X3LanguageProvider>();
            _multiProjectSupport = container.GetExportedValue<MultiProjectSupport>();
            // A server shutdown runs the ribbon's exit command.
            _client.OnServerShutdown += App_OnServerShutdown;
            _client.OnGetMainMenu += App_OnGetMainMenu;

            string languageToUseAtStartup;
            bool noLanguageAvailable;
            Action actionWhenReadyToShowDialogs;
            // The language has to be resolved before LanguageString is set, and LanguageString
            // before DoFontStuff, which checks it for "zh-Hans" on Mac and ends by calling the
            // provider's Initialize.
            GetLanguageInfo(out languageToUseAtStartup, out noLanguageAvailable, out actionWhenReadyToShowDialogs);
            _x3LanguageProvider.LanguageString = languageToUseAtStartup;
            DoFontStuff();
            LoadNeededImports();

            // The feature set is exported in a batch as IApplicationFeatureSet so that later
            // lookups of that contract, as in Application_Startup, return this instance.
            var featureSet = ((ICompositionHost)RootHost).CreateInstance<X3ApplicationFeatureSet>();
            var batch = new CompositionBatch();
            batch.AddExportedValue<IApplicationFeatureSet>(featureSet);
            container.Compose(batch);
            // InitializeApplication runs only after the export is composed into the container.
            featureSet.InitializeApplication(this);

            Project project = container.GetExportedValue<IDocumentManager>().ActiveProject;
            // The project setup is wrapped in a transaction marked NonUser, and Commit is reached
            // only when InitializeProject returns normally.
            using (var transaction = project.TransactionManager.BeginTransaction("Initialize Project", TransactionPurpose.NonUser))
            {
                featureSet.InitializeProject(project);
                transaction.Commit();
            }

            return actionWhenReadyToShowDialogs;
        }

        /// <summary>
        /// Create file if it does not exist.
        /// </summary>
        /// <param name="path">The path.</param>
        public void CreateEmptyFile(string path)
        {
            // When the file already exists nothing is written, so calling this again is harmless.
            // The temp-then-move step means another process never sees a half-made file at the
            // final path; if that process creates the file between the check and the move, the
            // temporary file is removed instead.
            if (!File.Exists(path))
            {
                // To avoid race condition, create file with temporary name and then rename
                // NOTE: this race condition is commonly seen when two X3's all start up at once.

                var tempFileName = Path.Combine(Path.GetDirectoryName(path), Guid.NewGuid().ToString());
                // The temporary file sits in the same directory as the target, so the move below
                // is a rename within one directory; the empty using block just closes the new
                // zero-length file.
                using (File.Create(tempFileName))
                {
                }

                try
                {
                    // File.Move throws IOException when the destination already exists, which is
                    // how losing the race shows up.
                    File.Move(tempFileName, path);
                }
                catch (IOException)
                {
                    // If the target still does not exist, the IOException had another cause and is
                    // rethrown.
                    if (!File.Exists(path))
                    {
                        throw;
                    }

                    // Another process created the file first, so its copy is kept and the
                    // temporary file is removed.
                    File.Delete(tempFileName);
                }
            }
        }

        /// <summary>
        /// This property is assigned only in StartEditor.
        /// </summary>
        private CompositionHost RootHost
        {
            get;
            set;
        }
        
        /// <summary>
        /// Whole fonts thing.
        /// </summary>
        private void DoFontStuff()
        {
            // This stays null unless a font assembly is actually loaded, and either way it is
            // passed to the language provider's Initialize at the end.
            string fallbackStringOut = null;

            //decide which type of request to send.
            LauncherRequest request;

            Func<FontPushedIntoDllResponse, bool> passFilterToFont = null;

            // The request is chosen by priority: an explicit font file path, then a
            // "postscript#family" pair, then a fixed font for zh-Hans on Mac, and otherwise no
            // request.
            if (_configTokens.ExplicitFontPathOnDiskAndFamilyName != null)
            {
                X3Log.DebugLog.WriteLine("Explicit font file via ExplicitFontPathOnDiskAndFamilyName = \"" + _configTokens.ExplicitFontPathOnDiskAndFamilyName + "\"");
                request = new SpecifyFontFileAndPushIntoDllRequest { FontFilePathAndFamilyName = _configTokens.ExplicitFontPathOnDiskAndFamilyName };
            }
            else if (_configTokens.ExplicitPostscriptFontNameAndFamilyName != null)
            {
                X3Log.DebugLog.WriteLine("ExplicitPostscriptFontNameAndFamilyName= \"" + _configTokens.ExplicitPostscriptFontNameAndFamilyName + "\"");
                var s = _configTokens.ExplicitPostscriptFontNameAndFamilyName;
                // The string is split at its last '#', so "A#B#C" gives postscript "A#B" and
                // family "C". The bounds check needs text on both sides, so "#B", "A#" or a string
                // with no '#' gives no request.
                var p = s.LastIndexOf('#');
                if (p > 0 && p < s.Length - 1)
                {
                    var postscriptName = s.Substring(0, p);
                    var familyName = s.Substring(p + 1);

                    request = new FindFontAndPushIntoDllRequest { PostscriptName = postscriptName, FamilyName = familyName };
                }
                else
                {
                    request = null;
                }
            }
            else if (Helpers.IsMac && 
                     _x3LanguageProvider.LanguageString == "zh-Hans")
            {
                X3Log.DebugLog.WriteLine("Trying to find appropriate zh-Hans font on Mac");
                // These fixed names are used only on Mac when the editor's language is zh-Hans and
                // no font token is set.
                request = new FindFontAndPushIntoDllRequest { PostscriptName = "STXihei", FamilyName = "STHeiti" };
            }
            else
            {
                request = null;
            }

            // If we want to do the font stuff, try it
            if (request != null)
            {
                // The wait handle blocks this method until the request callback runs, which turns
                // the asynchronous request into a synchronous step of startup.
                var xml = new AutoResetEvent(false);
                FontPushedIntoDllResponse responseInUIThread = null;
                _client.IssueRequest(request, delegate(object sender, RequestCompletedEventArgs e)
                {
                    // The event is set even on cancellation or error, so WaitOne always returns
                    // once the callback runs, and the response then stays null.
                    if (!e.Cancelled && e.Error == null)
                    {
                        responseInUIThread = (FontPushedIntoDllResponse)e.Response;
                    }

                    xml.Set();
                }, null, true);
                xml.WaitOne();

                // A missing response or an empty DllPath is treated as a failed font lookup.
                if (responseInUIThread != null && !string.IsNullOrEmpty(responseInUIThread.DllPath))
                {
                    X3Log.DebugLog.WriteLine("Font embedded into dll at \"" + responseInUIThread.DllPath + "\"");

                    if (passFilterToFont == null || passFilterToFont(responseInUIThread))
                    {
                        using (var stream = File.OpenRead(responseInUIThread.DllPath))
                        {
                            // Reading the whole file into a byte array and loading from the bytes
                            // leaves no handle on the file, so the delete below can remove it.
                            System.Reflection.Assembly.Load(new BinaryReader(stream).ReadBytes((int)stream.Length));
                        }

                        fallbackStringOut = responseInUIThread.FallbackString;
                    }

                    // Regardless of whether we actually loaded it, we want to delete it.
                    File.Delete(responseInUIThread.DllPath);
                }
                else
                {
                    X3Log.DebugLog.WriteLine("Font discovery/embedding unsuccessful. See desktop log.");
                }

            }

            // This runs on every path, with a null fallback when no font was loaded.
            _x3LanguageProvider.Initialize(fallbackStringOut);
        }

        private void GetLanguageInfo(out string languageToUseAtStartup, out bool noLanguageAvailable, out Action actionWhenReadyToShowDialogs)
        {
            var availableLanguageProvider = RootHost.CompositionContainer.GetExportedValue<AvailableLanguagesProvider>();

            // The stored preference wins whenever it is non-empty.
            languageToUseAtStartup = _preferencesManager.LanguageToUseAtStartup;

            if (string.IsNullOrEmpty(languageToUseAtStartup))
            {
                // With no preference, the default language is chosen if it is installed and
                // available, or if nothing at all is installed; otherwise the first installed
                // language is taken. The choice is saved back to the preferences.
                if (availableLanguageProvider.InstalledAvailableLanguages.Contains(_configTokens.DefaultLanguageString) || !availableLanguageProvider.InstalledLanguages.Any())
                {
                    languageToUseAtStartup = _configTokens.DefaultLanguageString;
                }
                else
                {
                    languageToUseAtStartup = availableLanguageProvider.InstalledLanguages.First();
                }

                _preferencesManager.LanguageToUseAtStartup = languageToUseAtStartup;
            }

            // These defaults mean no warning, and they stay in force when the chosen language is
            // available.
            noLanguageAvailable = false;
            actionWhenReadyToShowDialogs = () =>
            {
            };

            // If the chosen language is not available, the default is used when it is available,
            // otherwise the first available language, and that choice is saved. With no available
            // language the bad value is kept and the flag is set.
            if (!availableLanguageProvider.InstalledAvailableLanguages.Contains(languageToUseAtStartup))
            {
                // Out parameters cannot be captured by a lambda, so the original language, the
                // fallback and the flag are copied into locals for the deferred action. For
                // example, a preference of "fr-FR" with default "en-US" available becomes "en-US",
                // and the warning names both languages.
                var badLanguage = languageToUseAtStartup;
                var languageToUseAtStartupLocal = languageToUseAtStartup;
                var noLanguageAvailableLocal = false;

                if (availableLanguageProvider.InstalledAvailableLanguages.Any())
                {
                    if (availableLanguageProvider.InstalledAvailableLanguages.Contains(_configTokens.DefaultLanguageString))
                    {
                        languageToUseAtStartup = _configTokens.DefaultLanguageString;
                    }
                    else
                    {
                        languageToUseAtStartup = availableLanguageProvider.InstalledAvailableLanguages.First();
                    }

                    languageToUseAtStartupLocal = languageToUseAtStartup;
                    _preferencesManager.LanguageToUseAtStartup = languageToUseAtStartup;
                }
                else
                {
                    noLanguageAvailable = true;
                    noLanguageAvailableLocal = true;
                }

                actionWhenReadyToShowDialogs = () =>
                {
                    // A CultureInfo is built from badLanguage only when the operating system
                    // supports that culture; otherwise the raw name goes into the message.
                    var badCulture = !AvailableLanguagesProvider.IsCultureAvailableFromOperatingSystem(badLanguage);

                    string message = null;
                    if (noLanguageAvailableLocal)
                    {
                        if (!availableLanguageProvider.InstalledLanguages.Any())
                        {
                            // No languages installed at all
                            message = string.Format(CultureInfo.CurrentUICulture, MessagesWarningsErrors.NoLanguagesInstalled);
                        }
                        else if (badCulture)
                        {
                            message = string.Format(CultureInfo.CurrentUICulture, MessagesWarningsErrors.CultureNotSupportedByOperatingSystemFallbackNotFound, badLanguage);
                        }
                        else
                        {
                            message = string.Format(CultureInfo.CurrentUICulture, MessagesWarningsErrors.LanguageNotInstalledFallbackNotFound, new CultureInfo(badLanguage).DisplayName);
                        }
                    }
                    else
                    {
                        if (badCulture)
                        {
                            message = string.Format(CultureInfo.CurrentUICulture, MessagesWarningsErrors.CultureNotSupportedByOperatingSystemFallbackFound, badLanguage, new CultureInfo(languageToUseAtStartupLocal).DisplayName);
                        }
                        else
                        {
                            message = string.Format(CultureInfo.CurrentUICulture, MessagesWarningsErrors.LanguageNotInstalledFallbackFound, new CultureInfo(badLanguage).DisplayName, new CultureInfo(languageToUseAtStartupLocal).DisplayName);
                        }
                    }

                    // Pressing OK shuts the editor down only when no language could be used at
                    // all.
                    NationalInstruments.X3.Base.View.MessageDialog.ShowWarning(message, GeneralEditor.OkButton, () =>
                    {
                        if (noLanguageAvailableLocal)
                        {
                            _multiProjectSupport.DoShutdown();
                        }
                    });
                };
            }
        }
        private void LoadNeededImports()
        {
            // Resolving the export makes the container create and compose the block collection
            // core; the returned value itself is not used.
            var indy = RootHost.CompositionContainer.GetExportedValue<BlockCollectionModelCore>();
        }

        private static void ValidateNoLocalizationResourcesInXap()
        {
        }

        private string ComputeLanguageDllDirectory(IClient client, string languageToUseAtStartup)
        {
            // The language folder is built under the languages pseudopath, and the client turns it
            // into an absolute path.
            var shortRelative = Path.Combine(Pseudopaths.LanguagesDirectory, languageToUseAtStartup);
            var languagePath = client.AbsolutizePath(shortRelative);
            return languagePath;
        }

        private void App_OnServerShutdown(object sender, ServerShutdownArgs e)
        {
            RootMenuRibbonProvider.ExitCommand.Execute(null, null);
        }

        private void App_OnGetMainMenu(object sender, GetMainMenuArgs e)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to catch all exceptions here.")]
        private void Application_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, execution stops here before the crash is logged.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }

            // Marking the exception handled stops the dispatcher from handling it further; the app
            // is ended instead by the kill request in the finally block, which is sent even if
            // writing the log fails.
            e.Handled = true;

            try
            {
                var exceptionMessage = string.Empty;

                // File.AppendAllText creates a missing file but not a missing directory, so the
                // log directory is made first.
                if (!Directory.Exists(CrashPaths.LogDirectory))
                {
                    Directory.CreateDirectory(CrashPaths.LogDirectory);
                }

                exceptionMessage += "Unhandled exception occurred at " + CrashPaths.CurrentTimeString + Environment.NewLine + X3Log.GetStringForException(e.Exception) + Environment.NewLine;
                    
                // Appending keeps the entries from earlier crashes in the same log file.
                File.AppendAllText(CrashPaths.LastCrashLogPathSilverlight, exceptionMessage);
                X3Log.DebugLog.WriteLine(exceptionMessage);

                X3Log.DebugLog.WriteLine("App exiting (crash)");
            }
            finally
            {
                RootHost.CompositionContainer.GetExportedValue<IClient>().IssueRequest(new AppShutdownRequest { KillApp = true }, null);
            }
            
        }
    }
}
