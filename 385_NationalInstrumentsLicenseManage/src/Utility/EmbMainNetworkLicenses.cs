/*
 * Shows one tab per network license server from the licensing engine, or a centered hyperlink
 * label when there are none. Construction builds a view for each server and raises the start
 * callback once if at least one tab exists. Each server view reports back through
 * ServerLoadedCallback, and the finish callback fires when the number of reports equals the page
 * count. The selected tab index is kept in a static field, so it carries across instances and is
 * the tab the enable and disable actions act on.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
    internal class EmbMainNetworkLicenses : EmbMainView
    {
        public EmbMainNetworkLicenses(Control parent, Action serversStartLoadingCallback, Action serversFinishLoadingCallback) : base(parent)
        {
            InitializeComponent();
            this.serversStartLoadingCallback = serversStartLoadingCallback;
            this.serversFinishLoadingCallback = serversFinishLoadingCallback;
            // Clearing the callbacks on dispose stops later server-loaded reports from calling
            // into the owner once this view is gone.
            CallOnDispose(() => this.serversStartLoadingCallback = null);
            CallOnDispose(() => this.serversFinishLoadingCallback = null);
            lblNoServers.Text = Localizer.GetString("Global.NoServers");
            LoadNetworkServers();
        }

        public void DisableSelectedNetworkLicense()
        {
            // Acts on whichever tab SelectedPageChanged last reported, or the restored static
            // index.
            embMainNetworkLicensesServers[lastSelectedPage].DisableSelectedNode();
        }

        public void EnableSelectedNetworkLicense()
        {
            embMainNetworkLicensesServers[lastSelectedPage].EnableSelectedNode();
        }

        protected override void OnShow()
        {
            // The bound check matters because lastSelectedPage is static and may come from an
            // earlier instance with more servers: index 2 with only 2 servers skips the update.
            if (embMainNetworkLicensesServers.Count() > lastSelectedPage)
                embMainNetworkLicensesServers[lastSelectedPage].UpdateActionButtons();
        }

        private void LoadNetworkServers()
        {
            // Each server view is given ServerLoadedCallback, which it calls when its own loading
            // completes.
            embMainNetworkLicensesServers = LicensingEngine.NetworkServers.Select(server => new EmbMainNetworkLicensesServer(server, ServerLoadedCallback)).ToList();
            autoTabControl.SetPages(embMainNetworkLicensesServers, lastSelectedPage);
            autoTabControl.Visible = autoTabControl.PageCount > 0;
            lblNoServers.Visible = autoTabControl.PageCount == 0;
            // With no servers, neither the start callback nor the finish callback is ever raised.
            if (autoTabControl.PageCount > 0 && serversStartLoadingCallback != null)
                serversStartLoadingCallback();
        }

        private void ServerLoadedCallback()
        {
            serversLoadedCount++;
            // Testing for equality makes the finish callback fire once, when the last server
            // reports: for three servers, on the third call.
            if (serversLoadedCount == autoTabControl.PageCount && serversFinishLoadingCallback != null)
                serversFinishLoadingCallback();
        }

        private void AutoTabControl_SelectedPageChanged(object sender, AutoTabControl.SelectedPageChangedEventArgs e)
        {
            lastSelectedPage = e.PageIndex;
        }

        private void LblNoServers_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                // The dialog opens only when the hosting form is FrmMain; otherwise the click does
                // nothing.
                FrmMain frmMain = ParentForm as FrmMain;
                if (frmMain != null)
                {
                    using (PopupManageVolumeLicenseServers popupManageVolumeLicenseServers = new PopupManageVolumeLicenseServers(frmMain))
                        PopupManager.ShowModally(TopLevelControl as Form, popupManageVolumeLicenseServers);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception does not leave the click handler.
                Logger.LogException("The Manage Volume License Servers dialog encountered error: {0}", ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            autoTabControl = new AutoTabControl();
            lblNoServers = new IxridexLabelControl();
            SuspendLayout();
            autoTabControl.DefaultTabPagePadding = new Padding(0, 3, 0, 0);
            autoTabControl.Dock = DockStyle.Fill;
            autoTabControl.Location = new Point(0, 0);
            autoTabControl.Name = "autoTabControl";
            autoTabControl.Size = new Size(700, 375);
            autoTabControl.TabIndex = 0;
            autoTabControl.SelectedPageChanged += AutoTabControl_SelectedPageChanged;
            lblNoServers.AllowHtmlString = true;
            lblNoServers.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            lblNoServers.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblNoServers.Dock = DockStyle.Top;
            lblNoServers.Location = new Point(0, 0);
            lblNoServers.Name = "lblNoServers";
            lblNoServers.Padding = new Padding(0, 50, 0, 0);
            lblNoServers.Size = new Size(700, 65);
            lblNoServers.TabIndex = 1;
            lblNoServers.Text = "lblNoServers";
            lblNoServers.HyperlinkClick += LblNoServers_HyperlinkClick;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblNoServers);
            Controls.Add(autoTabControl);
            Name = "EmbMainNetworkLicenses";
            Size = new Size(700, 375);
            ResumeLayout(false);
        }

        /// <summary>
        /// Static, so it is shared by all instances and kept between constructions.
        /// </summary>
        private static int lastSelectedPage = 0;
        private Action serversStartLoadingCallback = null;
        private Action serversFinishLoadingCallback = null;
        private int serversLoadedCount = 0;
        private List<EmbMainNetworkLicensesServer> embMainNetworkLicensesServers = null;
        private IContainer components = null;
        private AutoTabControl autoTabControl;
        private IxridexLabelControl lblNoServers;
    }
}
