using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Localization.Restricted;
using NationalInstruments.Core.Logging;
using NationalInstruments.SourceModel.Common;

namespace NationalInstruments.Shell.Restricted
{
    /// <summary>
    /// X3 shell application base class.
    /// </summary>
    [Todo("devuser", "See if we can use generics in XAML in SL5 -- i.e. x:TypeArguments. It would make this class way cooler.")]
    public abstract class ShellApplication : Application
    {
        /// <summary>
        /// Key under which the language preference is stored, separately for each application type.
        /// </summary>
        private const string LanguageSettingToken = "ApplicationLanguage";

        /// <summary>
        /// Null means the preference has not been read yet; after the first read the value is
        /// cached.
        /// </summary>
        private string _language;

        /// <summary>
        /// Gets/sets the application host.
        /// </summary>
        protected ICompositionHost AppCompositionHost { get; set; }

        /// <summary>
        /// OnUnhandledError delegate.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Delegate")]
        protected delegate void DOMErrorReporter(DispatcherUnhandledExceptionEventArgs e);

        /// <summary>
        /// Gets/sets an action to take when an error occurs.
        /// </summary>
        protected DOMErrorReporter ErrorReporter {get;set;}

        /// <summary>
        /// ShellApplication constructor.
        /// </summary>
        protected ShellApplication()
        {
            // This is the default reporter. Subclasses may replace it, for example with
            // ReportErrorToHtmlPage.
            this.ErrorReporter = new DOMErrorReporter(ReportErrorUsingDebugSupport);

            // The handlers are attached in the constructor so they are in place before the Startup
            // event can fire.
            this.Startup += new StartupEventHandler(this.ShellApplicationStartup);
            this.Exit += new ExitEventHandler(this.ShellApplicationExit);
            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(this.ShellApplicationUnhandledException);
        }

        /// <summary>
        /// Gets the language to use for this application.
        /// </summary>
        public string Language
        {
            get
            {
                // The preference is read only once. Later calls to the static setter with another
                // instance's type do not refresh this cache.
                if (this._language == null)
                {
                    this._language = GetApplicationLanguagePreference(this.GetType());
                }
                return this._language;
            }
            set
            {
                // The preference is persisted before the cache is updated. If persisting throws,
                // the cached value stays unchanged.
                SetApplicationLanguagePreference(this.GetType(), value);

                this._language = value;
            }
        }

        /// <summary>
        /// Returns the application's language preference. This should be used when examining the 
        /// language preference.
        /// </summary>
        public static string GetApplicationLanguagePreference(Type appInstanceType)
        {
            // Falls back to "en-US" when no preference is stored for this type.
            return PreferencesHelper.GetPreference<string>(appInstanceType, LanguageSettingToken, "en-US");
        }

        /// <summary>
        /// Sets the application's language preference. This should only be used when setting 
        /// the application language preference.  This will internally serialize the language
        /// preference for this particular application.
        /// </summary>
        public static void SetApplicationLanguagePreference(Type appInstanceType, string language)
        {
            PreferencesHelper.SetPreference(appInstanceType, LanguageSettingToken, language);
        }

        #region Initialization 

        /// <summary>
        /// Adds a feature set to this application.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Lameness")]
        protected static void AddFeatureSet<TFeatureSet>(ICompositionHost host) where TFeatureSet : class, IApplicationFeatureSet, new()
        {
            var newBatch = new CompositionBatch();
            // The instance is created through the host rather than with new, so the host can
            // supply what the feature set needs.
            IApplicationFeatureSet featureSet = (IApplicationFeatureSet)host.CreateInstance<TFeatureSet>();
            newBatch.AddExportedValue<IApplicationFeatureSet>(featureSet);

            // The feature set is composed into the container before InitializeApplication runs, so
            // other parts can already find it as an IApplicationFeatureSet.
            host.CompositionContainer.Compose(newBatch);

            if (featureSet != null)
            {
                // Receives the running Application object, not the host.
                featureSet.InitializeApplication(Application.Current);
            }
        }

        /// <summary>
        /// Adds a child log to the global log.
        /// </summary>
        protected static void AddLog(ICompositionHost host, string name)
        {
            Verifier.VerifyArgumentIsNotNull(host, "host");
            Verifier.VerifyArgumentIsNotNull(name, "name");

            var newBatch = new CompositionBatch();
            // Each call adds another child of the global log and exports it as an ILog.
            newBatch.AddExportedValue<ILog>(NationalInstruments.Core.Logging.Log.Global.AddChildLog(name));
            host.CompositionContainer.Compose(newBatch);
        }

        /// <summary>
        /// Initializes the application language based on client machine settings.
        /// </summary>
        protected static void InitializeLanguage(string language)
        {
            // InvariantCulture here is only a starting value. It is applied only if the requested
            // name resolves.
            CultureInfo cultureInfo = CultureInfo.InvariantCulture;

            // if the requested language's culture is in memory, apply it.
            bool languageIsValid = true;
            try
            {
                // Only CultureNotFoundException is caught. Other exceptions from the constructor,
                // such as a null name, propagate to the caller.
                cultureInfo = new CultureInfo(language);
            }
            catch (CultureNotFoundException)
            {
                languageIsValid = false;
            }
            // For an unknown culture name, the thread's cultures are left as they were.
            if (languageIsValid)
            {
                // Both cultures are set: formatting uses CurrentCulture, and resource lookup uses
                // CurrentUICulture.
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }
        }

