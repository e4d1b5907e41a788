/*
 * Draws a flat button from panels: four thin border panels surround a centre panel that holds a
 * centred, wrapping label. The control and every child send mouse enter, leave, down and up to one
 * set of handlers. These handlers recolour the borders, the background and the text for the
 * normal, hover and pressed states. Clicks on the children are raised as this control's own Click
 * unless Disabled is set. Disabled halves the alpha of the normal colours and stops the state
 * handlers. BtnSize and BtnMinimumSize resize the borders and the centre together, keeping each
 * border's thickness and giving the rest to the centre.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Skin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
  [ToolboxItem(true)]
  class IxridexSimpleButtonTransparent : IxridexPanelControl
  {
    //------------------------------------------------------------------------------
    // Constructors
    //------------------------------------------------------------------------------
    #region Constructors

    public IxridexSimpleButtonTransparent()
    {
      // The colour property initializers run before this constructor body, so InitializeComponent
      // paints the children with their default colours.
      InitializeComponent();
    }

    #endregion //Constructors

    //------------------------------------------------------------------------------
    // Public Properties
    //------------------------------------------------------------------------------
    #region Public Properties

    public Color FillColor { get; set; } = Color.Transparent;

    /// <summary>
    /// The colour properties are read only by the state handlers, by Disabled and at construction,
    /// so setting one does not recolour the button until the next state change.
    /// </summary>
    public Color TextColor { get; set; } = Color.White;

    public Color BorderColor { get; set; } = ControlUtils.NIGrayCool81;

    public Color HoverFillColor { get; set; } = ControlUtils.FiftyPercentBlack;

    public Color HoverTextColor { get; set; } = Color.White;

    public Color HoverBorderColor { get; set; } = ControlUtils.NIHighlight;

    public Color DownFillColor { get; set; } = ControlUtils.NIHighlight;

    public Color DownTextColor { get; set; } = Color.White;

    public Color DownBorderColor { get; set; } = ControlUtils.NIHighlight;

    [DefaultValue("[Default]")]
    public string ResourceLookupString
    {
      get { return lblText.ResourceLookupString; }
      set { lblText.ResourceLookupString = value; }
    }

    private bool disabled;
    public bool Disabled
    {
      get { return disabled; }
      set
      {
        disabled = value;
        if (value)
        {
          // For example, an opaque border with A = 255 becomes alpha 127. The disabled text uses
          // the border colour at that alpha instead of TextColor.
          byte transparency = (byte)(this.BorderColor.A / 2);
          byte transparencyFill = (byte)(this.FillColor.A / 2);
          SetBorderColor(Color.FromArgb(transparency, this.BorderColor));
          this.Appearance.BackColor = Color.FromArgb(transparencyFill, this.FillColor);
          lblText.Appearance.ForeColor = Color.FromArgb(transparency, this.BorderColor);
        }
        else
        {
          SetBorderColor(this.BorderColor);
          this.Appearance.BackColor = this.FillColor;
          // Re-enabling restores the normal colours, not the hover colours, even when the pointer
          // is over the button.
          this.lblText.ForeColor = this.TextColor;
        }
      }
    }

    public Size BtnMinimumSize
    {
      get
      {
        return this.MinimumSize;
      }
      set
      {
        int width = value.Width;
        int height = value.Height;
        this.MinimumSize = new Size(value.Width, value.Height);
        this.pnlBorderTop.MinimumSize = new Size(width, this.pnlBorderTop.Height);
        this.pnlBorderLeft.MinimumSize = new Size(this.pnlBorderLeft.Width, height);
        this.pnlBorderRight.MinimumSize = new Size(this.pnlBorderRight.Width, height);
        this.pnlBorderBottom.MinimumSize = new Size(width, this.pnlBorderBottom.Height);
        // For example, 220x35 with 2-pixel borders gives the centre a minimum of 216x31. The
        // label's minimum height then stays at the smaller of 31 and its current minimum, which is
        // 25 at the start.
        this.pnlCenter.MinimumSize = new Size(width - (this.pnlBorderLeft.Width + this.pnlBorderRight.Width), height - (this.pnlBorderTop.Height + this.pnlBorderBottom.Height));
        this.lblText.MinimumSize = new Size(this.pnlCenter.MinimumSize.Width, Math.Min(this.pnlCenter.MinimumSize.Height, this.lblText.MinimumSize.Height));
      }
    }

    public Size BtnSize
    {
      get
      {
        return this.Size;
      }
      set
      {
        int width = value.Width;
        int height = value.Height;
        // Parent layout is suspended so that the docked children are not laid out again after each
        // single resize below.
        if (this.Parent != null) { this.Parent.SuspendLayout(); }
        this.pnlBorderTop.Size = new Size(width, this.pnlBorderTop.Height);
        this.pnlBorderLeft.Size = new Size(this.pnlBorderLeft.Width, height);
        this.pnlBorderRight.Size = new Size(this.pnlBorderRight.Width, height);
        this.pnlBorderBottom.Size = new Size(width, this.pnlBorderBottom.Height);
        this.pnlCenter.Size = new Size(width - (this.pnlBorderLeft.Width + this.pnlBorderRight.Width), height - (this.pnlBorderTop.Height + this.pnlBorderBottom.Height));
        this.lblText.Size = new Size(this.pnlCenter.Width, Math.Min(this.pnlCenter.Height, this.lblText.Height));
        this.Size = new Size(width, height);
        // The parent is only ever shrunk to the button's size, never grown. For example, a 300x50
        // parent with a 250x35 button becomes 250x35.
        if (this.Parent != null) { this.Parent.Size = new Size(Math.Min(width, this.Parent.Width), Math.Min(height, this.Parent.Height)); }
        if (this.Parent != null) { this.Parent.ResumeLayout(); }
      }
    }

    public Image Image
    {
      get { return lblText.Appearance.Image; }
      set { lblText.Appearance.Image = value; }
    }

    public ImageAlignToText ImageAlignToText
    {
      get { return lblText.ImageAlignToText; }
      set { lblText.ImageAlignToText = value; }
    }

    public override string Text
    {
      get
      {
        return this.lblText.Text;
      }
      set
      {
        this.lblText.Text = value;
      }
    }

    public int TextWidth
    {
      get
      {
        // The label's preferred width lets a caller size the button to fit its text.
        return this.lblText.PreferredSize.Width;
      }
    }

    #endregion //Public Properties

    //------------------------------------------------------------------------------
    // Event Responses
    //------------------------------------------------------------------------------
    #region Event Responses

    private void IxridexSimpleButtonTransparent_MouseEnter(object sender, EventArgs e)
    {
      // IsDisposed guards against events that arrive while the control is being torn down.
      if (!this.IsDisposed && !this.Disabled)
      {
        SetBorderColor(HoverBorderColor);
        this.Appearance.BackColor = HoverFillColor;
        this.lblText.ForeColor = HoverTextColor;
      }
    }

    private void IxridexSimpleButtonTransparent_MouseLeave(object sender, EventArgs e)
    {
      // MouseLeave also fires when the pointer moves from one child to another. The position check
      // keeps the hover colours while the pointer is still inside the button's rectangle.
      if (!this.IsDisposed && !this.Disabled && !this.ClientRectangle.Contains(this.PointToClient(MousePosition)))
      {
        SetBorderColor(BorderColor);
        this.Appearance.BackColor = FillColor;
        this.lblText.ForeColor = TextColor;
      }
    }

    private void IxridexSimpleButtonTransparent_MouseDown(object sender, MouseEventArgs e)
    {
      if (!this.IsDisposed && !this.Disabled)
      {
        SetBorderColor(DownBorderColor);
        this.Appearance.BackColor = DownFillColor;
        this.lblText.ForeColor = DownTextColor;
      }
    }

    private void IxridexSimpleButtonTransparent_MouseUp(object sender, MouseEventArgs e)
    {
      if (!this.IsDisposed && !this.Disabled)
      {

        // After a release, the colours go back to hover or normal depending on whether the pointer
        // is still over the button.
        Point p = this.PointToClient(MousePosition);
        if (this.ClientRectangle.Contains(p))
        {
          IxridexSimpleButtonTransparent_MouseEnter(sender, e);
        }
        else
        {
          IxridexSimpleButtonTransparent_MouseLeave(sender, e);
        }
      }
    }

    private void ClickPassThrough(object sender, EventArgs e)
    {
      if (!this.Disabled)
      {
        // base.OnClick raises this control's Click, so subscribers see a click on any child as a
        // click on the button.
        base.OnClick(e);
      }
    }

    #endregion //Event Responses

    //------------------------------------------------------------------------------
    // Private Members
    //------------------------------------------------------------------------------
    #region Private Members

    private IxridexPanelControl pnlBorderTop = new IxridexPanelControl();
    private IxridexPanelControl pnlBorderBottom = new IxridexPanelControl();
    private IxridexPanelControl pnlBorderLeft = new IxridexPanelControl();
    private IxridexPanelControl pnlBorderRight = new IxridexPanelControl();
    private IxridexPanelControl pnlCenter = new IxridexPanelControl();
    /// <summary>
    /// lblText sits inside pnlCenter. Text, Image, ImageAlignToText and ResourceLookupString all
    /// pass through to it.
    /// </summary>
    private IxridexLabelControl lblText = new IxridexLabelControl();

    /// <summary>
    /// Only the four border panels change here; each caller sets the background and text colours
    /// separately.
    /// </summary>
    private void SetBorderColor(Color borderColor)
    {
      this.pnlBorderTop.Appearance.BackColor = borderColor;
      this.pnlBorderLeft.Appearance.BackColor = borderColor;
      this.pnlBorderRight.Appearance.BackColor = borderColor;
      this.pnlBorderBottom.Appearance.BackColor = borderColor;
    }

    /// <summary>
    /// The centre is added first and the top border last, so the top and bottom borders dock before
    /// the sides. As a result they span the full 220 pixels, the sides fill the 31 pixels between
    /// them, and the centre gets the remaining 216x31.
    /// </summary>
    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderTop)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderBottom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderRight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCenter)).BeginInit();
      this.pnlCenter.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlBorderTop
      // 
      this.pnlBorderTop.Appearance.BackColor = this.BorderColor;
      this.pnlBorderTop.Appearance.Options.UseBackColor = true;
      this.pnlBorderTop.BorderStyle = BorderStyles.NoBorder;
      this.pnlBorderTop.Click += new System.EventHandler(this.ClickPassThrough);
      this.pnlBorderTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlBorderTop.Name = "pnlBorderTop";
      this.pnlBorderTop.Location = new System.Drawing.Point(0, 0);
      this.pnlBorderTop.MinimumSize = new System.Drawing.Size(220, 2);
      this.pnlBorderTop.Size = new System.Drawing.Size(220, 2);
      this.pnlBorderTop.TabIndex = 0;
      this.pnlBorderTop.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.pnlBorderTop.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.pnlBorderTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.pnlBorderTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // pnlBorderBottom
      // 
      this.pnlBorderBottom.Appearance.BackColor = this.BorderColor;
      this.pnlBorderBottom.Appearance.Options.UseBackColor = true;
      this.pnlBorderBottom.BorderStyle = BorderStyles.NoBorder;
      this.pnlBorderBottom.Click += new System.EventHandler(this.ClickPassThrough);
      this.pnlBorderBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBorderBottom.Name = "pnlBorderBottom";
      this.pnlBorderBottom.Location = new System.Drawing.Point(0, 33);
      this.pnlBorderBottom.MinimumSize = new System.Drawing.Size(220, 2);
      this.pnlBorderBottom.Size = new System.Drawing.Size(220, 2);
      this.pnlBorderBottom.TabIndex = 1;
      this.pnlBorderBottom.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.pnlBorderBottom.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.pnlBorderBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.pnlBorderBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // pnlBorderLeft
      // 
      this.pnlBorderLeft.Appearance.BackColor = this.BorderColor;
      this.pnlBorderLeft.Appearance.Options.UseBackColor = true;
      this.pnlBorderLeft.BorderStyle = BorderStyles.NoBorder;
      this.pnlBorderLeft.Click += new System.EventHandler(this.ClickPassThrough);
      this.pnlBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlBorderLeft.Name = "pnlBorderLeft";
      this.pnlBorderLeft.Location = new System.Drawing.Point(0, 2);
      this.pnlBorderLeft.MinimumSize = new System.Drawing.Size(2, 31);
      this.pnlBorderLeft.Size = new System.Drawing.Size(2, 31);
      this.pnlBorderLeft.TabIndex = 2;
      this.pnlBorderLeft.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.pnlBorderLeft.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.pnlBorderLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.pnlBorderLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // pnlBorderRight
      // 
      this.pnlBorderRight.Appearance.BackColor = this.BorderColor;
      this.pnlBorderRight.Appearance.Options.UseBackColor = true;
      this.pnlBorderRight.BorderStyle = BorderStyles.NoBorder;
      this.pnlBorderRight.Click += new System.EventHandler(this.ClickPassThrough);
      this.pnlBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlBorderRight.Name = "pnlBorderRight";
      this.pnlBorderRight.Location = new System.Drawing.Point(218, 2);
      this.pnlBorderRight.MinimumSize = new System.Drawing.Size(2, 31);
      this.pnlBorderRight.Size = new System.Drawing.Size(2, 31);
      this.pnlBorderRight.TabIndex = 3;
      this.pnlBorderRight.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.pnlBorderRight.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.pnlBorderRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.pnlBorderRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // pnlCenter
      // 
      this.pnlCenter.Appearance.BackColor = this.FillColor;
      this.pnlCenter.Appearance.Options.UseBackColor = true;
      this.pnlCenter.BorderStyle = BorderStyles.NoBorder;
      this.pnlCenter.Click += new System.EventHandler(this.ClickPassThrough);
      this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlCenter.Controls.Add(this.lblText);
      this.pnlCenter.Name = "pnlCenter";
      this.pnlCenter.Location = new System.Drawing.Point(2, 2);
      this.pnlCenter.MinimumSize = new System.Drawing.Size(216, 31);
      this.pnlCenter.Size = new System.Drawing.Size(216, 31);
      this.pnlCenter.TabIndex = 4;
      this.pnlCenter.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.pnlCenter.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.pnlCenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.pnlCenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // lblText
      // 
      this.lblText.Appearance.BackColor = Color.Transparent;
      this.lblText.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblText.Appearance.ForeColor = this.TextColor;
      this.lblText.Appearance.Options.UseBackColor = true;
      this.lblText.Appearance.Options.UseForeColor = true;
      this.lblText.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      this.lblText.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      this.lblText.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.lblText.BackColor = Color.Transparent;
      this.lblText.Click += new System.EventHandler(this.ClickPassThrough);
      this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblText.Location = new System.Drawing.Point(0, 0);
      this.lblText.MaximumSize = new System.Drawing.Size(450, 25);
      this.lblText.MinimumSize = new System.Drawing.Size(216, 25);
      this.lblText.Name = "lblText";
      this.lblText.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.lblText.ResourceLookupString = "Global.EmptyString";
      this.lblText.Size = new System.Drawing.Size(216, 25);
      this.lblText.TabIndex = 0;
      this.lblText.Text = "lblText";
      this.lblText.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.lblText.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.lblText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      // 
      // IxridexSimpleButtonTransparent
      // 
      this.BackColor = Color.Transparent;
      this.BorderStyle = BorderStyles.NoBorder;
      this.Controls.Add(this.pnlCenter);
      this.Controls.Add(this.pnlBorderRight);
      this.Controls.Add(this.pnlBorderLeft);
      this.Controls.Add(this.pnlBorderBottom);
      this.Controls.Add(this.pnlBorderTop);
      this.MaximumSize = new System.Drawing.Size(450, 35);
      this.MinimumSize = new System.Drawing.Size(220, 35);
      this.Name = "IxridexSimpleButtonTransparent";
      this.Size = new System.Drawing.Size(220, 35);
      this.MouseEnter += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseEnter);
      this.MouseLeave += new System.EventHandler(this.IxridexSimpleButtonTransparent_MouseLeave);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseDown);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IxridexSimpleButtonTransparent_MouseUp);
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderTop)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderBottom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlBorderRight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlCenter)).EndInit();
      this.pnlCenter.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
