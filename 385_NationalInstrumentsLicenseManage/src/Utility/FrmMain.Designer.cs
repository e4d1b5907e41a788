namespace NationalInstruments.LicenseManagement.UI.Utility
{
    using System.Drawing;
    using System;
    
    
    /// <summary>
    ///Represents the MainForm.  This form is the primary
    ///form that is shown to users when they run the License Manager.
    /// </summary>
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components;

    private NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonControl ribbon;
    private NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPage ribbonPage;
    private NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup ribbonPageGroupGeneral;
    private NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup ribbonPageGroupViews;
    private NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup ribbonPageGroupActions;

    private Controls.IxridexBarButtonItem barButtonItemActivateSoftware;
    private Controls.IxridexBarButtonItem barButtonItemComputerInformation;
    private Controls.IxridexBarButtonItem barButtonItemProductSummaryView;
    private Controls.IxridexBarButtonItem barButtonItemLocalLicensesView;
    private Controls.IxridexBarButtonItem barButtonItemNetworkLicensesView;

    private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
    private Controls.IxridexBarButtonItem barButtonItemInstallLicenseFile;
    private Controls.IxridexBarButtonItem barButtonItemManageServers;
    private Controls.IxridexBarButtonItem barButtonItemAbout;
    private Controls.IxridexBarButtonItem barButtonItemExit;
    private Controls.IxridexBarButtonItem barButtonItemHelp;

    private Controls.IxridexPanelControl pnlContainer;
    private Controls.IxridexLabelControl lblLoadingNetworkLicenseData;

    private Controls.IxridexBarButtonItem barButtonItemDeactivate;
    private Controls.IxridexBarButtonItem barButtonItemEnable;
    private Controls.IxridexBarButtonItem barButtonItemDisable;
    private Controls.IxridexBarButtonItem barButtonItemRefresh;

    /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      this.components = new System.ComponentModel.Container();
      this.ribbon = new NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonControl();
      this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
      this.barButtonItemInstallLicenseFile = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemManageServers = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemAbout = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemExit = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemActivateSoftware = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemComputerInformation = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemProductSummaryView = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemLocalLicensesView = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemNetworkLicensesView = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemHelp = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemDeactivate = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemEnable = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemDisable = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.barButtonItemRefresh = new NationalInstruments.LicenseManagement.UI.Controls.IxridexBarButtonItem();
      this.ribbonPage = new NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPage();
      this.ribbonPageGroupViews = new NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup();
      this.ribbonPageGroupGeneral = new NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup();
      this.ribbonPageGroupActions = new NationalInstruments.LicenseManagement.UI.Controls.IxridexRibbonPageGroup();
      this.pnlContainer = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
      this.lblLoadingNetworkLicenseData = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).BeginInit();
      this.SuspendLayout();
      // 
      // ribbon
      // 
      this.ribbon.AllowKeyboardAccess = false;
      this.ribbon.AllowMinimizeRibbon = false;
      this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
      this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemActivateSoftware,
            this.barButtonItemComputerInformation,
            this.barButtonItemProductSummaryView,
            this.barButtonItemLocalLicensesView,
            this.barButtonItemNetworkLicensesView,
            this.barButtonItemInstallLicenseFile,
            this.barButtonItemManageServers,
            this.barButtonItemAbout,
            this.barButtonItemExit,
            this.barButtonItemHelp,
            this.barButtonItemDeactivate,
            this.barButtonItemEnable,
            this.barButtonItemDisable,
            this.barButtonItemRefresh});
      this.ribbon.Location = new System.Drawing.Point(0, 0);
      this.ribbon.MaxItemId = 16;
      this.ribbon.Name = "ribbon";
      this.ribbon.PageHeaderItemLinks.Add(this.barButtonItemHelp);
      this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage});
      this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
      this.ribbon.Size = new System.Drawing.Size(711, 155);
      // 
      // applicationMenu
      // 
      this.applicationMenu.ItemLinks.Add(this.barButtonItemInstallLicenseFile);
      this.applicationMenu.ItemLinks.Add(this.barButtonItemManageServers);
      this.applicationMenu.ItemLinks.Add(this.barButtonItemAbout, true);
      this.applicationMenu.ItemLinks.Add(this.barButtonItemExit);
      this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
      this.applicationMenu.Name = "applicationMenu";
      this.applicationMenu.Ribbon = this.ribbon;
      // 
      // barButtonItemInstallLicenseFile
      // 
      this.barButtonItemInstallLicenseFile.Caption = "barButtonItemInstallLicenseFile";
      this.barButtonItemInstallLicenseFile.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.InstallLicense_24;
      this.barButtonItemInstallLicenseFile.Id = 6;
      this.barButtonItemInstallLicenseFile.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.barButtonItemInstallLicenseFile.ItemAppearance.Normal.Options.UseFont = true;
      this.barButtonItemInstallLicenseFile.Name = "barButtonItemInstallLicenseFile";
      this.barButtonItemInstallLicenseFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemInstallLicenseFile_ItemClick);
      // 
      // barButtonItemManageServers
      // 
      this.barButtonItemManageServers.Caption = "barButtonItemManageServers";
      this.barButtonItemManageServers.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.ManageServers_24;
      this.barButtonItemManageServers.Id = 7;
      this.barButtonItemManageServers.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.barButtonItemManageServers.ItemAppearance.Normal.Options.UseFont = true;
      this.barButtonItemManageServers.Name = "barButtonItemManageServers";
      this.barButtonItemManageServers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemManageServers_ItemClick);
      // 
      // barButtonItemAbout
      // 
      this.barButtonItemAbout.Caption = "barButtonItemAbout";
      this.barButtonItemAbout.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.About_24;
      this.barButtonItemAbout.Id = 9;
      this.barButtonItemAbout.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.barButtonItemAbout.ItemAppearance.Normal.Options.UseFont = true;
      this.barButtonItemAbout.Name = "barButtonItemAbout";
      this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemAbout_ItemClick);
      // 
      // barButtonItemExit
      // 
      this.barButtonItemExit.Caption = "barButtonItemExit";
      this.barButtonItemExit.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Exit_24;
      this.barButtonItemExit.Id = 10;
      this.barButtonItemExit.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.barButtonItemExit.ItemAppearance.Normal.Options.UseFont = true;
      this.barButtonItemExit.Name = "barButtonItemExit";
      this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemExit_ItemClick);
      // 
      // barButtonItemActivateSoftware
      // 
      this.barButtonItemActivateSoftware.Caption = "activate Software";
      this.barButtonItemActivateSoftware.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Activate_32;
      this.barButtonItemActivateSoftware.Id = 1;
      this.barButtonItemActivateSoftware.Name = "barButtonItemActivateSoftware";
      this.barButtonItemActivateSoftware.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemActivateSoftware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemActivateSoftware_ItemClick);
      // 
      // barButtonItemComputerInformation
      // 
      this.barButtonItemComputerInformation.Caption = "computer Information";
      this.barButtonItemComputerInformation.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Computer_32;
      this.barButtonItemComputerInformation.Id = 2;
      this.barButtonItemComputerInformation.Name = "barButtonItemComputerInformation";
      this.barButtonItemComputerInformation.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemComputerInformation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemComputerInformation_ItemClick);
      // 
      // barButtonItemProductSummaryView
      // 
      this.barButtonItemProductSummaryView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.barButtonItemProductSummaryView.Caption = "product Summary";
      this.barButtonItemProductSummaryView.GroupIndex = 1;
      this.barButtonItemProductSummaryView.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.ProductSummary_32;
      this.barButtonItemProductSummaryView.Id = 3;
      this.barButtonItemProductSummaryView.Name = "barButtonItemProductSummaryView";
      this.barButtonItemProductSummaryView.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemProductSummaryView.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemProductSummaryView_DownChanged);
      // 
      // barButtonItemLocalLicensesView
      // 
      this.barButtonItemLocalLicensesView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.barButtonItemLocalLicensesView.Caption = "local Licenses";
      this.barButtonItemLocalLicensesView.GroupIndex = 1;
      this.barButtonItemLocalLicensesView.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.License_32;
      this.barButtonItemLocalLicensesView.Id = 4;
      this.barButtonItemLocalLicensesView.Name = "barButtonItemLocalLicensesView";
      this.barButtonItemLocalLicensesView.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemLocalLicensesView.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLocalLicensesView_DownChanged);
      // 
      // barButtonItemNetworkLicensesView
      // 
      this.barButtonItemNetworkLicensesView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.barButtonItemNetworkLicensesView.Caption = "network Licenses";
      this.barButtonItemNetworkLicensesView.GroupIndex = 1;
      this.barButtonItemNetworkLicensesView.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.NetworkLicense_32;
      this.barButtonItemNetworkLicensesView.Id = 5;
      this.barButtonItemNetworkLicensesView.Name = "barButtonItemNetworkLicensesView";
      this.barButtonItemNetworkLicensesView.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemNetworkLicensesView.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemNetworkLicensesView_DownChanged);
      // 
      // barButtonItemHelp
      // 
      this.barButtonItemHelp.Caption = "barButtonItemHelp";
      this.barButtonItemHelp.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Help;
      this.barButtonItemHelp.Id = 11;
      this.barButtonItemHelp.Name = "barButtonItemHelp";
      this.barButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemHelp_ItemClick);
      // 
      // barButtonItemDeactivate
      // 
      this.barButtonItemDeactivate.Caption = "deactivate";
      this.barButtonItemDeactivate.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Deactivate_32;
      this.barButtonItemDeactivate.Id = 12;
      this.barButtonItemDeactivate.Name = "barButtonItemDeactivate";
      this.barButtonItemDeactivate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemDeactivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDeactivate_ItemClick);
      // 
      // barButtonItemEnable
      // 
      this.barButtonItemEnable.Caption = "enable";
      this.barButtonItemEnable.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Enable_32;
      this.barButtonItemEnable.Id = 13;
      this.barButtonItemEnable.Name = "barButtonItemEnable";
      this.barButtonItemEnable.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemEnable_ItemClick);
      // 
      // barButtonItemDisable
      // 
      this.barButtonItemDisable.Caption = "disable";
      this.barButtonItemDisable.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Disable_32;
      this.barButtonItemDisable.Id = 14;
      this.barButtonItemDisable.Name = "barButtonItemDisable";
      this.barButtonItemDisable.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemDisable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDisable_ItemClick);
      // 
      // barButtonItemRefresh
      // 
      this.barButtonItemRefresh.Caption = "refresh";
      this.barButtonItemRefresh.Glyph = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Refresh_32;
      this.barButtonItemRefresh.Id = 15;
      this.barButtonItemRefresh.Name = "barButtonItemRefresh";
      this.barButtonItemRefresh.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
      this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRefresh_ItemClick);
      // 
      // ribbonPage
      // 
      this.ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupViews,
            this.ribbonPageGroupGeneral,
            this.ribbonPageGroupActions});
      this.ribbonPage.Name = "ribbonPage";
      this.ribbonPage.ResourceLookupString = "Global.EmptyString";
      this.ribbonPage.Text = "ribbonPage";
      // 
      // ribbonPageGroupViews
      // 
      this.ribbonPageGroupViews.ItemLinks.Add(this.barButtonItemProductSummaryView);
      this.ribbonPageGroupViews.ItemLinks.Add(this.barButtonItemLocalLicensesView);
      this.ribbonPageGroupViews.ItemLinks.Add(this.barButtonItemNetworkLicensesView);
      this.ribbonPageGroupViews.Name = "ribbonPageGroupViews";
      this.ribbonPageGroupViews.Text = "ribbonPageGroupViews";
      // 
      // ribbonPageGroupGeneral
      // 
      this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonItemActivateSoftware);
      this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonItemComputerInformation);
      this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonItemRefresh);
      this.ribbonPageGroupGeneral.Name = "ribbonPageGroupGeneral";
      this.ribbonPageGroupGeneral.Text = "ribbonPageGroupGeneral";
      // 
      // ribbonPageGroupActions
      // 
      this.ribbonPageGroupActions.AllowTextClipping = false;
      this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonItemDeactivate);
      this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonItemEnable);
      this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonItemDisable);
      this.ribbonPageGroupActions.Name = "ribbonPageGroupActions";
      this.ribbonPageGroupActions.Text = "ribbonPageGroupActions";
      // 
      // pnlContainer
      // 
      this.pnlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlContainer.Location = new System.Drawing.Point(0, 155);
      this.pnlContainer.Name = "pnlContainer";
      this.pnlContainer.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.pnlContainer.Size = new System.Drawing.Size(711, 367);
      this.pnlContainer.TabIndex = 0;
      // 
      // lblLoadingNetworkLicenseData
      // 
      this.lblLoadingNetworkLicenseData.AllowHtmlString = true;
      this.lblLoadingNetworkLicenseData.Appearance.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.Spinner;
      this.lblLoadingNetworkLicenseData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lblLoadingNetworkLicenseData.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.lblLoadingNetworkLicenseData.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lblLoadingNetworkLicenseData.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.lblLoadingNetworkLicenseData.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.lblLoadingNetworkLicenseData.Location = new System.Drawing.Point(0, 522);
      this.lblLoadingNetworkLicenseData.Name = "lblLoadingNetworkLicenseData";
      this.lblLoadingNetworkLicenseData.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.lblLoadingNetworkLicenseData.Size = new System.Drawing.Size(711, 21);
      this.lblLoadingNetworkLicenseData.TabIndex = 1;
      this.lblLoadingNetworkLicenseData.Text = "lblLoadingNetworkLicenseData";
      this.lblLoadingNetworkLicenseData.Visible = false;
      // 
      // FrmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(711, 543);
      this.Controls.Add(this.pnlContainer);
      this.Controls.Add(this.lblLoadingNetworkLicenseData);
      this.Controls.Add(this.ribbon);
      this.Name = "FrmMain";
      this.PreserveFormLayout = true;
      this.ResourceLookupString = "Global.EmptyString";
      this.Ribbon = this.ribbon;
      this.Text = "FrmMain";
      this.Load += new System.EventHandler(this.FrmMain_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmMain_HelpRequested);
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    }
}
