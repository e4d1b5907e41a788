using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Models;
using CrossDMClient = NationalInstruments.LicenseManagement.UI.Models.WizardClient;
using WindowsMessageBox = System.Windows.MessageBox;
using WindowsMessageBoxImage = System.Windows.MessageBoxImage;
using WindowsMessageBoxOptions = System.Windows.MessageBoxOptions;
using WindowsThread = System.Windows.Threading.Dispatcher;

namespace NationalInstruments.LicenseManagement.UI
{
  /// <summary>
  /// Provides UI user interactions
  /// </summary>
  public class UserInteractionHandler : IUserInteractionHandler
  {
    /// <summary>
    /// Shows a wizard for license activation
    /// </summary>
    /// <param name="locale">CultureInfo that specifies the user interface culture</param>
    /// <param name="sourceOfActivation">Specifies whether the wizard is launched <see cref="SourceOfActivation.Browse"/> or <see cref="SourceOfActivation.Require"/></param>
    /// <param name="checkoutRequests">Activation requests needed for activate session license. This parameter is null when <see cref="SourceOfActivation.Browse"/></param>
    /// <param name="customWizardInfo">Custom wizard information defining behavior and capability of wizard.
    /// If this parameter is provided, default value is removed for <see cref="CustomWizardInfo.WizardMode"/>, <see cref="CustomWizardInfo.DemoDays"/>, and <see cref="CustomWizardInfo.DemoStartMode"/>.</param>
    /// <param name="client">An instance of <see cref="Client"/> specifying the client. If <see cref="Client"/> object is null, the default client will be used</param>
    /// <returns>Wizard response which tells the next action (<see cref="WizardAction"/>) that needs to be taken</returns>
    public WizardResponse Activate(CultureInfo locale, SourceOfActivation sourceOfActivation, IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customWizardInfo, Client? client) =>
      ShowWizardUsingAppropriateAppDomain(locale, sourceOfActivation, checkoutRequests, customWizardInfo, client);

    /// <summary>
    /// Shows a wizard for license Browse All
    /// </summary>
    /// <param name="locale">CultureInfo that specifies the user interface culture</param>
    /// <param name="sourceOfActivation">Specifies whether the wizard is launched <see cref="SourceOfActivation.Browse"/> or <see cref="SourceOfActivation.Require"/></param>
    /// <param name="client">An instance of <see cref="Client"/> specifying the client. If <see cref="Client"/> object is null, the default client will be used</param>
    /// <returns>Wizard response which tells the next action (<see cref="WizardAction"/>) that needs to be taken</returns>
    public WizardResponse ActivateAll(CultureInfo locale, SourceOfActivation sourceOfActivation, Client? client)
    {
      // Browse All has no specific requests, so it passes an empty request list and a BrowseAll
      // wizard info with no name, a default version and BrowseAll demo start.
      CustomWizardInfo browseAllWizardInfo = new(WizardMode.ActivateAll, string.Empty, default(ClientInteraction.Version), DemoStartMode.BrowseAll);
      return ShowWizardUsingAppropriateAppDomain(locale, sourceOfActivation, new List<CheckoutRequest>(), browseAllWizardInfo, client);
    }

    /// <summary>
    /// Shows a wizard for a blocked guest
    /// </summary>
    /// <param name="locale">CultureInfo that specifies the user interface culture</param>
    public void ShowBlockedGuestDialog(CultureInfo locale)
    {
      // WPF message boxes need an STA thread. If the caller is already on one, the dialog is shown
      // inline with the UI culture swapped for the duration.
      if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
      {
        CultureInfo originalCulture = Thread.CurrentThread.CurrentUICulture;
        // A null locale keeps the caller's UI culture.
        if (locale != null && !locale.Equals(originalCulture))
        {
          Thread.CurrentThread.CurrentUICulture = locale;
        }

        try
        {
          ShowBlockedGuest();
        }
        finally
        {
          // The caller's UI culture is restored even when the message box throws, so the swap
          // never leaks to the caller.
          Thread.CurrentThread.CurrentUICulture = originalCulture;
        }
        return;
      }

      // On a non-STA caller, a dedicated STA thread shows the dialog with the requested culture,
      // and Join blocks until the user closes it.
      Thread blockedGuestDialogThread = new(ShowBlockedGuest);
      if (locale != null)
      {
        blockedGuestDialogThread.CurrentUICulture = locale;
      }
      blockedGuestDialogThread.SetApartmentState(ApartmentState.STA);
      blockedGuestDialogThread.Start();
      blockedGuestDialogThread.Join();
    }

