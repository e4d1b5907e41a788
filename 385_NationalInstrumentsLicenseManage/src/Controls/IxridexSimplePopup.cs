using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.UI.Properties;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Notification popup showing a title and a message.
    /// </summary>
    public class IxridexSimplePopup : IxridexSimpleForm
    {
        #region Members

        private IxridexLabelControl lblMessage;
        private IxridexLabelControl lblTitle;
        /// <summary>
        /// Both stay empty when the parameterless constructor is used, so Load falls back to the
        /// "Global.EmptyString" lookup key for them.
        /// </summary>
        string title = string.Empty;
        string message = string.Empty;
        #endregion

        #region implementation

        public IxridexSimplePopup()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructs Simple popup message box with a title and message
        /// </summary>
        /// <param name="title"> title of the message box</param>
        /// <param name="message"> message to be displayed</param>
        public IxridexSimplePopup(string title, string message)
        {
            InitializeComponent();
            // Both values are only stored here. Load passes them to Localizer.GetString, so
            // callers supply lookup strings rather than final text.
            this.title = title;
            this.message = message;
        }
        /// <summary>
        /// Determines whether the title label will let clicks pass through it.
        /// </summary>
        [DefaultValue(false)]
        public bool TitleClickThrough
        {
            get { return lblTitle.ClickThrough; }
            set { lblTitle.ClickThrough = value; }
        }

        /// <summary>
        /// Access to the title label for applications that wish to customize it
        /// </summary>
        public IxridexLabelControl LabelTitle 
        {
            get { return lblTitle; }
            set { lblTitle = value; }
        }

        /// <summary>
        /// Access to the message label for applications that wish to customize it
        /// </summary>
        public IxridexLabelControl LabelMessage
        {
            get { return lblMessage; }
            set { lblMessage = value; }
        }

        /// <summary>
        /// Intercept the escape key to close the popup.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the popup, and returning true marks the key as handled so it goes no
            // further.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Message box load with properties on the message and title and size of the message box.
        /// </summary>
        private void IxridexPopupSimple_Load(object sender, EventArgs e)
        {
            // A null or empty title or message is replaced by the "Global.EmptyString" key, so
            // Localizer.GetString never receives null or empty.
            if (string.IsNullOrEmpty(title))
            {
                title = "Global.EmptyString";
            }

            if (string.IsNullOrEmpty(message))
            {
                message = "Global.EmptyString";
            }

            // Set the title and message.
            lblTitle.Text = Localizer.GetString(title);
            lblMessage.Text = Localizer.GetString(message);

            // This runs after the text is set so the title's current width is used. It centres the
            // title and keeps its designer Y. Example: client width 486 and label width 100 give x
            // = 193. A label wider than the client gives a negative x.
            lblTitle.Location = new Point((ClientSize.Width - lblTitle.Width) / 2, lblTitle.Location.Y);
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            lblMessage = new IxridexLabelControl();
            lblTitle = new IxridexLabelControl();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblMessage.Dock = DockStyle.Top;
            lblMessage.Location = new Point(0, 32);
            lblMessage.MaximumSize = new Size(485, 0);
            lblMessage.Name = "lblMessage";
            lblMessage.Padding = new Padding(6);
            lblMessage.ResourceLookupString = "Global.EmptyString";
            lblMessage.Size = new Size(485, 27);
            lblMessage.TabIndex = 1;
            lblMessage.Text = "lblMessage";
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Image = Resources.LicenseManager_16;
            lblTitle.ImageAlignToText = ImageAlignToText.LeftCenter;
            lblTitle.Location = new Point(0, 6);
            lblTitle.Name = "lblTitle";
            lblTitle.ResourceLookupString = "Global.EmptyString";
            lblTitle.Size = new Size(57, 20);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "lblTitle";
            // 
            // IxridexSimplePopup
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(486, 57);
            Controls.Add(lblTitle);
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IxridexSimplePopup";
            ResourceLookupString = "Global.EmptyString";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Load += new EventHandler(IxridexPopupSimple_Load);
            Controls.SetChildIndex(lblMessage, 0);
            Controls.SetChildIndex(lblTitle, 0);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
