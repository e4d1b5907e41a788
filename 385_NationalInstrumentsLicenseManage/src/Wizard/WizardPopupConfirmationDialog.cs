/*
 * Shows a confirmation popup with a message, a scrollable list of strings in alternating row
 * colors, and Yes/No buttons, and reports the choice through DialogResult. The constructor stores
 * the message and list before building and localizing the controls. The Load handler then fills
 * the label, adds one row per item, and pads with blank rows until the rows reach the scroll
 * area's height. Either button sets DialogResult and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Wizard;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// This is a simple agreement screen that asks the user if they want to either continue or
    /// cancel an operation.
    /// </summary>
    internal partial class WizardPopupConfirmationDialog : WizardPopupMain
    {
        private readonly string message;

        private readonly IList<string> itemList;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPopupConfirmationDialog"/> class.
        /// </summary>
        public WizardPopupConfirmationDialog(string title, string message, IList<string> itemList)
            : base(title)
        {
            this.message = message;
            this.itemList = itemList;
            this.InitializeComponent();
            Common.Localizer.LocalizeForm(this);
        }

        /// <summary>
        /// Builds one row as a left-docked label inside a top-docked panel, both sized width by
        /// height; even indexes get the gray background and odd ones white, so consecutive rows
        /// alternate colors.
        /// </summary>
        private static IxridexPanelControl CreateListEntry(string text, int index, int width, int height)
        {
            IxridexPanelControl panel = new IxridexPanelControl();
            IxridexLabelControl lbl = new IxridexLabelControl();

            lbl.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lbl.AutoEllipsis = true;
            lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lbl.Dock = DockStyle.Left;
            lbl.ForeColor = ControlUtils.NIGrayCool36;
            lbl.Padding = new Padding(8, 6, 0, 6);
            lbl.Size = new Size(width, height);
            lbl.ResourceLookupString = "Global.EmptyString";
            lbl.Text = text;

            panel.Appearance.BackColor = (index % 2) == 0 ? ControlUtils.NIGrayCool92 : Color.White;
            panel.Appearance.Options.UseBackColor = true;
            panel.AutoSize = false;
            panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            panel.Controls.Add(lbl);
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Top;
            panel.Size = new Size(width, height);
            panel.TabStop = false;

            return panel;
        }

        private void WizardPopupConfirmationDialog_Load(object sender, EventArgs e)
        {
            this.lblMessage.Text = this.message;
            DrawingControl.SuspendDrawing(this.pnlScrollableControl);
            int yoffset = 0, index = 0;
            // itemList must not be null, because the foreach would throw.
            foreach (string item in this.itemList)
            {
                IxridexPanelControl panel = CreateListEntry(item, index++, this.scrollableControl.Width, 36);
                this.scrollableControl.Controls.Add(panel);
                // Top-docked controls are laid out from the highest child index down, so moving
                // each new row to index 0 places it below the rows added before it, keeping list
                // order top to bottom.
                this.scrollableControl.Controls.SetChildIndex(panel, 0);
                yoffset += panel.Height;
            }

            // Blank rows keep the striping going to the bottom of the visible area. For example,
            // with a height of 280 and three items, yoffset starts at 108, four 36-pixel rows
            // bring it to 252, and a final 28-pixel row reaches 280. If the items already fill the
            // height, no blank rows are added.
            while (yoffset < this.scrollableControl.Height)
            {
                IxridexPanelControl panel = CreateListEntry(string.Empty, index++, this.scrollableControl.Width, (this.scrollableControl.Height - yoffset > 36) ? 36 : this.scrollableControl.Height - yoffset);
                this.scrollableControl.Controls.Add(panel);
                this.scrollableControl.Controls.SetChildIndex(panel, 0);
                yoffset += panel.Height;
            }

            DrawingControl.ResumeDrawing(this.pnlScrollableControl);
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            // The caller reads this value after the popup closes to learn whether the user
            // confirmed.
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            Close();
        }
    }
}
