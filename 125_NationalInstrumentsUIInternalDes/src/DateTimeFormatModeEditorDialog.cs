/*
 * Lets the user pick a DateTime format mode type and shows a sample of it. OnLoad fills the list
 * with every value of DateTimeFormatModeType, then selects the type named by the descriptor that
 * the initial mode exposes through IServiceProvider. Each selection change calls UpdatePreview,
 * which formats a fixed DateTime through SelectedMode. SelectedMode is not stored: each read
 * builds a mode from whichever list item is selected at that moment.
 */
#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{

    /// <summary>
    /// Provides the editing user interface for DateTime Axis Mode.
    /// </summary>
    internal class DateTimeFormatModeEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
    {
        /// <summary>
        /// Read only once, in HandleInitialFormatModeSetup during OnLoad, so setting it later has
        /// no effect on the dialog.
        /// </summary>
        private NationalInstruments.UI.DateTimeFormatMode _initialMode;
        /// <summary>
        /// Captured once when the type is initialized, so every dialog instance previews the same
        /// instant rather than the time it was opened.
        /// </summary>
        private static readonly System.DateTime PreviewValue = System.DateTime.Now;
        /// <summary>
        /// One shared instance serves the parameterless constructor and the fallback in
        /// GetSelectedFormatMode.
        /// </summary>
        private static readonly NationalInstruments.UI.DateTimeFormatMode DefaultFormatMode = NationalInstruments.UI.DateTimeFormatMode.CreateShortTimeMode();
        private System.Windows.Forms.GroupBox _previewGroupBox;
        private System.Windows.Forms.Label _preview;
        private System.Windows.Forms.Label _modeLabel;
        private System.Windows.Forms.ListBox _mode;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFormatModeEditorDialog"/> class.
        /// </summary>
        public DateTimeFormatModeEditorDialog()
            : this(DefaultFormatMode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFormatModeEditorDialog"/> class.
        /// </summary>
        /// <param name="initialMode">
        /// Intial format mode for the dialog.
        /// </param>
        public DateTimeFormatModeEditorDialog(NationalInstruments.UI.DateTimeFormatMode initialMode)
        {
            InitializeComponent();
            _initialMode = initialMode;
        }

        /// <summary>
        /// Gets the selected DateTimeFormatMode.
        /// </summary>
        public NationalInstruments.UI.DateTimeFormatMode SelectedMode
        {
            get
            {
                return GetSelectedFormatMode();
            }
        }
        private void InitializeComponent()
        {
            this._previewGroupBox = new System.Windows.Forms.GroupBox();
            this._preview = new System.Windows.Forms.Label();
            this._modeLabel = new System.Windows.Forms.Label();
            this._mode = new System.Windows.Forms.ListBox();
            this._previewGroupBox.SuspendLayout();
            this.SuspendLayout();
 // _okButton
            this._okButton.Location = new System.Drawing.Point(166, 119);
 // _cancelButton
            this._cancelButton.Location = new System.Drawing.Point(246, 119);
 // _separator
            this._separator.Location = new System.Drawing.Point(8, 104);
            this._separator.Size = new System.Drawing.Size(314, 8);
 // _previewGroupBox
            this._previewGroupBox.Controls.Add(this._preview);
            this._previewGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._previewGroupBox.Location = new System.Drawing.Point(136, 22);
            this._previewGroupBox.Name = "_previewGroupBox";
            this._previewGroupBox.Size = new System.Drawing.Size(186, 62);
            this._previewGroupBox.TabIndex = 9;
            this._previewGroupBox.TabStop = false;
            this._previewGroupBox.Text = "Preview";
 // _preview
            this._preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._preview.Location = new System.Drawing.Point(3, 18);
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(180, 41);
            this._preview.TabIndex = 0;
            this._preview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
 // _modeLabel
            this._modeLabel.Location = new System.Drawing.Point(8, 3);
            this._modeLabel.Name = "_modeLabel";
            this._modeLabel.Size = new System.Drawing.Size(65, 20);
            this._modeLabel.TabIndex = 7;
            this._modeLabel.Text = "Mode:";
            this._modeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
 // _mode
            this._mode.ItemHeight = 16;
            this._mode.Location = new System.Drawing.Point(8, 26);
            this._mode.Name = "_mode";
            this._mode.Size = new System.Drawing.Size(120, 68);
            this._mode.TabIndex = 8;
            this._mode.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectedIndexChanged);
 // DateTimeFormatModeEditorDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 151);
            this.Controls.Add(this._previewGroupBox);
            this.Controls.Add(this._modeLabel);
            this.Controls.Add(this._mode);
            this.Name = "DateTimeFormatModeEditorDialog";
            this.Text = "DateTime Format Mode Editor";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._mode, 0);
            this.Controls.SetChildIndex(this._modeLabel, 0);
            this.Controls.SetChildIndex(this._previewGroupBox, 0);
            this._previewGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Handles the load event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            foreach (NationalInstruments.Restricted.DateTimeFormatModeType modeType in System.Enum.GetValues(typeof(NationalInstruments.Restricted.DateTimeFormatModeType)))
            {
                _mode.Items.Add(modeType);
            }

            // Runs after the list is filled, because SelectedItem can only select an item that is
            // already present. Changing the selection from none raises SelectedIndexChanged, which
            // draws the first preview.
            HandleInitialFormatModeSetup();
        }

        private void HandleInitialFormatModeSetup()
        {
            NationalInstruments.Restricted.DateTimeFormatModeDescriptor descriptor = GetDescriptor(_initialMode);
            _mode.SelectedItem = descriptor.Type;
            _mode.Focus();
        }

        /// <summary>
        /// Only ShortTime and LongTime get a fresh mode. Any other enum value returns the shared
        /// DefaultFormatMode instance.
        /// </summary>
        private NationalInstruments.UI.DateTimeFormatMode GetSelectedFormatMode()
        {
            NationalInstruments.UI.DateTimeFormatMode mode = DefaultFormatMode;

            switch (GetSelectedFormatModeType())
            {
                case NationalInstruments.Restricted.DateTimeFormatModeType.ShortTime:
                    mode = NationalInstruments.UI.DateTimeFormatMode.CreateShortTimeMode();
                    break;
                case NationalInstruments.Restricted.DateTimeFormatModeType.LongTime:
                    mode = NationalInstruments.UI.DateTimeFormatMode.CreateLongTimeMode();
                    break;
            }

            return mode;
        }

        private NationalInstruments.Restricted.DateTimeFormatModeType GetSelectedFormatModeType()
        {
            // Unboxing to the enum requires a selection, because a null SelectedItem throws here.
            object result = _mode.SelectedItem;
            return (NationalInstruments.Restricted.DateTimeFormatModeType)result;
        }

        private void UpdatePreview()
        {
            NationalInstruments.UI.DateTimeFormatModeArgs args = new NationalInstruments.UI.DateTimeFormatModeArgs(PreviewValue);
            // Goes through SelectedMode, so the preview text comes from the same mode that a
            // caller would receive.
            _preview.Text = SelectedMode.FormatValue(null, args);
        }

        private static NationalInstruments.Restricted.DateTimeFormatModeDescriptor GetDescriptor(NationalInstruments.UI.DateTimeFormatMode mode)
        {
            // The explicit cast throws InvalidCastException if the mode does not implement
            // IServiceProvider, while the 'as' below yields null if the service is not a
            // descriptor.
            System.IServiceProvider provider = (System.IServiceProvider)mode;
            NationalInstruments.Restricted.DateTimeFormatModeDescriptor result = provider.GetService(typeof(NationalInstruments.Restricted.DateTimeFormatModeDescriptor)) as NationalInstruments.Restricted.DateTimeFormatModeDescriptor;
            return result;
        }

        private void OnModeSelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }
    }
}