    /// <summary>
    /// Runs the wizard in its own AppDomain. If setting up that domain runs out of memory, the
    /// wizard is shown in the current domain instead.
    /// </summary>
    private static WizardResponse ShowWizardUsingAppropriateAppDomain(CultureInfo locale, SourceOfActivation sourceOfActivation, IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customWizardInfo, Client? client)
    {
      try
      {
        return ShowWizard(locale, sourceOfActivation, checkoutRequests, customWizardInfo, client);
      }
      catch (OutOfMemoryException oom)
      {
        // We can ignore this OOM exception because we just leak memory but show the UI as intended.
        Logger.LogException("An exception was thrown while appdomain was being setup in UserInteractionHandler. Details: {0}", oom);

        using IWizardModel wizardModel = new WizardModel(checkoutRequests, customWizardInfo, client != null? new WizardClient(client) : new WizardClient(locale), sourceOfActivation);
        // This fallback path builds the model from the original arguments because nothing crossed
        // a domain boundary.
        WizardInterface wizard = new(locale, wizardModel);
        return wizard.ShowWizard();
      }
    }

    private static WizardResponse ShowWizard(CultureInfo locale, SourceOfActivation sourceOfActivation, IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customWizardInfo, Client? client)
    {
      // From MSDN: "You should call this method if you know data has changed and you need to know the current time zone for daylight saving or standard time." - https://docs.microsoft.com/en-us/dotnet/api/system.timezoneinfo.clearcacheddata
      // Appdomains with clashing cached data could lead to incorrect behavior without this step
      TimeZoneInfo.ClearCachedData();

      // Each wizard run gets a fresh domain, so its static UI and engine state are thrown away
      // when it is unloaded.
      AppDomain wizardDomain = AppDomain.CreateDomain("Contoso License Manager Wizard");
      // set data as appdomain scope does not allow to access and set parameters directly
      wizardDomain.SetData("CurrentCulture", Thread.CurrentThread.CurrentCulture);
      // Values are marshalled through SetData because the callback cannot capture locals. Each key
      // must match the GetData call in ShowWizardInAppDomain exactly.
      wizardDomain.SetData("DefaultCurrentCulture", CultureInfo.DefaultThreadCurrentCulture);
      wizardDomain.SetData("EngineLocale", LicensingEngine.Locale);
      wizardDomain.SetData("Locale", locale);
      wizardDomain.SetData("SourceOfActivation", sourceOfActivation);
      wizardDomain.SetData("CheckoutRequests", checkoutRequests);
      wizardDomain.SetData("CustomWizardInfo", customWizardInfo);
      // With no client given, a client is built from the locale, matching the fallback path.
      wizardDomain.SetData("Client", client != null ? new WizardClient(client) : new WizardClient(locale));
      // DoCallBack runs synchronously on this thread inside the wizard domain, so the results are
      // readable as soon as it returns.
      wizardDomain.DoCallBack(ShowWizardInAppDomain);

      // The domain stores either a response or an exception, never both, since the exception key
      // is cleared first and the response is only stored on success.
      WizardResponse? response = (WizardResponse?)wizardDomain.GetData("WizardResponse");
      Exception? error = (Exception?)wizardDomain.GetData("AppDomainException");

      // Unloading happens in the background so the caller is not held up while the domain tears
      // down. Failures there are only logged.
      Task.Run(() => TryUnloadAppDomain(wizardDomain)).IgnoreAwaitTag();

      // The wizard domain may have changed licensing state, so the engine in this domain re-reads
      // it.
      LicensingEngine.Reload();

      if (error != null)
      {
        // An exception that happened inside the wizard domain is rethrown here so callers see the
        // failure as if it were local.
        throw error; // to provide the same behavior as before.
      }
      return response!; // At this point, we know we have exception or response.
    }

    private static void TryUnloadAppDomain(AppDomain domain)
    {
      try
      {
        AppDomain.Unload(domain);
      }
      catch (CannotUnloadAppDomainException ex)
      {
        // Unload failures are swallowed so that a domain left loaded never turns a completed
        // wizard into an error.
        Logger.LogException("{0} was thrown while unloading the app domain. This is a WPF bug and is \"expected\" for devices with touchscreens. Details: {1}", nameof(CannotUnloadAppDomainException), ex);
        return;
      }
      catch (Exception ex)
      {
        Logger.LogException("An exception was thrown while unloading the app domain. Details: {0}", ex);
        return;
      }
    }

