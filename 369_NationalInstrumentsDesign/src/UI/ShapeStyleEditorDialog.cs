/*
 * Lets the user choose a shape style for an annotation, set arc start and sweep angles or a line
 * angle, and see a bitmap preview as they go. The constructor stores the annotation and initial
 * style. OnLoad fills the style list, tightens the layout and then selects the initial style's
 * type. That selection raises SelectedIndexChanged, which shows the matching parameter page and
 * redraws the preview. SelectedStyle builds a new ShapeStyle from the current controls each time
 * it is read. The dialog owns the preview bitmap: it replaces it on each refresh and disposes it
 * with the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides an interface to edit the value and appearance of a <see cref="NationalInstruments.UI.ShapeStyle"/>
	/// </summary>
	internal class ShapeStyleEditorDialog : ModalEditorDialog
	{
        /// <summary>
        /// Supplies the preview background through its owner and is passed to the shape drawing
        /// call; it is null when the parameterless constructor is used.
        /// </summary>
        NationalInstruments.UI.Annotation _context;
        /// <summary>
        /// Read once in OnLoad to preselect the list entry and fill the angle controls.
        /// </summary>
        ShapeStyle _initialStyle;
        /// <summary>
        /// Bitmap currently shown by _stylePreview; it is disposed before each replacement and on
        /// Dispose.
        /// </summary>
        System.Drawing.Image _previewImage;
        private static readonly Color DefaultBackColorInternal = Color.Black;
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;
        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;
        /// <summary>
        /// Returned by GetSelectedShapeStyle when the selected type matches no case.
        /// </summary>
        private static readonly ShapeStyle DefaultShapeStyle = ShapeStyle.Oval;

        /// <summary>
        /// Extra pixels removed along with the gap between the parameter tabs and the separator
        /// when OnLoad shrinks the form.
        /// </summary>
        private const int SeparatorPadding = 4;
        /// <summary>
        /// Inset applied on every side of the square preview area.
        /// </summary>
        private const int PreviewPadding = 15;
        private System.Windows.Forms.Label _styleLabel;
        private System.Windows.Forms.ListBox _style;
        private System.Windows.Forms.PictureBox _stylePreview;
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

		public ShapeStyleEditorDialog()
		{
            this.InitializeComponent();
            this.InitializeAutoScale();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeStyleEditorDialog"/> class.
        /// </summary>
        /// <param name="context"><see cref="NationalInstruments.UI.Annotation"/>Context for the <see cref="NationalInstruments.UI.ShapeStyle"/> in the editor.</param>
        /// <param name="initialStyle">Initial <see cref="NationalInstruments.UI.ShapeStyle"/> for the dialog.</param>
		public ShapeStyleEditorDialog(NationalInstruments.UI.Annotation context, ShapeStyle initialStyle)
		{
            this.InitializeComponent();
            this.InitializeAutoScale();
            _context = context;
            _initialStyle = initialStyle;
            _previewImage = null;
        }

		/// <summary>
		/// The parameter TabControl uses button tabs only 1 pixel high and starts hidden, so its
		/// pages are switched only from code. Sweep angle ranges from -360 to 360 (the decimal
		/// flags word with only the sign bit set gives -360) and starts at 180. Start angle runs
		/// from 0 to 360 and starts at 90. Line angle runs from 0 to 360 and starts at 0.
		/// </summary>
		private void InitializeComponent()
		{
            _styleLabel = new System.Windows.Forms.Label();
            _style = new System.Windows.Forms.ListBox();
            _stylePreview = new System.Windows.Forms.PictureBox();
            _tabStyleParameters = new System.Windows.Forms.TabControl();
            _tabStyleParametersArc = new System.Windows.Forms.TabPage();
            _arcSweepAngle = new System.Windows.Forms.NumericUpDown();
            _arcStartAngle = new System.Windows.Forms.NumericUpDown();
            _arcSweepAngleLabel = new System.Windows.Forms.Label();
            _arcStartAngleLabel = new System.Windows.Forms.Label();
            _tabStyleParametersLine = new System.Windows.Forms.TabPage();
            _lineAngle = new System.Windows.Forms.NumericUpDown();
            _lineAngleLabel = new System.Windows.Forms.Label();
            _previewLabel = new System.Windows.Forms.Label();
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
            this.AcceptButton = null;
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
		
        private void InitializeAutoScale()
        {
            // These are the base font dimensions the layout coordinates were designed against;
            // WinForms auto-scaling works relative to them.
            this.AutoScaleDimensions = new SizeF(5F, 13F);
        }
		
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Adds every ShapeStyleType value as a boxed enum, and GetSelectedShapeStyleType
            // unboxes it again.
            foreach (ShapeStyleType shapeStyleType in Enum.GetValues(typeof(ShapeStyleType)))
            {
                _style.Items.Add(shapeStyleType);
            }

            // If the list keeps its 121 height, the tabs move to 28 + 121 = 149 with bottom 181.
            // The form then shrinks by 176 - 181 + 4 = -1, which means it grows by 1 pixel.
            _stylePreview.Height = _style.Height;
            _tabStyleParameters.Top = _stylePreview.Top + _stylePreview.Height;
            this.Height -= (_separator.Top - _tabStyleParameters.Bottom + SeparatorPadding);

            // This must follow filling the list, because SelectedItem can only select an item that
            // is already present.
            HandleInitialShapeStyleSetup();
        }
		
        /// <summary>
        /// Retrieves the user selected or specified <see cref="NationalInstruments.UI.ShapeStyle"/>.
        /// </summary>
        public ShapeStyle SelectedStyle
        {
            // No value is cached; each read reflects the controls at that moment.
            get { return GetSelectedShapeStyle(); }
        }
		
        /// <summary>
        /// Gets the Annotation that for which <see cref="NationalInstruments.UI.ShapeStyle"/> is being edited.
        /// </summary>
        protected Annotation Annotation
        {
            get { return _context; }
        }
		
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Also clears the PictureBox's reference to the bitmap before releasing it.
                DisposePreviewImage();
            }
            base.Dispose(disposing);
        }
		
        private ShapeStyle GetSelectedShapeStyle()
        {
            ShapeStyle selectedStyle = DefaultShapeStyle;
            switch (GetSelectedShapeStyleType())
            {
                case ShapeStyleType.Arc:
                    // Arc and Line use the current NumericUpDown values, converted from decimal to
                    // float.
                    selectedStyle = ShapeStyle.CreateArc(new Arc((float)_arcStartAngle.Value, (float)_arcSweepAngle.Value));
                    break;
                case ShapeStyleType.Asterisk:
                    selectedStyle = ShapeStyle.Asterisk;
                    break;
                case ShapeStyleType.Diamond:
                    selectedStyle = ShapeStyle.Diamond;
                    break;
                case ShapeStyleType.Line:
                    selectedStyle = ShapeStyle.CreateLine((float)_lineAngle.Value);
                    break;
                case ShapeStyleType.None:
                    selectedStyle = ShapeStyle.None;
                    break;
                case ShapeStyleType.Oval:
                    selectedStyle = ShapeStyle.Oval;
                    break;
                case ShapeStyleType.Rectangle:
                    selectedStyle = ShapeStyle.Rectangle;
                    break;
                default:
                    // Debug.Fail has an effect only in debug builds, so release builds silently
                    // return the Oval default.
                    Debug.Fail("Unknown style type.");
                    break;
            }
            return selectedStyle;
        }
		
        private ShapeStyleType GetSelectedShapeStyleType()
        {
            object selectedItem = _style.SelectedItem;
            // Requires an item to be selected; unboxing a null SelectedItem throws
            // NullReferenceException.
            return (ShapeStyleType)selectedItem;
        }
		
        private void HandleInitialShapeStyleSetup()
        {
            ShapeStyleDescriptor descriptor = GetDescriptor(_initialStyle);
            // Setting this raises SelectedIndexChanged, which shows the right parameter page and
            // draws the preview before the angles are copied in.
            _style.SelectedItem = descriptor.Type;
            switch (descriptor.Type)
            {
                case ShapeStyleType.Arc:
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's
                    // range, so angles must fall inside the ranges set in InitializeComponent.
                    // Each change raises ValueChanged and triggers another redraw.
                    _arcStartAngle.Value = (decimal)descriptor.Arc.StartAngle;
                    _arcSweepAngle.Value = (decimal)descriptor.Arc.SweepAngle;
                    break;
                case ShapeStyleType.Line:
                    _lineAngle.Value = (decimal)descriptor.Angle;
                    break;
                default:
                    break;
            }
        }
		
        private void HandleShapeStyleTypeSelection(ShapeStyleType type)
        {
            switch (type)
            {
                case ShapeStyleType.Arc:
                    // Arc and Line each get their own page, and every other type hides the
                    // parameter area.
                    _tabStyleParameters.Visible = true;
                    _tabStyleParameters.SelectedTab = _tabStyleParametersArc;
                    break;
                case ShapeStyleType.Line:
                    _tabStyleParameters.Visible = true;
                    _tabStyleParameters.SelectedTab = _tabStyleParametersLine;
                    break;
                default:
                    _tabStyleParameters.Visible = false;
                    break;
            }

            RefreshPreview();
            // Focus returns to the list so arrow keys keep moving through styles.
            _style.Focus();
        }
		
        private ShapeStyleDescriptor GetDescriptor(ShapeStyle style)
        {
            System.IServiceProvider provider = style as System.IServiceProvider;
            Debug.Assert(provider != null, "Shape style null definition");
            // The descriptor is obtained by asking the style, as an IServiceProvider, for a
            // ShapeStyleDescriptor service; the asserts take effect only in debug builds.
            ShapeStyleDescriptor descriptor = provider.GetService(typeof(ShapeStyleDescriptor)) as ShapeStyleDescriptor;
            Debug.Assert(descriptor != null, "Null shape style descriptor");
            return descriptor;
        }
		
        private void DisposePreviewImage()
        {
            if (_previewImage != null)
            {
                // The reference is detached first so the PictureBox never paints a disposed image.
                _stylePreview.Image = null;
                _previewImage.Dispose();
                _previewImage = null;
            }
        }
		
        protected virtual System.Drawing.Color BackColorInternal
        {
            get
            {
                System.Drawing.Color color = DefaultBackColorInternal;
                if (_context != null && _context.Owner != null && _context.Owner is IGraph)
                {
                    color = DefaultBackColorInternal;
                    IGraph graph = _context.Owner as IGraph;
                    System.Diagnostics.Debug.Assert(graph != null, "_context.Owner is NOT IGraph");
                    // Uses the owning graph's plot area color, so the preview matches the graph;
                    // without an IGraph owner the background stays black.
                    color = graph.PlotAreaColor;
                }
                return color;
            }
        }
		
        /// <summary>
        /// The shape colors and line and fill styles are virtual so derived dialogs can change how
        /// the preview looks.
        /// </summary>
        protected virtual System.Drawing.Color ShapeFillColor
        {
            get { return DefaultShapeFillColor; }
        }

        protected virtual System.Drawing.Color ShapeLineColor
        {
            get { return DefaultShapeLineColor; }
        }
		
        protected virtual LineStyle ShapeLineStyle
        {
            get { return DefaultShapeLineStyle; }
        }
		
        protected virtual FillStyle ShapeFillStyle
        {
            get { return DefaultShapeFillStyle; }
        }
		
        private void RefreshPreview()
        {
            DisposePreviewImage();

            int width = _stylePreview.Width;
            int height = _stylePreview.Height;
            _previewImage = GraphicsInternal.CreateBitmap(width, height);
            using (Graphics g = Graphics.FromImage(_previewImage))
            {
                // The shape is drawn in the largest centered square. For a 256 x 121 preview,
                // minDim is 121, leftMargin is 67 and topMargin is 0. Inflating by -15 then gives
                // bounds of (82, 15, 91, 91).
                int minDim = Math.Min(_stylePreview.Width, _stylePreview.Height);
                int leftMargin = Math.Abs(_stylePreview.Width - minDim) / 2;
                int topMargin = Math.Abs(_stylePreview.Height - minDim) / 2;
                Rectangle bounds = new Rectangle(leftMargin, topMargin, minDim, minDim);
                bounds.Inflate(-PreviewPadding, -PreviewPadding);
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(BackColorInternal))
                {
                    // The whole bitmap is filled first so the area outside the square also shows
                    // the background color.
                    g.FillRectangle(brush, 0, 0, width, height);
                }
                // The shape is redrawn from GetSelectedShapeStyle, so it always matches the
                // current list selection and angle values.
                GraphicsUtility.DrawShapePreview(g, bounds, _context, GetSelectedShapeStyle(), ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
            }

            // The image is assigned only after the Graphics object is disposed and the drawing is
            // finished.
            _stylePreview.Image = _previewImage;
        }
		
        private void OnArcStartAngleValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown raises ValueChanged only when the value actually changes, so setting
            // the same value does not redraw.
            RefreshPreview();
        }
		
        private void OnArcSweepAngleValueChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }
		
        private void OnLineAngleValueChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }
		
        private void OnStyleSelectedIndexChanged(object sender, EventArgs e)
        {
            HandleShapeStyleTypeSelection(GetSelectedShapeStyleType());
        }
		
        private void OnArcStartAngleLeave(object sender, EventArgs e)
        {
            // This is necessary to handle changes made in the edit control.
            RefreshPreview();
        }
		
        private void OnArcSweepAngleLeave(object sender, EventArgs e)
        {
            // This is necessary to handle changes made in the edit control.
            RefreshPreview();
        }
	}
}
