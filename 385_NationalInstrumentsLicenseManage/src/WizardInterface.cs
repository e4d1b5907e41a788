using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.UI.ViewModels;
using NationalInstruments.LicenseManagement.UI.Views;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace NationalInstruments.LicenseManagement.UI
{
  /// <summary>
  /// Shows the wizard window on an STA thread and turns every failure into a Cancel response.
  /// </summary>
  internal sealed class WizardInterface
  {
    private readonly CultureInfo _locale;
    private readonly IWizardModel _wizardModel;
    private readonly IUserAccountService _userAccountService;

    public WizardInterface(CultureInfo locale, IWizardModel wizardModel)
    {
      _locale = locale;
      _wizardModel = wizardModel;
      // UserAccountService needs to be created here to create the service on STA thread
      _userAccountService = UserAccountServiceProvider.CreateUserAccountService();
    }

    public WizardResponse ShowWizard()
    {
      // Defaults to Cancel, so any exception or early exit reports Cancel.
      WizardResponse wizardResponse = new(WizardAction.Cancel);
      try
      {
        // The wizard needs an STA thread, so one is started when the caller is not on one
        if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
        {
          Thread wizardThread = new(() =>
          {
            // The new thread does not inherit this thread's UI culture, so the locale is applied
            // explicitly.
            Thread.CurrentThread.CurrentUICulture = _locale;
            wizardResponse = ShowWizardDialog();
          });
          wizardThread.SetApartmentState(ApartmentState.STA);
          wizardThread.Start();
          wizardThread.Join();
        }
        else
        {
          wizardResponse = ShowWizardDialog();
        }
      }
      catch (Exception e)
      {
        // Errors are logged and reported as Cancel, never rethrown.
        Logger.LogException("Error when showing the wizard. Exception: {0}", e);
      }

      return wizardResponse;
    }

    private WizardResponse ShowWizardDialog()
    {
      try
      {
        using WizardViewModel wizardViewModel = new(_wizardModel, _userAccountService, null, null, null);
        WizardWindow activationWizardWindow = new()
        {
          DataContext = wizardViewModel
        };
        wizardViewModel.CloseWizardAction = () => activationWizardWindow.Close();

        //CancelCommand usually gets called only on users clicking cancel button, but it needs to be called when user closes the window without clicking cancel button as well.
        //So we register to the closed event and execute CancelCommand for that path.
        activationWizardWindow.Loaded += (sender, args) => wizardViewModel.StartWizardNavigation();
        // Closing the window by any means runs Cancel, not only the Cancel button.
        activationWizardWindow.Closed += (sender, args) =>
        {
          WizardPageViewModelBase.CancelCommand.Execute(activationWizardWindow);
        };
        // The account service dispatches onto this window's thread while the dialog is open. The
        // finally block always resets it.
        UserAccountServiceProvider.AssignDispatcher(new WizardDispatcher(activationWizardWindow.Dispatcher));
        activationWizardWindow.ShowDialog();
        // Returns whatever response the model holds once the modal dialog closes.
        return _wizardModel.WizardResponse;
      }
      catch (Exception exception)
      {
        Logger.LogException("One of the operations in Wizard UI failed. Exception: {0}", exception);

        // When there are clients connected to the pool and active session activations are not
        // served we would have acquired licenses when launching the wizard. These licenses
        // should be freed when wizard terminated abruptly due to an  error.
        if (_wizardModel.CustomWizardInfo.WizardMode == WizardMode.EnterCode)
        {
          // Only in EnterCode mode are the requested licenses checked back in after a UI failure.
          _wizardModel.Checkin(_wizardModel.CheckoutRequests);
        }

        return new WizardResponse(WizardAction.Cancel);
      }
      finally
      {
        UserAccountServiceProvider.ResetDispatcher();
      }
    }
  }
}
