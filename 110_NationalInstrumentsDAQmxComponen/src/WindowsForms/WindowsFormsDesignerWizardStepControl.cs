/*
 * A wizard page that shows the wizard's options in a property grid beside a preview of the result,
 * split into a form tab holding a live control and a code tab holding generated source.
 * Construction with a wizard subscribes to its OptionChanged event. Loading builds the first
 * preview update, and each option change destroys and rebuilds it while painting of the form tab
 * is suspended. This control owns the preview update: it removes it from the tab, disposes it and
 * clears the field before a replacement is built and again on disposal.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class WindowsFormsDesignerWizardStepControl : DaqWizardStepControl
    {
        /// <summary>
        /// Null only when the parameterless constructor was used; read through Wizard to get a
        /// specific exception instead of a null reference.
        /// </summary>
        IDaqWindowsFormsDesignerWizard _wizard;
        /// <summary>
        /// The current preview update; null before the first load and after each DestroyUpdate.
        /// </summary>
        DesignerWizardUpdate<Control> _update;

        /// <summary>
        /// Designer required variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.GroupBox _groupOptions;
        private System.Windows.Forms.PropertyGrid _options;
        private System.Windows.Forms.ImageList _tabPreviewImages;
        private System.Windows.Forms.GroupBox _groupPreview;
        private System.Windows.Forms.TabControl _tabPreview;
        private System.Windows.Forms.TabPage _tabPreviewUI;
        private System.Windows.Forms.TabPage _tabPreviewCode;
        private System.Windows.Forms.RichTextBox _previewCode;

        /// <summary>
        /// A control built this way has no wizard, so loading it throws once CreateUpdate reaches
        /// the Wizard property.
        /// </summary>
        public WindowsFormsDesignerWizardStepControl()
        {
            _wizard = null;
            _update = null;

            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        public WindowsFormsDesignerWizardStepControl(IDaqWindowsFormsDesignerWizard wizard)
            : this()
        {
            ParameterCheck.ValidateNotNull(wizard, "wizard");

            _wizard = wizard;
            // The handler keeps this control subscribed to the wizard until Dispose unsubscribes it.
            _wizard.OptionChanged += new EventHandler<EventArgs>(OnWizardOptionChanged);
            // The grid edits the object returned by Options, not a copy made here.
            _options.SelectedObject = _wizard.Options;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsFormsDesignerWizardStepControl));
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._groupOptions = new System.Windows.Forms.GroupBox();
            this._options = new System.Windows.Forms.PropertyGrid();
            this._tabPreviewImages = new System.Windows.Forms.ImageList(this.components);
            this._groupPreview = new System.Windows.Forms.GroupBox();
            this._tabPreview = new System.Windows.Forms.TabControl();
            this._tabPreviewUI = new System.Windows.Forms.TabPage();
            this._tabPreviewCode = new System.Windows.Forms.TabPage();
            this._previewCode = new System.Windows.Forms.RichTextBox();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._groupOptions.SuspendLayout();
            this._groupPreview.SuspendLayout();
            this._tabPreview.SuspendLayout();
            this._tabPreviewCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._groupOptions);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._groupPreview);
            this._splitContainer.Size = new System.Drawing.Size(604, 275);
            this._splitContainer.SplitterDistance = 254;
            this._splitContainer.TabIndex = 7;
            // 
            // _groupOptions
            // 
            this._groupOptions.Controls.Add(this._options);
            this._groupOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupOptions.Location = new System.Drawing.Point(0, 0);
            this._groupOptions.Name = "_groupOptions";
            this._groupOptions.Size = new System.Drawing.Size(254, 275);
            this._groupOptions.TabIndex = 0;
            this._groupOptions.TabStop = false;
            this._groupOptions.Text = "Options";
            // 
            // _options
            // 
            this._options.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._options.Location = new System.Drawing.Point(4, 20);
            this._options.Name = "_options";
            this._options.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this._options.Size = new System.Drawing.Size(244, 249);
            this._options.TabIndex = 0;
            this._options.ToolbarVisible = false;
            // 
            // _tabPreviewImages
            // 
            this._tabPreviewImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_tabPreviewImages.ImageStream")));
            this._tabPreviewImages.Images.SetKeyName(0, "Form.bmp");
            this._tabPreviewImages.Images.SetKeyName(1, "Code.bmp");
            // 
            // _groupPreview
            // 
            this._groupPreview.Controls.Add(this._tabPreview);
            this._groupPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupPreview.Location = new System.Drawing.Point(0, 0);
            this._groupPreview.Name = "_groupPreview";
            this._groupPreview.Size = new System.Drawing.Size(346, 275);
            this._groupPreview.TabIndex = 0;
            this._groupPreview.TabStop = false;
            this._groupPreview.Text = "Preview";
            // 
            // _tabPreview
            // 
            this._tabPreview.Controls.Add(this._tabPreviewUI);
            this._tabPreview.Controls.Add(this._tabPreviewCode);
            this._tabPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabPreview.ImageList = this._tabPreviewImages;
            this._tabPreview.Location = new System.Drawing.Point(3, 16);
            this._tabPreview.Name = "_tabPreview";
            this._tabPreview.SelectedIndex = 0;
            this._tabPreview.Size = new System.Drawing.Size(340, 256);
            this._tabPreview.TabIndex = 1;
            // 
            // _tabPreviewUI
            // 
            this._tabPreviewUI.ImageIndex = 0;
            this._tabPreviewUI.Location = new System.Drawing.Point(4, 23);
            this._tabPreviewUI.Name = "_tabPreviewUI";
            this._tabPreviewUI.Padding = new System.Windows.Forms.Padding(3);
            this._tabPreviewUI.Size = new System.Drawing.Size(332, 229);
            this._tabPreviewUI.TabIndex = 0;
            this._tabPreviewUI.Text = "Form";
            // 
            // _tabPreviewCode
            // 
            this._tabPreviewCode.Controls.Add(this._previewCode);
            this._tabPreviewCode.ImageIndex = 1;
            this._tabPreviewCode.Location = new System.Drawing.Point(4, 23);
            this._tabPreviewCode.Name = "_tabPreviewCode";
            this._tabPreviewCode.Padding = new System.Windows.Forms.Padding(3);
            this._tabPreviewCode.Size = new System.Drawing.Size(332, 229);
            this._tabPreviewCode.TabIndex = 1;
            this._tabPreviewCode.Text = "Code";
            // 
            // _previewCode
            // 
            this._previewCode.BackColor = System.Drawing.Color.White;
            this._previewCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._previewCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this._previewCode.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._previewCode.Location = new System.Drawing.Point(3, 3);
            this._previewCode.Name = "_previewCode";
            this._previewCode.ReadOnly = true;
            this._previewCode.Size = new System.Drawing.Size(326, 223);
            this._previewCode.TabIndex = 0;
            this._previewCode.Text = "";
            this._previewCode.WordWrap = false;
            // 
            // DaqWindowsFormsDesignerWizardStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Name = "DaqWindowsFormsDesignerWizardStepControl";
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this._groupOptions.ResumeLayout(false);
            this._groupPreview.ResumeLayout(false);
            this._tabPreview.ResumeLayout(false);
            this._tabPreviewCode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Throws the wizard-UI-created-without-wizard exception whenever no wizard was supplied.
        /// </summary>
        private IDaqWindowsFormsDesignerWizard Wizard
        {
            get
            {
                if (_wizard == null)
                {
                    throw ExceptionBuilder.WizardUICreatedWithoutWizard();
                }
                return _wizard;
            }
        }

        protected override void Dispose(bool disposing)
        {
            ParameterCheck.NoValidation(disposing, "disposing");

            if (disposing)
            {
                if (_wizard != null)
                {
                    // A new delegate over the same method and target compares equal, so this
                    // removes the handler added in the constructor.
                    _wizard.OptionChanged -= new EventHandler<EventArgs>(OnWizardOptionChanged);
                }

                if (components != null)
                {
                    components.Dispose();
                }

                // Releases the preview update before base.Dispose tears down the tab page that
                // holds its control.
                DestroyUpdate();
            }

            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            ParameterCheck.NoValidation(e, "e");

            // Building here means the tab page's size at load time decides where the preview
            // control is centred.
            CreateUpdate();
        }

        private void CreateUpdate()
        {
            // Any earlier update is torn down first, so at most one preview control sits in the
            // tab.
            if (_update != null)
            {
                DestroyUpdate();
            }

            _update = Wizard.CreateUpdate(DesignerWizardUpdateContext.Preview);
            Control updateControl = _update.ViewControl;

            // Centres the control using integer division: if the page is 332 by 229 and the
            // control is 200 by 100, the location is (66, 64); a control larger than the page gets
            // negative coordinates.
            int x = (_tabPreviewUI.Width - updateControl.Width) / 2;
            int y = (_tabPreviewUI.Height - updateControl.Height) / 2;
            updateControl.Location = new Point(x, y);

            _tabPreviewUI.Controls.Add(updateControl);

            // The code tab shows the handlers and methods this update reports, rendered through
            // the host's code provider.
            _previewCode.Text = GeneratePreview(_update.GetEventHandlers(), _update.GetMethods());
        }

        private void DestroyUpdate()
        {
            if (_update != null)
            {
                // The text is cleared and the control detached before Dispose, so the tab never
                // keeps a disposed control.
                _previewCode.Text = string.Empty;
                _tabPreviewUI.Controls.Remove(_update.ViewControl);
                _update.Dispose();
                _update = null;
            }
        }

        /// <summary>
        /// Returns an empty string when the host gives no code provider or no target type
        /// declaration; only handlers is checked for null, and methods is passed on as given.
        /// </summary>
        private string GeneratePreview(DesignerWizardEventHandler[] handlers, DesignerWizardMethod[] methods)
        {
            ParameterCheck.ValidateNotNull(handlers, "handlers");

            string code = string.Empty;

            System.CodeDom.Compiler.CodeDomProvider codeProvider = _wizard.Context.Host.GetCodeDomProvider();
            if (codeProvider != null)
            {
                System.CodeDom.CodeTypeDeclaration targetType = _wizard.Context.Host.GetCodeTypeDeclaration();
                if (targetType != null)
                {
                    code = DesignUtility.GeneratePreviewCode(codeProvider, targetType, handlers, methods);
                }
            }

            return code;
        }

        /// <summary>
        /// Every option change rebuilds the whole preview rather than patching the existing one.
        /// </summary>
        private void OnWizardOptionChanged(object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");

            try
            {
                // Redraw is suspended only while the form tab is showing, so removing the old
                // control and adding the new one is not painted step by step.
                if (_tabPreview.SelectedTab == _tabPreviewUI)
                {
                    Win32.SendMessage(
                        new HandleRef(this, _tabPreviewUI.Handle),
                        Win32.WM_SETREDRAW,
                        Win32.FALSE,
                        0);
                }

                DestroyUpdate();
                CreateUpdate();
            }
            finally
            {
                // Runs even when the rebuild throws, so a failed rebuild still turns redraw back
                // on for the form tab.
                if (_tabPreview.SelectedTab == _tabPreviewUI)
                {
                    Win32.SendMessage(
                        new HandleRef(this, _tabPreviewUI.Handle),
                        Win32.WM_SETREDRAW,
                        Win32.TRUE,
                        0);
                    
                    // Turning redraw back on does not repaint by itself, so the page and its
                    // children are invalidated to show the new preview.
                    _tabPreviewUI.Invalidate(true);
                }
            }
        }

    }
}
