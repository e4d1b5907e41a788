using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
	internal class AutoFormatEditor : Form
	{
		private System.ComponentModel.ISite _site;
		private Type _formatType;
		private ComponentAutoFormat _defaultFormat;
		private IControlBase _previewControl;
		private FormatPreviewControlProxy _preview;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox _formats;
		private System.Windows.Forms.GroupBox _separator;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.GroupBox _groupBoxDescription;
		private System.Windows.Forms.Label _description;

		public AutoFormatEditor()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			InitializeAutoScale();
		}

		public AutoFormatEditor(Type formatType, ISite site, ComponentAutoFormat defaultFormat) : this()
		{
			_formatType = formatType;
			_site = site;
			_defaultFormat = defaultFormat;
			_previewControl = null;
			_preview = null;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AutoFormatEditor));
			this._formats = new System.Windows.Forms.ListBox();
			this._separator = new System.Windows.Forms.GroupBox();
			this._cancelButton = new System.Windows.Forms.Button();
			this._okButton = new System.Windows.Forms.Button();
			this._groupBoxDescription = new System.Windows.Forms.GroupBox();
			this._description = new System.Windows.Forms.Label();
			this._groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// _formats
			// 
			this._formats.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left));
			this._formats.Location = new System.Drawing.Point(8, 8);
			this._formats.Name = "_formats";
			this._formats.Size = new System.Drawing.Size(136, 199);
			this._formats.TabIndex = 3;
			this._formats.SelectedIndexChanged += new System.EventHandler(this.OnFormatsSelectedIndexChanged);
			// 
			// _separator
			// 
			this._separator.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this._separator.Location = new System.Drawing.Point(8, 280);
			this._separator.Name = "_separator";
			this._separator.Size = new System.Drawing.Size(480, 8);
			this._separator.TabIndex = 6;
			this._separator.TabStop = false;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
			this._okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
			this._groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this._groupBoxDescription.Controls.Add(this._description);
			this._groupBoxDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._groupBoxDescription.Location = new System.Drawing.Point(8, 216);
			this._groupBoxDescription.Name = "_groupBoxDescription";
			this._groupBoxDescription.Size = new System.Drawing.Size(480, 60);
			this._groupBoxDescription.TabIndex = 7;
			this._groupBoxDescription.TabStop = false;
			this._groupBoxDescription.Text = "Description";
			// 
			// _description
			// 
			this._description.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this._description.Location = new System.Drawing.Point(7, 20);
			this._description.Name = "_description";
			this._description.Size = new System.Drawing.Size(464, 36);
			this._description.TabIndex = 0;
			// 
			// AutoFormatEditor
			// 
			this.AcceptButton = this._okButton;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(494, 328);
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

		private void InitializeAutoScale()
		{
			// This is required by the WinForms Automatic Layout
			this.AutoScaleDimensions = new System.Drawing.SizeF(5, 13);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// We proxy the site for the format preview control so that the user can interact with it within this dialog.
			if(FormatPreviewControl != null)
			{
				FormatPreviewControl.Site = DesignUtility.CreateSiteProxy(FormatPreviewControl, _site);
			}
			// FormatPreviewControl may be null here; the proxy then holds null and its paint and
			// resize would dereference it.
			_preview = new FormatPreviewControlProxy(FormatPreviewControl);
			_preview.Bounds = GetFormatPreviewBounds();
			_preview.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left) | AnchorStyles.Right);
			this.Controls.Add(_preview);
			// Each value of _formatType becomes one list entry, so the list is filled only after
			// the preview exists and the first selection can format it.
			foreach (object item in EnumObject.GetValues(_formatType))
			{
				_formats.Items.Add(item);
			}
			if (_formats.Items.Count > 0)
			{
				// Setting SelectedItem raises SelectedIndexChanged, which formats the preview and
				// fills the description. An empty list leaves both blank.
				_formats.SelectedItem = (_defaultFormat != null) ? _defaultFormat : _formats.Items[0];
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// We need to remove the site proxy associated with the control we're formatting, and pass it
				// back onto the designer for disposal.
				if (FormatPreviewControl != null)
				{
					// Clearing the site removes the proxy site set in OnLoad before the dialog and
					// its preview proxy are disposed.
					FormatPreviewControl.Site = null;
				}

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets the bounds of the preview control.
		/// </summary>
		/// <returns></returns>
		protected virtual Rectangle GetFormatPreviewBounds()
		{
			// The preview sits 8 pixels right of the list, top-aligned with it; with the list at X
			// 8 and width 136 it starts at X 152.
			Point loc = new Point(_formats.Location.X + _formats.Width + 8, _formats.Location.Y);
			// Width leaves a 12 pixel right margin, so a 500 wide form gives 500 - 152 - 12 = 336.
			Size size = new Size(Width - loc.X - 12, _formats.Height);

			return new Rectangle(loc, size);
		}

		private void OnFormatsSelectedIndexChanged(object sender, EventArgs e)
		{
			//we need to remove the site proxy associated with the control since formatting
			//may cause controls to move or resize, meaning they cease to be a child of this dialog.
			//The designer will not tolerate this.
			ISite s = FormatPreviewControl.Site;
			// The site is detached only while formatting and restored in finally, so a throwing
			// Format still leaves the preview sited.
			FormatPreviewControl.Site = null;
			try
			{
				// SelectedAutoFormat is null when the selected item is not a ComponentAutoFormat,
				// and this call then throws.
				SelectedAutoFormat.Format(FormatPreviewControl);
			} 
			finally
			{
				FormatPreviewControl.Site = s;
			}

			_description.Text = SelectedAutoFormat.Description;
			if (_preview != null)
			{
				// _preview is null while OnLoad has not yet created it.
				_preview.Invalidate();
			}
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

		/// <summary>
		/// Gets the preview control used for formatting a sample control.
		/// </summary>
		/// <returns></returns>
		protected virtual IControlBase CreateFormatPreviewControl()
		{
			return null;
		}

		/// <summary>
		/// Gets the preview control to perform auto formatting on to show the user.
		/// </summary>
		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected IControlBase FormatPreviewControl
		{
			get
			{
				if (_previewControl == null)
				{
					// Created lazily on first access and cached, so a null result is asked for
					// again on every access.
					_previewControl = CreateFormatPreviewControl();
				}
				return _previewControl;
			}
		}

		/// <summary>
		/// Gets the selected format.
		/// </summary>
		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ComponentAutoFormat SelectedAutoFormat
		{
			get
			{
				ComponentAutoFormat f = _formats.SelectedItem as ComponentAutoFormat;
				return f;
			}
		}

		// Extracts a 'control-like' type that wraps the underlying format preview control.  We do this
		// to provide gui preview capability.
		// The reason for doing this is that ControlBase derived classes have a Draw method that requires
		// a ComponentDrawArgs structure to be passed to it.  Wrapping the ControlBase avoids changing
		// the formatter class to allow modification of the draw parameters.
		private class FormatPreviewControlProxy : Control
		{
			private IControlBase _control;

			public FormatPreviewControlProxy(IControlBase control)
			{
				_control = control;
				// UserPaint with AllPaintingInWmPaint lets OnPaint draw the whole surface;
				// ResizeRedraw repaints on every resize.
				SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				// The wrapped control draws into the full client area of this proxy.
				_control.Draw(new ComponentDrawArgs(e.Graphics, new Rectangle(0, 0, Width, Height)));
			}

			protected override void Dispose(bool disposing)
			{
				// The proxy owns the wrapped control and disposes it together with itself.
				base.Dispose (disposing);
				if( disposing )
				{
					((IDisposable)_control).Dispose();
				}
			}

			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				base.SetBoundsCore (x, y, width, height, specified);
				// Keeps the wrapped control's size equal to the proxy's so drawing fills the new
				// bounds.
				_control.Width = width;
				_control.Height = height;
			}
		}
	}
}