    // Waiting on AB#1392766 for permanent solution
    [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect", Justification = "Workaround for AB#1392766")]
    private static void ShowWizardInAppDomain()
    {
      // Both cultures are captured so the thread leaves the domain with the culture it entered
      // with.
      CultureInfo originalCulture = Thread.CurrentThread.CurrentUICulture;
      CultureInfo originalCultureInfo = Thread.CurrentThread.CurrentCulture;
      try
      {
        // The exception slot is cleared first so the caller never reads an exception left over
        // from an earlier call.
        AppDomain.CurrentDomain.SetData("AppDomainException", null);
        // Reading the values set in ShowWizard before DoCallBack into this AppDomain
        CultureInfo currentCulture = (CultureInfo)AppDomain.CurrentDomain.GetData("CurrentCulture")!;
        CultureInfo defaultCurrentCulture = (CultureInfo)AppDomain.CurrentDomain.GetData("DefaultCurrentCulture")!;
        CultureInfo engineLocale = (CultureInfo)AppDomain.CurrentDomain.GetData("EngineLocale")!;
        CultureInfo locale = (CultureInfo)AppDomain.CurrentDomain.GetData("Locale")!;
        SourceOfActivation sourceOfActivation = (SourceOfActivation)AppDomain.CurrentDomain.GetData("SourceOfActivation")!;
        IReadOnlyList<CheckoutRequest> checkoutRequests = (IReadOnlyList<CheckoutRequest>)AppDomain.CurrentDomain.GetData("CheckoutRequests")!;
        CustomWizardInfo customWizardInfo = (CustomWizardInfo)AppDomain.CurrentDomain.GetData("CustomWizardInfo")!;
        CrossDMClient client = (CrossDMClient)AppDomain.CurrentDomain.GetData("Client")!;

        // The thread culture and the domain's default cultures are both set, so threads the wizard
        // starts inherit the same cultures.
        Thread.CurrentThread.CurrentUICulture = locale;
        CultureInfo.DefaultThreadCurrentUICulture = locale;
        Thread.CurrentThread.CurrentCulture = currentCulture;
        CultureInfo.DefaultThreadCurrentCulture = defaultCurrentCulture;

        // The engine is set up anew in this domain using the caller's engine locale, without the
        // XML configuration.
        LicensingEngine.Initialize(engineLocale, loadExtraServerMetadata: false);
        using (IWizardModel wizardModel = new WizardModel(checkoutRequests, customWizardInfo, client, sourceOfActivation))
        {
          WizardInterface wizard = new(locale, wizardModel);

          var wizardResponse = wizard.ShowWizard();
          AppDomain.CurrentDomain.SetData("WizardResponse", wizardResponse);
        }
        // Shuts down this thread's dispatcher, if one was created, before the domain is unloaded.
        // The forced collection and finalizer wait then reclaim UI objects that are not
        // disposable.
        WindowsThread.FromThread(Thread.CurrentThread)?.InvokeShutdown();
        //Calling GC to reclaim memory of non-Disposable objects used in UI.
        GC.Collect();
        GC.WaitForPendingFinalizers();
      }
      catch (Exception ex)
      {
        // The exception is handed back to the calling domain instead of being thrown across
        // DoCallBack.
        AppDomain.CurrentDomain.SetData("AppDomainException", ex);
        Logger.LogException("An exception was thrown in the Activation Wizard App Domain. Details: {0}", ex);
      }
      finally
      {
        Thread.CurrentThread.CurrentUICulture = originalCulture;
        Thread.CurrentThread.CurrentCulture = originalCultureInfo;
      }
    }

    private void ShowBlockedGuest()
    {
      // DefaultDesktopOnly shows the box without an owner window.
      WindowsMessageBoxOptions options = WindowsMessageBoxOptions.DefaultDesktopOnly;
      // For right-to-left cultures the text is right-aligned and read right to left.
      if (Thread.CurrentThread.CurrentUICulture?.TextInfo.IsRightToLeft ?? false)
      {
        options |= WindowsMessageBoxOptions.RightAlign | WindowsMessageBoxOptions.RtlReading;
      }

      _ = WindowsMessageBox.Show(LocalizedResources.LocalizedResources.UserInteractionHandler_BlockedGuest, LocalizedResources.LocalizedResources.Global_IxridexFullName, System.Windows.MessageBoxButton.OK, WindowsMessageBoxImage.None, System.Windows.MessageBoxResult.None, options);
    }
  }
}
