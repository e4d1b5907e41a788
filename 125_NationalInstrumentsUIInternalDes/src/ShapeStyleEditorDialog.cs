/*
 * A modal dialog for choosing a shape style. The list offers every ShapeStyleType value, a panel
 * below it takes arc start and sweep angles or a line angle, and a bitmap preview shows the
 * result. OnLoad fills the list, shrinks the form to fit, then loads the type and angles from the
 * initial style's descriptor. Selection changes and angle edits all lead to RefreshPreview, which
 * draws whatever GetSelectedShapeStyle builds. SelectedStyle reads the same method, so the caller
 * gets the controls' state at the moment it asks. Subclasses can override the color and line/fill
 * style properties to change how the preview is drawn.
 */
using System;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides a dialog for editing shape styles.
    /// </summary>
    /// <remarks>
    /// This dialog class is designed to be sublcassed by shape controls to customize the hosted <see cref="System.Windows.Forms.PictureBox"/>.
    /// </remarks>
    internal class ShapeStyleEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
    {
        #region -- Private Fields --             
        /// <summary>
        /// Decides the preview background through its owner and is passed on to DrawShapePreview;
        /// stays null when the parameterless constructor is used.
        /// </summary>
        private NationalInstruments.UI.Annotation _context;
        /// <summary>
        /// Read once, in HandleInitialShapeStyleSetup, to preselect the type and angles.
        /// </summary>
        private NationalInstruments.UI.ShapeStyle _initialStyle;
        /// <summary>
        /// Bitmap owned by this dialog and shown in _stylePreview; replaced on each refresh and
        /// released through DisposePreviewImage.
        /// </summary>
        private System.Drawing.Image _previewImage;
        private System.Windows.Forms.Label _styleLabel;
        private System.Windows.Forms.ListBox _style;
        private System.Windows.Forms.PictureBox _stylePreview;
        /// <summary>
        /// Set in the designer to button appearance with a fixed 1-pixel item height and hidden at
        /// start, so its tabs are barely drawn and code picks the page.
        /// </summary>
        private System.Windows.Forms.TabControl _tabStyleParameters;
        private System.Windows.Forms.TabPage _tabStyleParametersArc;
        private System.Windows.Forms.TabPage _tabStyleParametersLine;
        private System.Windows.Forms.Label _arcStartAngleLabel;
        private System.Windows.Forms.Label _arcSweepAngleLabel;
        private System.Windows.Forms.NumericUpDown _arcStartAngle;
        private System.Windows.Forms.NumericUpDown _arcSweepAngle;
        private System.Windows.Forms.NumericUpDown _lineAngle;
        private System.Windows.Forms.Label _lineAngleLabel;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label _previewLabel;

        /// <summary>
        /// Pixel gap kept between the bottom of the parameter panel and the separator when OnLoad
        /// trims the form height.
        /// </summary>
        private const int SeparatorPadding = 4;
        /// <summary>
        /// Pixels taken off each side of the square preview bounds; a 121-pixel square shrinks to
        /// 91.
        /// </summary>
        private const int PreviewPadding = 15;
        #endregion

        #region -- Constructors and Disposers --

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeStyleEditorDialog"/>class.
        /// </summary>
        public ShapeStyleEditorDialog()
        {
            // Builds the controls only; with no context the preview falls back to the default
            // black background.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeStyleEditorDialog"/>class with the 
        /// specified <see cref="NationalInstruments.UI.Annotation"/> and initial starting style.
        /// </summary>
        /// <param name="context">The <see cref="NationalInstruments.UI.Annotation"/> in use in this 
        /// dialog.</param>
        /// <param name="initialStyle">The <see cref="ShapeStyle"/> in use by the dialog.</param>
        public ShapeStyleEditorDialog(Annotation context, ShapeStyle initialStyle)
        {
            InitializeComponent();
            this._context = context;
            this._initialStyle = initialStyle;
            // No bitmap exists until the first RefreshPreview.
            this._previewImage = null;
        }

        /// <summary>
        /// See <see cref="ShapeStyleEditorDialog"/>.
        /// </summary>
        private void InitializeComponent()
        {
            this._styleLabel = new System.Windows.Forms.Label();
            this._style = new System.Windows.Forms.ListBox();
            this._stylePreview = new System.Windows.Forms.PictureBox();
            this._tabStyleParameters = new System.Windows.Forms.TabControl();
            this._tabStyleParametersArc = new System.Windows.Forms.TabPage();
            this._arcSweepAngle = new System.Windows.Forms.NumericUpDown();
            this._arcStartAngle = new System.Windows.Forms.NumericUpDown();
            this._arcSweepAngleLabel = new System.Windows.Forms.Label();
            this._arcStartAngleLabel = new System.Windows.Forms.Label();
            this._tabStyleParametersLine = new System.Windows.Forms.TabPage();
            this._lineAngle = new System.Windows.Forms.NumericUpDown();
            this._lineAngleLabel = new System.Windows.Forms.Label();
            this._previewLabel = new System.Windows.Forms.Label();
            this._tabStyleParameters.SuspendLayout();
            this._tabStyleParametersArc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._arcSweepAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._arcStartAngle)).BeginInit();
            this._tabStyleParametersLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lineAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(240, 192);
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(320, 192);
            this._cancelButton.Name = "_cancelButton";
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 176);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(388, 8);
            // 
            // _styleLabel
            // 
            this._styleLabel.Location = new System.Drawing.Point(8, 4);
            this._styleLabel.Name = "_styleLabel";
            this._styleLabel.Size = new System.Drawing.Size(36, 20);
            this._styleLabel.TabIndex = 3;
            this._styleLabel.Text = "Style:";
            this._styleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // _style
            // 
            this._style.Location = new System.Drawing.Point(8, 28);
            this._style.Name = "_style";
            this._style.Size = new System.Drawing.Size(124, 121);
            this._style.TabIndex = 4;
            this._style.SelectedIndexChanged += new System.EventHandler(this.OnStyleSelectedIndexChanged);
            // 
            // _stylePreview
            // 
            this._stylePreview.Location = new System.Drawing.Point(140, 28);
            this._stylePreview.Name = "_stylePreview";
            this._stylePreview.Size = new System.Drawing.Size(256, 121);
            this._stylePreview.TabIndex = 5;
            this._stylePreview.TabStop = false;
            // 
            // _tabStyleParameters
            // 
            this._tabStyleParameters.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this._tabStyleParameters.Controls.Add(this._tabStyleParametersArc);
            this._tabStyleParameters.Controls.Add(this._tabStyleParametersLine);
            this._tabStyleParameters.ItemSize = new System.Drawing.Size(0, 1);
            this._tabStyleParameters.Location = new System.Drawing.Point(132, 148);
            this._tabStyleParameters.Name = "_tabStyleParameters";
            this._tabStyleParameters.SelectedIndex = 0;
            this._tabStyleParameters.Size = new System.Drawing.Size(268, 32);
            this._tabStyleParameters.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this._tabStyleParameters.TabIndex = 6;
            this._tabStyleParameters.Visible = false;
            // 
            // _tabStyleParametersArc
            // 
            this._tabStyleParametersArc.Controls.Add(this._arcSweepAngle);
            this._tabStyleParametersArc.Controls.Add(this._arcStartAngle);
            this._tabStyleParametersArc.Controls.Add(this._arcSweepAngleLabel);
            this._tabStyleParametersArc.Controls.Add(this._arcStartAngleLabel);
            this._tabStyleParametersArc.Location = new System.Drawing.Point(4, 5);
            this._tabStyleParametersArc.Name = "_tabStyleParametersArc";
            this._tabStyleParametersArc.Size = new System.Drawing.Size(260, 23);
            this._tabStyleParametersArc.TabIndex = 0;
            // 
            // _arcSweepAngle
            // 
            this._arcSweepAngle.Location = new System.Drawing.Point(208, 2);
            this._arcSweepAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._arcSweepAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._arcSweepAngle.Name = "_arcSweepAngle";
            this._arcSweepAngle.Size = new System.Drawing.Size(48, 20);
            this._arcSweepAngle.TabIndex = 3;
            this._arcSweepAngle.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this._arcSweepAngle.ValueChanged += new System.EventHandler(this.OnArcSweepAngleValueChanged);
            this._arcSweepAngle.Leave += new System.EventHandler(this.OnArcSweepAngleLeave);
            // 
            // _arcStartAngle
            // 
            this._arcStartAngle.Location = new System.Drawing.Point(72, 2);
            this._arcStartAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._arcStartAngle.Name = "_arcStartAngle";
            this._arcStartAngle.Size = new System.Drawing.Size(48, 20);
            this._arcStartAngle.TabIndex = 2;
            this._arcStartAngle.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this._arcStartAngle.ValueChanged += new System.EventHandler(this.OnArcStartAngleValueChanged);
            this._arcStartAngle.Leave += new System.EventHandler(this.OnArcStartAngleLeave);
            // 
            // _arcSweepAngleLabel
            // 
            this._arcSweepAngleLabel.Location = new System.Drawing.Point(128, 4);
            this._arcSweepAngleLabel.Name = "_arcSweepAngleLabel";
            this._arcSweepAngleLabel.Size = new System.Drawing.Size(76, 16);
            this._arcSweepAngleLabel.TabIndex = 1;
            this._arcSweepAngleLabel.Text = "Sweep Angle:";
            // 
            // _arcStartAngleLabel
            // 
            this._arcStartAngleLabel.Location = new System.Drawing.Point(4, 4);
            this._arcStartAngleLabel.Name = "_arcStartAngleLabel";
            this._arcStartAngleLabel.Size = new System.Drawing.Size(64, 16);
            this._arcStartAngleLabel.TabIndex = 0;
            this._arcStartAngleLabel.Text = "Start Angle:";
            // 
            // _tabStyleParametersLine
            // 
            this._tabStyleParametersLine.Controls.Add(this._lineAngle);
            this._tabStyleParametersLine.Controls.Add(this._lineAngleLabel);
            this._tabStyleParametersLine.Location = new System.Drawing.Point(4, 5);
            this._tabStyleParametersLine.Name = "_tabStyleParametersLine";
            this._tabStyleParametersLine.Size = new System.Drawing.Size(260, 23);
            this._tabStyleParametersLine.TabIndex = 1;
            // 
            // _lineAngle
            // 
            this._lineAngle.Location = new System.Drawing.Point(48, 2);
            this._lineAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._lineAngle.Name = "_lineAngle";
            this._lineAngle.Size = new System.Drawing.Size(52, 20);
            this._lineAngle.TabIndex = 4;
            this._lineAngle.ValueChanged += new System.EventHandler(this.OnLineAngleValueChanged);
            // 
            // _lineAngleLabel
            // 
            this._lineAngleLabel.Location = new System.Drawing.Point(4, 4);
            this._lineAngleLabel.Name = "_lineAngleLabel";
            this._lineAngleLabel.Size = new System.Drawing.Size(40, 16);
            this._lineAngleLabel.TabIndex = 3;
            this._lineAngleLabel.Text = "Angle:";
            // 
            // _previewLabel
            // 
            this._previewLabel.Location = new System.Drawing.Point(140, 4);
            this._previewLabel.Name = "_previewLabel";
            this._previewLabel.Size = new System.Drawing.Size(100, 20);
            this._previewLabel.TabIndex = 7;
            this._previewLabel.Text = "Preview:";
            this._previewLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ShapeStyleEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 224);
            this.Controls.Add(this._previewLabel);
            this.Controls.Add(this._tabStyleParameters);
            this.Controls.Add(this._stylePreview);
            this.Controls.Add(this._styleLabel);
            this.Controls.Add(this._style);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ShapeStyleEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Shape Style Editor";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._style, 0);
            this.Controls.SetChildIndex(this._styleLabel, 0);
            this.Controls.SetChildIndex(this._stylePreview, 0);
            this.Controls.SetChildIndex(this._tabStyleParameters, 0);
            this.Controls.SetChildIndex(this._previewLabel, 0);
            this._tabStyleParameters.ResumeLayout(false);
            this._tabStyleParametersArc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._arcSweepAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._arcStartAngle)).EndInit();
            this._tabStyleParametersLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._lineAngle)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
                
        /// <inheritdoc/>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, before the list is filled and the layout is adjusted.
            base.OnLoad(e);

            // Items are boxed enum values in declaration order; GetSelectedShapeStyleType unboxes
            // them straight back.
            foreach (Restricted.ShapeStyleType type in System.Enum.GetValues(typeof(Restricted.ShapeStyleType)))
            {
                this._style.Items.Add(type);
            }

            // Matches the preview to the list's actual height and places the parameter panel
            // directly beneath it.
            this._stylePreview.Height = this._style.Height;
            this._tabStyleParameters.Top = this._stylePreview.Top + this._stylePreview.Height;
            // Trims the form by the distance from the panel bottom to the separator, keeping
            // SeparatorPadding. If the list keeps its designer height of 121, the panel spans 149
            // to 181. The adjustment is then 176 - 181 + 4 = -1, so the form grows by one pixel.
            this.Height -= this._separator.Top - this._tabStyleParameters.Bottom + SeparatorPadding;

            // Must follow the list fill, since assigning SelectedItem needs the item to be
            // present.
            this.HandleInitialShapeStyleSetup();
        }

        #region -- Public Properties --

        /// <summary>
        /// Gets the <see cref="ShapeStyle"/> that the designer selected.
        /// </summary>
        public ShapeStyle SelectedStyle
        {
            get
            {
                // Rebuilt from the current controls on each read; nothing is cached.
                return this.GetSelectedShapeStyle();
            }
        }
        #endregion

        #region --Protected Properties -- 

        /// <summary>
        /// Gets the <see cref="Annotation"/> of this dialog.
        /// </summary>
        protected NationalInstruments.UI.Annotation Annotation
        {
            get
            {
                return this._context;
            }
        }
        #endregion

        #region -- Protected and Private Methods --

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                // Releases the preview bitmap along with the designer components.
                this.DisposePreviewImage();
            }
            base.Dispose(disposing);
        }

        private ShapeStyle GetSelectedShapeStyle()
        {
            // Oval is returned when the selected type matches none of the cases.
            ShapeStyle newStyle = DefaultShapeStyle;
            switch (this.GetSelectedShapeStyleType())
            {
                case Restricted.ShapeStyleType.Arc:
                    {
                        // The decimal spin-box values are cast to float; with the designer
                        // defaults this makes an arc that starts at 90 and sweeps 180.
                        newStyle = ShapeStyle.CreateArc(new Arc((float)this._arcStartAngle.Value, (float)this._arcSweepAngle.Value));
                                        
                        break;
                    }
                case Restricted.ShapeStyleType.Asterisk:
                    {
                        newStyle = ShapeStyle.Asterisk;
                        break;
                    }
                case Restricted.ShapeStyleType.Diamond:
                    {
                        newStyle = ShapeStyle.Diamond;
                        break;
                    }
                case Restricted.ShapeStyleType.Line:
                    {
                        // The angle comes from the 0 to 360 spin box.
                        newStyle = ShapeStyle.CreateLine((float)this._lineAngle.Value);
                        break;
                    }
                case Restricted.ShapeStyleType.None:
                    {
                        newStyle = ShapeStyle.None;
                        break;
                    }
                case Restricted.ShapeStyleType.Oval:
                    {
                        newStyle = ShapeStyle.Oval;
                        break;
                    }
                case Restricted.ShapeStyleType.Rectangle:
                    {
                        newStyle = ShapeStyle.Rectangle;
                        break;
                    }
            }
            return newStyle;
        }

        private Restricted.ShapeStyleType GetSelectedShapeStyleType()
        {
            object selectedItem = this._style.SelectedItem;
            // Assumes a selection exists; unboxing a null SelectedItem throws.
            return (Restricted.ShapeStyleType)selectedItem;
        }
    

        private void HandleInitialShapeStyleSetup()
        {
            // The descriptor supplies the type, and for arcs and lines their angles, of the style
            // passed to the constructor.
            Restricted.ShapeStyleDescriptor descriptor = ShapeStyleEditorDialog.GetDescriptor(this._initialStyle);

            // This assignment fires OnStyleSelectedIndexChanged, which shows the matching panel
            // and draws a preview. The angle assignments below then redraw it through
            // ValueChanged.
            this._style.SelectedItem = descriptor.Type;

            switch (descriptor.Type)
            {
                case Restricted.ShapeStyleType.Arc:
                    {
                        // NumericUpDown.Value throws if given a value outside Minimum..Maximum.
                        // Start and line angles accept 0 to 360, and the sweep angle accepts -360
                        // to 360.
                        this._arcStartAngle.Value = (decimal)descriptor.Arc.StartAngle;
                        this._arcSweepAngle.Value = (decimal)descriptor.Arc.SweepAngle;

                        break;
                    }
                case Restricted.ShapeStyleType.Line:
                    {
                        this._lineAngle.Value = (decimal)descriptor.Angle;
                        break;
                    }
            }
        }

        private void HandleShapeStyleTypeSelection(Restricted.ShapeStyleType type)
        {
            // Only Arc and Line have parameters; every other type hides the panel.
            switch (type)
            {
                case Restricted.ShapeStyleType.Arc:
                    {
                        this._tabStyleParameters.Visible = true;
                        this._tabStyleParameters.SelectedTab = this._tabStyleParametersArc;
                        break;
                    }
                case Restricted.ShapeStyleType.Line:
                    {
                        this._tabStyleParameters.Visible = true;
                        this._tabStyleParameters.SelectedTab = this._tabStyleParametersLine;
                        break;
                    }
                default:
                    {
                        this._tabStyleParameters.Visible = false;
                        break;
                    }
            }
            
            // The preview is redrawn after the panel switch. Focus then returns to the list so the
            // arrow keys keep stepping through styles.
            this.RefreshPreview();
            this._style.Focus();
        }

        private static Restricted.ShapeStyleDescriptor GetDescriptor(ShapeStyle style)
        {
            // ShapeStyle is used as an IServiceProvider and asked for its descriptor. The "as"
            // cast yields null if the service returns another type.
            IServiceProvider serviceProvider = style;
            Restricted.ShapeStyleDescriptor descriptor = serviceProvider.GetService(typeof(Restricted.ShapeStyleDescriptor)) as Restricted.ShapeStyleDescriptor;
            return descriptor;
        }

        private void DisposePreviewImage()
        {
            // The null check lets Dispose and RefreshPreview both call this freely.
            if (this._previewImage != null)
            {
                // The image is detached before it is disposed, so the PictureBox never paints a
                // disposed bitmap.
                this._stylePreview.Image = null;
                this._previewImage.Dispose();
                this._previewImage = null;
            }
        }

        private static readonly Color DefaultBackColorInternal = Color.Black;
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;
        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;
        /// <summary>
        /// Fallback result of GetSelectedShapeStyle.
        /// </summary>
        private static readonly ShapeStyle DefaultShapeStyle = ShapeStyle.Oval;

        /// <summary>
        /// Gets the background color used to render this shape's <see cref="NationalInstruments.UI.Annotation"/> owner.
        /// </summary>
        /// <remarks>
        /// If this shape's owner is a <see cref="NationalInstruments.UI.IGraph"/> this value will be the graph's <see cref="NationalInstruments.UI.IGraph.PlotAreaColor"/>.
        /// In all other cases <see cref="ShapeStyleEditorDialog.DefaultBackColorInternal"/> will be used.
        /// </remarks>
        protected virtual Color BackColorInternal
        {
            get
            {
                Color color = DefaultBackColorInternal;
                // Uses the graph's plot area color only when a context exists and its owner is an
                // IGraph; otherwise the background stays black.
                if (!(this._context == null) && !(this._context.Owner == null) && (this._context.Owner is IGraph))
                {
                    color = ((IGraph)this._context.Owner).PlotAreaColor;
                }
                return color;
            }
        }

        /// <summary>
        /// Gets the color used to fill a rendered shape.
        /// </summary>
        protected virtual Color ShapeFillColor
        {
            get
            {
                // Override point for subclasses; the value is passed to DrawShapePreview on every
                // refresh.
                return DefaultShapeFillColor;
            }
        }

        /// <summary>
        /// Gets the <see cref="LineStyle"/> of this shape.
        /// </summary>
        protected virtual LineStyle ShapeLineStyle
        {
            get
            {
                return DefaultShapeLineStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="FillStyle"/> of this shape.
        /// <see cref="ShapeStyleEditorDialog.DefaultShapeFillStyle"/>.
        /// </summary>
        protected virtual FillStyle ShapeFillStyle
        {
            get
            {
                return DefaultShapeFillStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="Color"/> used to draw the shape's outline. Returns 
        /// <see cref="ShapeStyleEditorDialog.DefaultShapeLineColor"/> by default.
        /// </summary>
        protected virtual Color ShapeLineColor
        {
            get
            {
                return DefaultShapeLineColor;
            }
        }

        private void RefreshPreview()
        {
            // The previous bitmap is released before a new one the size of the PictureBox is
            // allocated, so only one exists at a time.
            this.DisposePreviewImage();

            int width = this._stylePreview.Width;
            int height = this._stylePreview.Height;

            this._previewImage = NationalInstruments.Restricted.GraphicsInternal.CreateBitmap(width, height);

            using (Graphics g = Graphics.FromImage(this._previewImage))
            {
                // Centers a square in the preview. For 256×121 the size is 121, x is (256 - 121) /
                // 2 = 67 and y is 0; after the inflate below the bounds become (82, 15, 91, 91).
                int size = Math.Min(this._stylePreview.Width, this._stylePreview.Height);
                int x = Math.Abs(this._stylePreview.Width - size) / 2;
                int y = Math.Abs(this._stylePreview.Height - size) / 2;
                Rectangle bounds = new Rectangle(x, y, size, size);

                bounds.Inflate(-PreviewPadding, -PreviewPadding);

                // Clear for transparency
                using (Brush backgroundBrush = new SolidBrush(this.BackColorInternal))
                {
                    // Paints the whole bitmap, not just the shape bounds, in the background color.
                    g.FillRectangle(backgroundBrush, 0, 0, width, height);
                }

                // Paint the preview
                GraphicsUtility.DrawShapePreview(
                    g,
                    bounds,
                    _context,
                    GetSelectedShapeStyle(),
                    this.ShapeFillStyle,
                    this.ShapeLineStyle,
                    this.ShapeFillColor,
                    this.ShapeLineColor);
            }

            // Assigned only after drawing completes; the dialog keeps ownership of the bitmap.
            this._stylePreview.Image = this._previewImage;
        }       

        private void OnArcStartAngleValueChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnArcSweepAngleValueChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnLineAngleValueChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnStyleSelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs both for user clicks and for the SelectedItem assignment made during setup.
            this.HandleShapeStyleTypeSelection(this.GetSelectedShapeStyleType());
        }

        private void OnArcStartAngleLeave(object sender, EventArgs e)
        {
            // Redraws when focus leaves the start-angle box, so text typed there appears in the
            // preview.
            this.RefreshPreview();
        }

        private void OnArcSweepAngleLeave(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        #endregion
    }
}
