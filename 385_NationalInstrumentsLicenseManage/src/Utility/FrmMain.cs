/*
 * Hosts three embedded license views in the panel below the ribbon and swaps between them through
 * CurrentView, which the three checkable view buttons drive. Reload disposes all three views,
 * rebuilds them, and re-selects the view that was showing. F5, the refresh button, a successful
 * activation and a license file install all trigger it. The isRefreshing flag keeps these reloads
 * from nesting. The constructor must call InitializeComponent before LoadViews, because each view
 * is built around pnlContainer and the loading label. Ribbon handlers open modal dialogs, toggle
 * the action buttons, or forward to the local or network view, and most of them log any exception
 * instead of letting it escape.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Properties;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Client = NationalInstruments.LicenseManagement.ClientInteraction.Client;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
  public partial class FrmMain : IxridexRibbonForm
  {
    /// <summary>
    /// Names the three embedded views that CurrentView maps to and from.
    /// </summary>
    private enum View
    {
      ProductSummary,
      LocalLicenses,
      NetworkLicenses
    };

    /// <summary>
    /// The values are single bits, so they combine: Deactivate | Enable is 5, which shows those two
    /// buttons and hides Disable.
    /// </summary>
    [Flags]
    public enum ActionButtons
    {
      None = 0,
      Deactivate = 1 << 0,
      Disable = 1 << 1,
      Enable = 1 << 2
    };

    private EmbMainProductView viewProductSummary;
    private EmbMainLocalLicenses viewLocalLicenses;
    private EmbMainNetworkLicenses viewNetworkLicenses;
    /// <summary>
    /// The view now on screen; it stays null until CurrentView is first assigned.
    /// </summary>
    private EmbMainView currentView;
    
    /// <summary>
    /// The getter works from the runtime type of currentView and yields null while no view has been
    /// shown. The setter hides the previous view before showing the new one.
    /// </summary>
    private View? CurrentView
    {
      get
      {
        if (currentView is EmbMainProductView) { return View.ProductSummary; }
        if (currentView is EmbMainLocalLicenses) { return View.LocalLicenses; }
        if (currentView is EmbMainNetworkLicenses) { return View.NetworkLicenses; }
        return default(View?);
      }
      set
      {
        EmbMainView view;
        // A null value falls back to ProductSummary, so the first LoadViews, which captured null,
        // opens the product summary.
        switch (value ?? View.ProductSummary)
        {
          case View.LocalLicenses: view = viewLocalLicenses; break;
          case View.NetworkLicenses: view = viewNetworkLicenses; break;
          default: view = viewProductSummary; break;
        }

        if (currentView != null) { currentView.Hide(); }
        currentView = view;
        currentView.ShowView();
      }
    }

    public FrmMain()
    {
      InitializeComponent();
      LoadViews(true);
    }

    /// <summary>
    /// Each button is set on its own: a present flag makes it Always visible and a missing flag
    /// makes it Never visible, so None hides all three.
    /// </summary>
    public void ShowActionButtons(ActionButtons actionButtons)
    {
      if (actionButtons.HasFlag(ActionButtons.Deactivate))
      {
        this.barButtonItemDeactivate.Visibility = BarItemVisibility.Always;
      }
      else
      {
        this.barButtonItemDeactivate.Visibility = BarItemVisibility.Never;
      }

      if (actionButtons.HasFlag(ActionButtons.Disable))
      {
        this.barButtonItemDisable.Visibility = BarItemVisibility.Always;
      }
      else
      {
        this.barButtonItemDisable.Visibility = BarItemVisibility.Never;
      }

      if (actionButtons.HasFlag(ActionButtons.Enable))
      {
        this.barButtonItemEnable.Visibility = BarItemVisibility.Always;
      }
      else
      {
        this.barButtonItemEnable.Visibility = BarItemVisibility.Never;
      }
    }

    /// <summary>
    /// Guards Reload against re-entry while a reload is in progress.
    /// </summary>
    private bool isRefreshing = false;

    public void Reload()
    {
      if (isRefreshing) { return; }
      isRefreshing = true;
      try
      {
        LoadViews();
        // Lets queued window messages run while the flag is still set, so an F5 or refresh click
        // among them returns early at the guard instead of nesting.
        Application.DoEvents();
      }
      finally
      {
        isRefreshing = false;
        // Sits in finally so the wait cursor set by LoadViews is cleared even if rebuilding
        // throws.
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Catches F5 at form level before child controls see it; returning true marks the key as
    /// handled.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.F5)
      {
        Reload();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void LoadViews(bool initialLoad = false)
    {
      this.Cursor = Cursors.WaitCursor;
      // Keeps the selected view before disposal so the rebuilt set reopens on the same view. This
      // local hides the field of the same name.
      var currentView = CurrentView;
      if (viewProductSummary != null) { viewProductSummary.Dispose(); }
      if (viewLocalLicenses != null) { viewLocalLicenses.Dispose(); }
      if (viewNetworkLicenses != null) { viewNetworkLicenses.Dispose(); }
      // The engine is reloaded only on later reloads; the constructor passes true and skips it.
      if (!initialLoad) { LicensingEngine.Reload(); }
      viewProductSummary = new EmbMainProductView(this.pnlContainer);
      viewLocalLicenses = new EmbMainLocalLicenses(this.pnlContainer);
      // The network view gets two callbacks that show and hide the loading label docked at the
      // bottom of the form.
      viewNetworkLicenses = new EmbMainNetworkLicenses(
          pnlContainer,
          () => lblLoadingNetworkLicenseData.Visible = true,
          () => lblLoadingNetworkLicenseData.Visible = false);
      CurrentView = currentView;
      this.Cursor = Cursors.Default;
    }
    private void FrmMain_Load(object sender, EventArgs e)
    {
      // The title joins the localized full product name and the short version with a space.
      this.Text = Localizer.Format(
        "{0} {1}",
        Localizer.GetString("Global.IXRIDEXFullName"),
        VersionUtils.ShortVersion);
      // Each panel child is shown once and then hidden, so all of them are hidden before a view is
      // chosen.
      foreach (Control control in pnlContainer.Controls)
      {
        control.Show();
        control.Hide();
      }
      // Checking this button raises its DownChanged handler, which opens the product summary view.
      barButtonItemProductSummaryView.Down = true;
      // All action buttons start hidden.
      ShowActionButtons(ActionButtons.None);
    }

    /// <summary>
    /// Down is not checked here, so this view is set whenever the button's state changes, whether
    /// it is checked or unchecked.
    /// </summary>
    private void BarButtonItemProductSummaryView_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.CurrentView = View.ProductSummary;
    }

    private void BarButtonItemLocalLicensesView_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.CurrentView = View.LocalLicenses;
    }

    private void BarButtonItemNetworkLicensesView_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.CurrentView = View.NetworkLicenses;
    }

    /// <summary>
    /// A missing License Manager executable is raised as FileNotFoundException and ends in the
    /// catch below. Once the wizard returns there are three outcomes: Activate with every
    /// activation successful reloads the views, Activate with a failure does nothing more, and any
    /// other action shows an information popup.
    /// </summary>
    private void BarButtonItemActivateSoftware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        if (!File.Exists(LicensingEngine.LicenseManagerExecutablePath))
        {
          throw new FileNotFoundException(
            StringUtils.FormatInternal(
              "License Manager exe does not exist: {0}", LicensingEngine.LicenseManagerExecutablePath));
        }
        // Launch Activation Wizard using API provided in License Manager
        WizardResponse wr = UserInterfaceEntryPoint.LaunchWizardUIAndWaitUntilCloses(null,
          new CustomWizardInfo(WizardMode.ContinueOnError),
          CultureInfo.CurrentUICulture,
          null,
          SourceOfActivation.User);
        // The views are reloaded when the user chose to activate and every activation succeeded.
        // The information popup appears when the wizard closed without an activation.
        if (wr.WizardAction == WizardAction.Activate && wr.AllActivationsSuccessful)
        {
          // Reload also resets the cursor; the line after the if block does so for the other
          // outcomes.
          this.Reload();
        }
        else if (wr.WizardAction != WizardAction.Activate)
        {
          PopupManager.PopupInformation(this,
            "FrmMain.barButtonItemActivateSoftware",
            "FrmMain.barButtonItemActivateSoftwareNoAction");
        }
        this.Cursor = Cursors.Default;
      }
      catch (Exception ex)
      {
        Logger.LogException("The Activation Wizard encountered error: {0}", ex);
        // Needed here because an exception skips the cursor reset inside the try.
        this.Cursor = Cursors.Default;
      }
    }

    private void BarButtonItemComputerInformation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        // The using block disposes the dialog once the modal call returns.
        using (PopupComputerInformation dialog = new PopupComputerInformation())
        {
          PopupManager.ShowModally(this, dialog);
        }
      }
      catch (Exception ex)
      {
        Logger.LogException("The Computer Information dialog encountered error: {0}", ex);
      }
    }

    private void BarButtonItemInstallLicenseFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        // If the install throws, the reload is skipped and the user sees an error popup as well as
        // the log entry.
        InstallLicenseFile.HandleInstallRequest();
        this.Reload();
      }
      catch (Exception ex)
      {
        PopupManager.PopupSimple(this, "Global.ErrorMessageCaption", "ErrorMessage.InstallLicenseFailed");
        Logger.LogException("The event handler for installing a license file encountered error: {0}", ex);
      }
    }

    private void BarButtonItemManageServers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        using (PopupManageVolumeLicenseServers dialog = new PopupManageVolumeLicenseServers(this))
        {
          PopupManager.ShowModally(this, dialog);
        }
      }
      catch (Exception ex)
      {
        Logger.LogException("The Manage Volume License Servers dialog encountered error: {0}", ex);
      }
    }

    private void BarButtonItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.Reload();
    }
    
    private void BarButtonItemAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        using (PopupAbout aboutDlg = new PopupAbout())
        {
          PopupManager.ShowModally(this, aboutDlg);
        }
      }
      catch (Exception ex)
      {
        Logger.LogException("The About box dialog encountered error: {0}", ex);
      }
    }

    private void BarButtonItemExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.Close();
    }

    private void BarButtonItemHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      HelpDialog.LaunchHelp(this, "/html/mainhelp2.htm");
    }

    private void FrmMain_HelpRequested(object sender, HelpEventArgs e)
    {
      // F1 opens the same page as the help button; Handled stops further help processing.
      HelpDialog.LaunchHelp(this, "/html/mainhelp2.htm");
      e.Handled = true;
    }

    private void BarButtonItemDeactivate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        // This always acts on the local licenses view, whichever view is showing.
        this.viewLocalLicenses.DeactivateSelectedNode();
      }
      catch (Exception ex)
      {
        Logger.LogException("The deactivate clicked event handler for the local licenses tree list encountered error: {0}", ex);
      }
    }

    private void BarButtonItemDisable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        this.viewNetworkLicenses.DisableSelectedNetworkLicense();
        // After a disable only Enable is shown, and after an enable only Disable, so the pair
        // toggles. If the call throws, the buttons stay as they were.
        ShowActionButtons(ActionButtons.Enable);
      }
      catch (Exception ex)
      {
        Logger.LogException("The disable clicked event handler for the network licenses tree list encountered error: {0}", ex);
      }
    }

    private void BarButtonItemEnable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        this.viewNetworkLicenses.EnableSelectedNetworkLicense();
        ShowActionButtons(ActionButtons.Disable);
      }
      catch (Exception ex)
      {
        Logger.LogException("The enable clicked event handler for the network licenses tree list encountered error: {0}", ex);
      }
    }
  }
}
