/*
 * Modal dialog that lists the values of an auto-format type, applies the selected one to a preview
 * control and shows its description. OnLoad first sites the preview control through a proxy of the
 * designer's site and wraps it in a painting control beside the list. It then fills the list,
 * which makes the selection handler format and repaint the preview. Subclasses supply the preview
 * control by overriding CreateFormatPreviewControl, and the caller reads SelectedAutoFormat after
 * the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AutoFormatEditor : Form
	{
		#region FormatPreviewControlProxy Class
		/// <summary>
		/// Hosts the preview component in the form. It paints the component by calling its Draw
		/// over the whole client area, keeps its size in step with the proxy's bounds, and disposes
		/// it along with itself.
		/// </summary>
		private class FormatPreviewControlProxy : Control
		{
			public FormatPreviewControlProxy(NationalInstruments.UI.IControlBase control)
				: base()
			{
				_control = control;
				
				SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			}
			
			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				
				_control.Draw(new NationalInstruments.UI.ComponentDrawArgs(e.Graphics, new Rectangle(0, 0, Width, Height)));
			}
			
			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
				
				if (disposing)
					_control.Dispose();
			}
			
			/// <summary>
			/// Resizing the proxy also resizes the wrapped control, so the next Draw covers the new
			/// area.
			/// </summary>
			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				base.SetBoundsCore(x, y, width, height, specified);
				
				_control.Width = width;
				_control.Height = height;
			}

			private NationalInstruments.UI.IControlBase _control;
		}
		#endregion

		#region Constructors
		public AutoFormatEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A null defaultFormat makes OnLoad select the first listed format instead.
		/// </summary>
		public AutoFormatEditor(Type formatType, ISite site, ComponentAutoFormat defaultFormat)
			: this()
		{
            _formatType = formatType;
            _site = site;
            _defaultFormat = defaultFormat;

            _previewControl = null;
            _preview = null;
		}
		#endregion
		
		#region Methods
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AutoFormatEditor));
            this._formats = new System.Windows.Forms.ListBox();
            this._separator = new System.Windows.Forms.GroupBox();
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._groupBoxDescription = new System.Windows.Forms.GroupBox();
            this._description = new System.Windows.Forms.Label();
            this._note = new System.Windows.Forms.Label();
            this._groupBoxDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // _formats
            // 
            this._formats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._formats.Location = new System.Drawing.Point(8, 8);
            this._formats.Name = "_formats";
            this._formats.Size = new System.Drawing.Size(136, 199);
            this._formats.TabIndex = 3;
            this._formats.SelectedIndexChanged += new System.EventHandler(this.OnFormatsSelectedIndexChanged);
            // 
            // _separator
            // 
            this._separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._separator.Location = new System.Drawing.Point(8, 280);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(480, 8);
            this._separator.TabIndex = 6;
            this._separator.TabStop = false;
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cancelButton.Location = new System.Drawing.Point(412, 296);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.TabIndex = 5;
            this._cancelButton.Text = "&Cancel";
            this._cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._okButton.Location = new System.Drawing.Point(332, 296);
            this._okButton.Name = "_okButton";
            this._okButton.TabIndex = 4;
            this._okButton.Text = "&OK";
            this._okButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // _groupBoxDescription
            // 
            this._groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxDescription.Controls.Add(this._description);
            this._groupBoxDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._groupBoxDescription.Location = new System.Drawing.Point(8, 216);
            this._groupBoxDescription.Name = "_groupBoxDescription";
            this._groupBoxDescription.Size = new System.Drawing.Size(306, 60);
            this._groupBoxDescription.TabIndex = 7;
            this._groupBoxDescription.TabStop = false;
            this._groupBoxDescription.Text = "Description";
            // 
            // _description
            // 
            this._description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._description.Location = new System.Drawing.Point(7, 20);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(290, 36);
            this._description.TabIndex = 0;
            // 
            // _note
            // 
            this._note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._note.Location = new System.Drawing.Point(324, 220);
            this._note.Name = "_note";
            this._note.Size = new System.Drawing.Size(156, 56);
            this._note.TabIndex = 1;
            this._note.Text = "Note: Applying an auto format resets all the appearance properties on the control" +
                " and the sub-objects of the control.";
            // 
            // AutoFormatEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(494, 328);
            this.Controls.Add(this._note);
            this.Controls.Add(this._groupBoxDescription);
            this.Controls.Add(this._separator);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._formats);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 360);
            this.Name = "AutoFormatEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Format";
            this._groupBoxDescription.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			if (FormatPreviewControl != null)
				FormatPreviewControl.Site = DesignUtility.CreateSiteProxy(FormatPreviewControl, _site);
			
			// The proxy must exist before the list is filled, because selecting an item below runs
			// the handler that invalidates it.
			_preview = new FormatPreviewControlProxy(FormatPreviewControl);
			_preview.Bounds = GetFormatPreviewBounds();
			_preview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			
			Controls.Add(_preview);

            foreach (Object value in EnumObject.GetValues(_formatType))
                _formats.Items.Add(value);

			// Setting SelectedItem raises SelectedIndexChanged, which applies the format to the
			// preview; with an empty list no format is applied.
			if (_formats.Items.Count > 0)
				_formats.SelectedItem = (_defaultFormat != null) ? (object)_defaultFormat : _formats.Items[0];
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (FormatPreviewControl != null)
					FormatPreviewControl.Site = null;
				
				if (components != null)
					components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		#endregion
	    
		#region Virtual Methods
		/// <summary>
		/// Places the preview 8 pixels right of the list, level with its top and as tall. With the
		/// list at x 8 and 136 wide, the preview starts at x 152 and leaves 12 pixels to the form's
		/// right edge.
		/// </summary>
		protected virtual Rectangle GetFormatPreviewBounds()
		{
			Point location = new Point(_formats.Location.X + _formats.Width + 8, _formats.Location.Y);
			Size size = new Size(this.Width - location.X - 12, _formats.Height);
			
			return new Rectangle(location, size);
		}
		
		private void OnFormatsSelectedIndexChanged(object sender, EventArgs e)
		{
			// The site is detached while the format is applied and restored in the finally block,
			// so the preview gets its site back even if Format throws.
			ISite fpcSite = FormatPreviewControl.Site;
			FormatPreviewControl.Site = null;

			try
			{
				SelectedAutoFormat.Format(FormatPreviewControl);
			}
			finally
			{
				FormatPreviewControl.Site = fpcSite;
			}
			
			_description.Text = SelectedAutoFormat.Description;
			
			if (_preview != null)
				_preview.Invalidate();
		}
		
		private void OnOkClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			
			Close();
		}
		
		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			
			Close();
		}
        
		protected virtual NationalInstruments.UI.IControlBase CreateFormatPreviewControl()
		{
			return null;
		}
		#endregion
		
		#region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected NationalInstruments.UI.IControlBase FormatPreviewControl
		{
			// Created on first use and cached; the base CreateFormatPreviewControl returns null.
			get
			{
				if (_previewControl == null)
					_previewControl = CreateFormatPreviewControl();

				return _previewControl;
			}
		}
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComponentAutoFormat SelectedAutoFormat
		{
			get
			{
				ComponentAutoFormat autoFormat = _formats.SelectedItem as ComponentAutoFormat;
				
				return autoFormat;
			}
		}
		#endregion
		
		#region Fields
        private ISite _site;
        private Type _formatType;
        private ComponentAutoFormat _defaultFormat;
        
        private NationalInstruments.UI.IControlBase _previewControl;
        private FormatPreviewControlProxy _preview;
        
        private System.Windows.Forms.ListBox _formats;
        private System.Windows.Forms.GroupBox _separator;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.GroupBox _groupBoxDescription;
        private System.Windows.Forms.Label _description;
        private System.Windows.Forms.Label _note;
        private System.ComponentModel.Container components;
		#endregion
	}
}
