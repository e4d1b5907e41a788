/*
 * Modal dialog that lets the user pick a DateTime format mode from a list of mode types and
 * previews the choice. On load, the list is filled with every DateTimeFormatModeType, and the
 * initial mode's type is selected through its descriptor. Each selection change formats a fixed
 * sample time with the chosen mode. SelectedMode builds a new mode from the current selection.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments;
    using NationalInstruments.Design;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class DateTimeFormatModeEditorDialog : ModalEditorDialog
    {
        private GroupBox _previewGroupBox;
        private Label _preview;
        private Label _modeLabel;
        private ListBox _mode;
        /// <summary>
        /// Captured once when the type initializes, so every preview in the process shows the same
        /// instant.
        /// </summary>
        private static readonly DateTime PreviewValue = DateTime.Now;
        private static readonly DateTimeFormatMode DefaultFormatMode = DateTimeFormatMode.CreateShortTimeMode();
        private DateTimeFormatMode _initialMode;

        public DateTimeFormatModeEditorDialog()
            : this(DefaultFormatMode)
        {
        }

        public DateTimeFormatModeEditorDialog(DateTimeFormatMode initialMode)
        {
            this.InitializeComponent();
            this.InitializeAutoScale();
            // Only stored at this point; it is applied in OnLoad, after the list items have been
            // added.
            this._initialMode = initialMode;
        }

        private void InitializeComponent()
        {
            this._previewGroupBox = new GroupBox();
            this._preview = new Label();
            this._modeLabel = new Label();
            this._mode = new ListBox();
            this._previewGroupBox.SuspendLayout();
            base.SuspendLayout();
            base._okButton.Location = new Point(0xa6, 0x77);
            base._cancelButton.Location = new Point(0xf6, 0x77);
            base._separator.Location = new Point(8, 0x68);
            base._separator.Size = new Size(0x13a, 8);
            this._previewGroupBox.Controls.Add(this._preview);
            this._previewGroupBox.FlatStyle = FlatStyle.System;
            this._previewGroupBox.Location = new Point(0x88, 0x16);
            this._previewGroupBox.Name = "_previewGroupBox";
            this._previewGroupBox.Size = new Size(0xba, 0x3e);
            this._previewGroupBox.TabIndex = 9;
            this._previewGroupBox.TabStop = false;
            this._previewGroupBox.Text = "Preview";
            this._preview.Dock = DockStyle.Fill;
            this._preview.Location = new Point(3, 0x12);
            this._preview.Name = "_preview";
            this._preview.Size = new Size(0xb4, 0x29);
            this._preview.TabIndex = 0;
            this._preview.TextAlign = ContentAlignment.MiddleCenter;
            this._modeLabel.Location = new Point(8, 3);
            this._modeLabel.Name = "_modeLabel";
            this._modeLabel.Size = new Size(0x41, 20);
            this._modeLabel.TabIndex = 7;
            this._modeLabel.Text = "Mode:";
            this._modeLabel.TextAlign = ContentAlignment.BottomLeft;
            this._mode.ItemHeight = 0x10;
            this._mode.Location = new Point(8, 0x1a);
            this._mode.Name = "_mode";
            this._mode.Size = new Size(120, 0x44);
            this._mode.TabIndex = 8;
            this._mode.SelectedIndexChanged += new EventHandler(this.OnModeSelectedIndexChanged);
            this.ClientSize = new Size(0x14e, 0x97);
            base.Controls.Add(this._previewGroupBox);
            base.Controls.Add(this._modeLabel);
            base.Controls.Add(this._mode);
            this.Name = "DateTimeFormatModeEditorDialog";
            this.Text = "DateTime Format Mode Editor";
            base.Controls.SetChildIndex(base._okButton, 0);
            base.Controls.SetChildIndex(base._cancelButton, 0);
            base.Controls.SetChildIndex(base._separator, 0);
            base.Controls.SetChildIndex(this._mode, 0);
            base.Controls.SetChildIndex(this._modeLabel, 0);
            base.Controls.SetChildIndex(this._previewGroupBox, 0);
            this._previewGroupBox.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void InitializeAutoScale()
        {
            this.AutoScaleDimensions = new SizeF(5f, 13f);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (DateTimeFormatModeType type in Enum.GetValues(typeof(DateTimeFormatModeType)))
            {
                this._mode.Items.Add(type);
            }
            this.HandleInitialFormatModeSetup();
        }

        private void HandleInitialFormatModeSetup()
        {
            DateTimeFormatModeDescriptor descriptor = this.GetDescriptor(this._initialMode);
            // Setting the selection raises SelectedIndexChanged, which fills the preview for the
            // initial mode.
            this._mode.SelectedItem = descriptor.Type;
            this._mode.Focus();
        }

        private DateTimeFormatMode GetSelectedFormatMode()
        {
            DateTimeFormatMode formatMode = DefaultFormatMode;
            // Only ShortTime and LongTime build a new mode; any other type falls back to the
            // shared short-time default instance.
            switch (this.GetSelectedFormatModeType())
            {
                case DateTimeFormatModeType.ShortTime:
                    formatMode = DateTimeFormatMode.CreateShortTimeMode();
                    break;

                case DateTimeFormatModeType.LongTime:
                    formatMode = DateTimeFormatMode.CreateLongTimeMode();
                    break;
            }
            return formatMode;
        }

        private DateTimeFormatModeType GetSelectedFormatModeType()
        {
            object selectedItem = this._mode.SelectedItem;
            // Requires a selection, because a null SelectedItem cannot be unboxed to the enum.
            return (DateTimeFormatModeType)selectedItem;
        }

        private void UpdatePreview()
        {
            DateTimeFormatModeArgs args = new DateTimeFormatModeArgs(PreviewValue);
            this._preview.Text = this.SelectedMode.FormatValue(null, args);
        }

        private void OnModeSelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdatePreview();
        }

        private DateTimeFormatModeDescriptor GetDescriptor(DateTimeFormatMode mode)
        {
            // The mode is asked for its descriptor through IServiceProvider, which this assignment
            // shows DateTimeFormatMode implements. A mode that supplies no descriptor yields null.
            IServiceProvider provider = mode;
            return (provider.GetService(typeof(DateTimeFormatModeDescriptor)) as DateTimeFormatModeDescriptor);
        }

        public DateTimeFormatMode SelectedMode
        {
            get
            {
                return this.GetSelectedFormatMode();
            }
        }
    }
}