        #endregion

        #region Application lifecycle

        /// <summary>
        /// Initialize the Application object.
        /// </summary>
        protected virtual void ShellApplicationStartup(object sender, StartupEventArgs e)
        {
            // The culture is applied before the page is created, so the page is built with
            // localized resources.
            ShellApplication.InitializeLanguage(this.Language);
            ShellInstance.CreatePage(this.GetPageName());

            // we want to initialize the application model before anything else is
            // displayed, but also not before the application has finished loading.
            this.Dispatcher.BeginInvoke(new Action(this.InitializeApplication));
        }

        /// <summary>
        /// Shutdown the application and cleanup resources.
        /// </summary>
        protected virtual void ShellApplicationExit(object sender, ExitEventArgs e)
        {
            // Exit can occur before InitializeApplication has created the host, so the host may
            // still be null.
            if (this.AppCompositionHost != null)
            {
                this.AppCompositionHost.Dispose();
            }
        }
        #endregion

        #region Error handling

        /// <summary>
        /// Unhandled error handler.
        /// </summary>
        protected virtual void ShellApplicationUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception is left unhandled so the debugger can break
            // on it.
            if (!Debugger.IsAttached)
            {
                // Marking the exception handled keeps the plug-in running. The report is queued on
                // the dispatcher, so it runs after this handler returns.
                e.Handled = true;
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.ReportErrorToDOM(e);
                }));
            }
        }

        /// <summary>
        /// Reports the given error to the DOM.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DOM", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DOM", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Wewanttocatchallexceptionshere.")]
        protected virtual void ReportErrorToDOM(DispatcherUnhandledExceptionEventArgs e)
        {
            // By default, use the X3 internal error reporting to yell at the user.
            // There are cases when the ShellControl.dll we work with is too old to pop up a dialog.
            // Therefore, we revert to the very crude, very generic DOM exception reporting.
            try
            {
                // Exceptions from the reporter are swallowed, so a failed report cannot raise a
                // new unhandled error.
                this.ErrorReporter(e);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Reports an error using the DebugSupport framework.
        /// </summary>
        protected static void ReportErrorUsingDebugSupport(DispatcherUnhandledExceptionEventArgs e)
        {
            DebugSupport.ReportInternalErrorToUser(e.Exception);
        }

        /// <summary>
        /// Reports an error using the lameo, generic Silverlight DOM error reporting
        /// </summary>
        protected static void ReportErrorToHtmlPage(DispatcherUnhandledExceptionEventArgs e)
        {
            string errorMsg = DebugSupport.GetErrorReportDetail(e.Exception);
            // The message is embedded in a double-quoted script string. Backslashes are doubled
            // first, so the backslashes added later are not doubled again. Double quotes become
            // single quotes, and every line-break form becomes a \n escape. Example: a\b"c
            // followed by CRLF becomes a\\b'c\n.
            errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n");
            // Throwing inside page script passes the error to the browser's own script error
            // reporting.
            dynamic hostWindow = System.Windows.Interop.BrowserInteropHelper.HostScript;
            hostWindow.eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
        }

        #endregion

        #region Initialization Helpers

        /// <summary>
        /// Initialize the Application model.
        /// </summary>
        /// <param name="onInitialized">Called when initialization is complete.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.ComponentModel.Composition.Hosting.CompositionBatch", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Lameness")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.ComponentModel.Composition.Hosting.CompositionBatch", Justification = "TODO")]
        protected void InitializeApplication<TFeatureSet>(Action onInitialized)
            where TFeatureSet : class, IApplicationFeatureSet, new()
        {
            // Each call creates a new host and overwrites the previous one in AppCompositionHost.
            this.AppCompositionHost = CompositionHost.InitializeNew(null);

            var newBatch = new CompositionBatch();
            // The feature set must be composed before the shell instance and page are initialized
            // from the same host.
            AddFeatureSet<TFeatureSet>(this.AppCompositionHost);

            ShellInstance.InitializeNew(this.AppCompositionHost);
            // onInitialized is passed on unchanged and is called when page initialization
            // finishes.
            ShellInstance.InitializePage(this.AppCompositionHost, onInitialized);
        }

        /// <summary>
        /// Get the root page name to display.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Lameness")]
        protected virtual string GetPageName<TFeatureSet>()
        {
            // look for a LocalizationToken "ApplicationName" and use it as the title.
            string title = LocalizationHelpers.GetLocalizedString(typeof(TFeatureSet), "ApplicationName");
            // The title comes from the "ApplicationName" token, looked up relative to
            // TFeatureSet's type.
            return title;
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Initialize required Application services.
        /// </summary>
        protected abstract void InitializeApplication();

        /// <summary>
        /// Return the page to load for this application.
        /// </summary>
        protected abstract string GetPageName();
        #endregion
    }
}
