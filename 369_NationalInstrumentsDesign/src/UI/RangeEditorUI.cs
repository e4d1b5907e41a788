/*
 * Edits a numeric range in two text boxes, keeping the parsed bounds in fields read through
 * Minimum and Maximum. The constructor fills the boxes, showing finite starting numbers for
 * infinite bounds, then resets the fields because each Text assignment runs the validation
 * handler. Each text change and each Validating event parse a box with the current culture. A good
 * parse stores the bound and clears the error icon; a bad one keeps the last good bound and shows
 * an error. Escape restores the bounds given at construction.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
    internal class RangeEditorUI : System.Windows.Forms.UserControl
    {
        protected System.Windows.Forms.Label _labelMinimum;
        protected System.Windows.Forms.Label _labelMaximum;
        protected System.Windows.Forms.ErrorProvider _errorProvider;
        private const double DefaultBound = 0;
        private const double DefaultBoundDelta = 10;
        /// <summary>
        /// Negative padding draws the error icon 16 pixels inside the right edge of the box rather
        /// than beside it.
        /// </summary>
        private const int IconPadding = -16;
        /// <summary>
        /// Construction values, put back by ProcessDialogKey on Escape.
        /// </summary>
        private double _oldMinimum;
        private double _oldMaximum;
        /// <summary>
        /// Current bounds; a side that opened infinite stays infinite until its box is edited.
        /// </summary>
        private double _minimum;
        private double _maximum;
        protected System.Windows.Forms.Label _labelSeparator;
        protected System.Windows.Forms.TextBox _textboxMinimum;
        protected System.Windows.Forms.TextBox _textboxMaximum;
    	private System.ComponentModel.Container components = null;

        public RangeEditorUI()
        {
            InitializeComponent();

        }

        public RangeEditorUI(double minimum, double maximum)
            : this()
        {
            _errorProvider.ContainerControl = this;
            _oldMinimum = minimum;
            _minimum = minimum;
            _oldMaximum = maximum;
            _maximum = maximum;

            // With both sides unbounded the boxes open at 0 and 10. The fields are then set back
            // to the infinities, because the Text assignments have just overwritten them through
            // OnTextChanged.
            if (double.IsNegativeInfinity(minimum) && double.IsPositiveInfinity(maximum))
            {
                _textboxMinimum.Text = DefaultBound.ToString();
                _textboxMaximum.Text = DefaultBoundDelta.ToString();
                _minimum = minimum;
                _maximum = maximum;
                return;
            }

            if (double.IsNegativeInfinity(minimum))
            {
                // Unbounded below: the box shows 10 less than the maximum if the maximum is -10
                // or less, -10 if the maximum is 0 or less, otherwise 0. For
                // example, a maximum of -5 gives -10 to -5, and a maximum of 5 gives 0 to 5.
                if (maximum <= DefaultBound - DefaultBoundDelta)
                {
                    _textboxMinimum.Text = (maximum - DefaultBoundDelta).ToString();
                }
                else if (maximum <= 0)
                {
                    _textboxMinimum.Text = (DefaultBound - DefaultBoundDelta).ToString();
                }
                else
                {
                    _textboxMinimum.Text = DefaultBound.ToString();
                }
            }
            else
            {
                _textboxMinimum.Text = minimum.ToString();
            }

            if (double.IsPositiveInfinity(maximum))
            {
                // Unbounded above: the box shows 10 more than the minimum if the minimum is 10 or
                // more, 10 if the minimum is 0 or more, otherwise 0. For
                // example, a minimum of 3 gives 3 to 10.
                if (minimum >= DefaultBoundDelta)
                {
                    // A minimum of 15 shows 25; a minimum of -3 reaches the last branch and shows
                    // 0.
                    _textboxMaximum.Text = (minimum + DefaultBoundDelta).ToString();
                }
                else if (minimum >= DefaultBound)
                {
                    _textboxMaximum.Text = DefaultBoundDelta.ToString();
                }
                else
                {
                    _textboxMaximum.Text = DefaultBound.ToString();
                }
            }
            else
            {
                _textboxMaximum.Text = maximum.ToString();
            }

            // Setting Text above ran OnValueValidate and stored the displayed numbers, so the
            // inputs are reassigned to keep an untouched infinite side infinite.
            _minimum = minimum;
            _maximum = maximum;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region UI Code

        private void InitializeComponent()
        {
            this._labelMinimum = new System.Windows.Forms.Label();
            this._labelMaximum = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._labelSeparator = new System.Windows.Forms.Label();
            this._textboxMinimum = new System.Windows.Forms.TextBox();
            this._textboxMaximum = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _labelMinimum
            // 
            this._labelMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelMinimum.Location = new System.Drawing.Point(16, 8);
            this._labelMinimum.Name = "_labelMinimum";
            this._labelMinimum.Size = new System.Drawing.Size(88, 16);
            this._labelMinimum.TabIndex = 0;
            this._labelMinimum.Text = "Minimum:";
            // 
            // _labelMaximum
            // 
            this._labelMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelMaximum.Location = new System.Drawing.Point(112, 8);
            this._labelMaximum.Name = "_labelMaximum";
            this._labelMaximum.Size = new System.Drawing.Size(80, 16);
            this._labelMaximum.TabIndex = 1;
            this._labelMaximum.Text = "Maximum:";
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // _labelSeparator
            // 
            this._labelSeparator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelSeparator.Location = new System.Drawing.Point(96, 24);
            this._labelSeparator.Name = "_labelSeparator";
            this._labelSeparator.Size = new System.Drawing.Size(8, 16);
            this._labelSeparator.TabIndex = 4;
            this._labelSeparator.Text = "-";
            // 
            // _textboxMinimum
            // 
            this._textboxMinimum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxMinimum.Location = new System.Drawing.Point(16, 24);
            this._textboxMinimum.Name = "_textboxMinimum";
            this._textboxMinimum.Size = new System.Drawing.Size(72, 20);
            this._textboxMinimum.TabIndex = 5;
            this._textboxMinimum.Text = "";
            this._textboxMinimum.Validating += new System.ComponentModel.CancelEventHandler(OnValueValidate);
            this._textboxMinimum.TextChanged += new System.EventHandler(OnTextChanged);
            // 
            // _textboxMaximum
            // 
            this._textboxMaximum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxMaximum.Location = new System.Drawing.Point(112, 24);
            this._textboxMaximum.Name = "_textboxMaximum";
            this._textboxMaximum.Size = new System.Drawing.Size(72, 20);
            this._textboxMaximum.TabIndex = 6;
            this._textboxMaximum.Text = "";
            this._textboxMaximum.Validating += new System.ComponentModel.CancelEventHandler(OnValueValidate);
            this._textboxMaximum.TextChanged += new System.EventHandler(OnTextChanged);
            // 
            // RangeEditorUI
            // 
            this.Controls.Add(this._textboxMaximum);
            this.Controls.Add(this._textboxMinimum);
            this.Controls.Add(this._labelSeparator);
            this.Controls.Add(this._labelMaximum);
            this.Controls.Add(this._labelMinimum);
            this.Name = "RangeEditorUI";
            this.Size = new System.Drawing.Size(200, 56);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Serves both boxes for Validating and, through OnTextChanged, for every edit.
        /// NumberStyles.Float with the current culture accepts a sign, a decimal point, an exponent
        /// and surrounding spaces but no group separators; an empty box fails.
        /// </summary>
        private void OnValueValidate(object sender, CancelEventArgs e)
        {
            TextBox control = sender as TextBox;
            if (control != null)
            {
                double value;

                if (!double.TryParse(
                    control.Text,
                    (NumberStyles.Float),
                    (IFormatProvider)System.Threading.Thread.CurrentThread.CurrentCulture,
                    out value))
                {
                    // Cancelling Validating holds the focus in the box until the text parses; the
                    // stored bound keeps its last good value.
                    e.Cancel = true;
                    _errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
                    _errorProvider.SetIconPadding(control, IconPadding);
                    Exception ex;
                    if (control == _textboxMinimum)
                    {
                        ex = ExceptionBuilder.InvalidFormatForDouble("Minimum");
                    }
                    else
                    {
                        ex = ExceptionBuilder.InvalidFormatForDouble("Maximum");
                    }
                    _errorProvider.SetError(control, ex.Message);
                }
                else
                {
                    if (control == _textboxMinimum)
                    {
                        _minimum = value;
                    }
                    else if (control == _textboxMaximum)
                    {
                        _maximum = value;
                    }

                    _errorProvider.SetError(control, string.Empty);
                }
            }
        }

        protected void OnTextChanged(object sender, EventArgs e)
        {
            // These arguments are thrown away, so a bad parse while typing only shows the icon;
            // only the real Validating event holds focus.
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            OnValueValidate(sender, cancelEventArgs);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only the key code is compared, so modifiers do not affect the Escape test.
            if ((keyData & Keys.KeyCode)==Keys.Escape)
            {
                // The key still goes on to the base handling after the bounds are restored.
                _minimum = _oldMinimum;
                _maximum = _oldMaximum;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Hidden from the property grid and designer serialization; may return an infinity.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Minimum
        {
            get
            {
                return _minimum;
            }
        }

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Maximum
        {
            get
            {
                return _maximum;
            }
        }
    
    }
}
