/*
 * Dialog listing the clients currently using one network license. The public constructor chains to
 * the designer setup, then stores a tree node, the license and a status image. Load uses these to
 * fill the labels from the node's display columns 0–2 and its parent's column 0. It then binds the
 * grid to the license's InUseClients. Load also appends an unbound Source column whose field name
 * is a localized string. The grid fills each cell of that column by calling the unbound-data
 * handler, which reads the matching client's IsDisconnected flag.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using SysColor = System.Drawing.Color;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
    /// <summary>
    /// License clients information form; show an table of license client names and client IP addresses
    /// </summary>
    internal class PopupNetworkLicenseClientInformation : Controls.IxridexSimpleForm
    {
        /// <summary>
        /// Set once by the public constructor and read only in Load and the unbound-data handler.
        /// Load dereferences the node's ParentNode, so the node must have a parent.
        /// </summary>
        TreeListNode selectedInfoNode;
        INetworkLicense selectedNetworkLicense;
        System.Drawing.Image selectedNetworkLicenseStatusImage;

        private System.ComponentModel.IContainer components;
        private Controls.IxridexLabelControl lblProductName;
        private Controls.IxridexLabelControl lblLicenseName;
        private Controls.IxridexLabelControl lblSeatCount;
        private Controls.IxridexGridControl gridClients;
        private Controls.IxridexGridView viewClients;

        #region Lifecycle
        public PopupNetworkLicenseClientInformation(TreeListNode node, INetworkLicense license, System.Drawing.Image nodeStatusImage) : this()
        {
            this.selectedInfoNode = node;
            this.selectedNetworkLicense = license;
            this.selectedNetworkLicenseStatusImage = nodeStatusImage;
        }

        /// <summary>
        /// Builds only the controls; the public constructor's this() call runs it first, so the
        /// fields are assigned after the designer setup.
        /// </summary>
        private PopupNetworkLicenseClientInformation()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Event Handlers
        private void PopupNetworkLicenseClientInformation_Load(object sender, EventArgs e)
        {
            this.lblProductName.Text = selectedInfoNode.ParentNode.GetDisplayText(0);
            this.lblLicenseName.Appearance.Image = selectedNetworkLicenseStatusImage;
            // The license label combines the node's first two display columns, and the seat label
            // uses the third.
            this.lblLicenseName.Text = Localizer.GetFormattedString("PopupNetworkLicenseClientInformation.LicenseName", selectedInfoNode.GetDisplayText(0), selectedInfoNode.GetDisplayText(1));
            this.lblSeatCount.Text = Localizer.GetFormattedString("PopupNetworkLicenseClientInformation.SeatInUse", selectedInfoNode.GetDisplayText(2));

            // Fix up the style of the grid.
            this.viewClients.Appearance.HeaderPanel.BackColor = ControlUtils.NIWhite;
            this.gridClients.DataSource = selectedNetworkLicense.InUseClients;
            // The localized text serves as the field name, so it matches no client property.
            // Together with UnboundType, this makes the grid ask CustomUnboundColumnData for each
            // cell.
            GridColumn columnSource = this.viewClients.Columns.AddField(Localizer.GetString("PopupNetworkLicenseClientInformation.Source"));
            // Columns.Count already includes the new column here, so it becomes the last visible
            // column.
            columnSource.VisibleIndex = this.viewClients.Columns.Count;
            columnSource.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.viewClients.CustomUnboundColumnData += this.ViewClients_CustomUnboundColumnData;
            // Sizing runs after the unbound column and its handler exist, so the Source text is
            // part of the fit.
            this.viewClients.BestFitColumns();
        }

        void ViewClients_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // The handler recognizes the column by recomputing the same localized string, so both
            // places must use the same resource key.
            if (e.Column.FieldName == Localizer.GetString("PopupNetworkLicenseClientInformation.Source"))
            {
                // Each call enumerates InUseClients again into a list so it can be indexed.
                // ListSourceRowIndex 2, for example, selects the third client, assuming the
                // enumeration order matches the bound data.
                System.Collections.Generic.IList<IInUseClient> clients = new System.Collections.Generic.List<IInUseClient>(selectedNetworkLicense.InUseClients);
                if (clients[e.ListSourceRowIndex].IsDisconnected)
                {
                    e.Value = Localizer.GetString("PopupNetworkLicenseClientInformation.DisconnectedLicense");
                }
                else
                {
                    e.Value = Localizer.GetString("PopupNetworkLicenseClientInformation.NetworkCheckout");
                }
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.lblProductName = new Controls.IxridexLabelControl();
            this.lblLicenseName = new Controls.IxridexLabelControl();
            this.lblSeatCount = new Controls.IxridexLabelControl();
            this.gridClients = new Controls.IxridexGridControl();
            this.viewClients = new Controls.IxridexGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClients)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.lblProductName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblProductName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblProductName.Location = new System.Drawing.Point(0, 4);
            this.lblProductName.MaximumSize = new System.Drawing.Size(600, 25);
            this.lblProductName.MinimumSize = new System.Drawing.Size(440, 25);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.ResourceLookupString = "Global.EmptyString";
            this.lblProductName.Size = new System.Drawing.Size(545, 25);
            this.lblProductName.TabIndex = 2;
            this.lblProductName.Text = "lblProductName";
            // 
            // lblLicenseName
            // 
            this.lblLicenseName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLicenseName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLicenseName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblLicenseName.Location = new System.Drawing.Point(0, 32);
            this.lblLicenseName.MaximumSize = new System.Drawing.Size(600, 27);
            this.lblLicenseName.MinimumSize = new System.Drawing.Size(486, 27);
            this.lblLicenseName.Name = "lblLicenseName";
            this.lblLicenseName.Padding = new System.Windows.Forms.Padding(0, 2, 0, 5);
            this.lblLicenseName.ResourceLookupString = "Global.EmptyString";
            this.lblLicenseName.Size = new System.Drawing.Size(586, 27);
            this.lblLicenseName.TabIndex = 1;
            this.lblLicenseName.Text = "lblLicenseName";
            // 
            // lblSeatCount
            // 
            this.lblSeatCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblSeatCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSeatCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeatCount.Location = new System.Drawing.Point(0, 269);
            this.lblSeatCount.MaximumSize = new System.Drawing.Size(800, 25);
            this.lblSeatCount.MinimumSize = new System.Drawing.Size(586, 25);
            this.lblSeatCount.Name = "lblSeatCount";
            this.lblSeatCount.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblSeatCount.ResourceLookupString = "Global.EmptyString";
            this.lblSeatCount.Size = new System.Drawing.Size(586, 25);
            this.lblSeatCount.TabIndex = 2;
            this.lblSeatCount.Text = "lblSeatCount";
            // 
            // gridClients
            // 
            this.gridClients.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridClients.Location = new System.Drawing.Point(0, 59);
            this.gridClients.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridClients.MainView = this.viewClients;
            this.gridClients.MaximumSize = new System.Drawing.Size(586, 210);
            this.gridClients.MinimumSize = new System.Drawing.Size(586, 210);
            this.gridClients.Name = "gridClients";
            this.gridClients.ShowOnlyPredefinedDetails = true;
            this.gridClients.Size = new System.Drawing.Size(586, 210);
            this.gridClients.TabIndex = 3;
            this.gridClients.TabStop = false;
            this.gridClients.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewClients});
            // 
            // viewClients
            // 
            this.viewClients.Appearance.HeaderPanel.BackColor = SysColor.FromArgb(192, 0, 0);
            this.viewClients.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewClients.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.viewClients.Appearance.HeaderPanel.Options.UseFont = true;
            this.viewClients.GridControl = this.gridClients;
            this.viewClients.Name = "viewClients";
            // 
            // PopupNetworkLicenseClientInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 293);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblSeatCount);
            this.Controls.Add(this.gridClients);
            this.Controls.Add(this.lblLicenseName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupNetworkLicenseClientInformation";
            this.ResourceLookupString = "Global.EmptyString";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PopupNetworkLicenseClientInformation";
            this.Load += new System.EventHandler(this.PopupNetworkLicenseClientInformation_Load);
            this.Controls.SetChildIndex(this.lblLicenseName, 0);
            this.Controls.SetChildIndex(this.gridClients, 0);
            this.Controls.SetChildIndex(this.lblSeatCount, 0);
            this.Controls.SetChildIndex(this.lblProductName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClients)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
