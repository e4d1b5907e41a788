/*
 * Drop-down control with two text boxes for editing a range's minimum and maximum. Each keystroke
 * and each focus-leave validation parses the box's text with the current culture into _minimum or
 * _maximum, and unparsable text gets an error icon. The Minimum and Maximum properties therefore
 * read back the last valid values. Infinite bounds can't be typed, so the constructor shows finite
 * placeholder numbers for them while keeping the fields infinite. Escape restores the bounds
 * passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class RangeEditorUI : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Bounds given to the constructor, restored by Escape in ProcessDialogKey.
        /// </summary>
        private double _oldMinimum;
        private double _oldMaximum;

        /// <summary>
        /// Current bounds returned by Minimum and Maximum; updated by OnValueValidate whenever a
        /// box's text parses.
        /// </summary>
        private double _minimum;
        private double _maximum;

        // Default value of bound: 0
        private const double DefaultBound = 0;

        // Default value of bound delta: 10
        private const Double DefaultBoundDelta = 10;

        // Padding between a control and an ErrorProvider icon
        private const int IconPadding = -16;

        protected System.Windows.Forms.Label _labelMinimum;
        protected System.Windows.Forms.Label _labelMaximum;
        protected ErrorProvider _errorProvider;
        protected Label _labelSeparator;
        protected TextBox _textboxMinimum;
        protected TextBox _textboxMaximum;

        private System.ComponentModel.Container components;

        public RangeEditorUI()
        {
            InitializeComponent();
            SetLocalizedItems();
        }

        private void SetLocalizedItems() 
        {
            _labelMinimum.Text = UIDesignStrings.RangeEditorUILabelMinimum;
            _labelMaximum.Text = UIDesignStrings.RangeEditorUILabelMaximum;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the text boxes and their TextChanged
        /// handlers exist before any Text is set here.
        /// </summary>
        public RangeEditorUI(double minimum, double maximum)
            : this()
        {
            _errorProvider.ContainerControl = this;

            _oldMinimum = minimum;
            _minimum = minimum;
            _oldMaximum = maximum;
            _maximum = maximum;

            // Setting a text box's Text raises TextChanged, which parses the placeholder into
            // _minimum or _maximum. That is why the fields are set back to the passed bounds
            // before each exit; without it an infinite range would come back as (0, 10).
            if (Double.IsNegativeInfinity(minimum) && Double.IsPositiveInfinity(maximum))
            {
                // Both bounds infinite: the boxes show 0 and 10 as starting points for typing.
                _textboxMinimum.Text = DefaultBound.ToString();
                _textboxMaximum.Text = DefaultBoundDelta.ToString();
                _minimum = minimum;
                _maximum = maximum;
                return;
            }
            else if (Double.IsNegativeInfinity(minimum))
            {
                // The minimum is -infinity. With maximum 5 the box shows 0. With maximum -3 it
                // shows -10, and with maximum -15 it shows -25, so it stays below the maximum.
                if (maximum > DefaultBound)
                {
                    _textboxMinimum.Text = DefaultBound.ToString();
                }
                else if (maximum <= DefaultBound - DefaultBoundDelta)
                {
                    _textboxMinimum.Text = (maximum - DefaultBoundDelta).ToString();
                }
                else
                {
                    _textboxMinimum.Text = (DefaultBound - DefaultBoundDelta).ToString();
                }
            }
            else
            {
                // Finite bounds show as they are, formatted with the current culture, which
                // matches the culture OnValueValidate parses with.
                _textboxMinimum.Text = minimum.ToString();
            }

            if (Double.IsPositiveInfinity(maximum))
            {
                // The maximum is +infinity. With minimum -5 the box shows 0. With minimum 3 it
                // shows 10, and with minimum 15 it shows 25.
                if (minimum < DefaultBound)
                {
                    _textboxMaximum.Text = DefaultBound.ToString();
                }
                else if (minimum >= DefaultBoundDelta)
                {
                    _textboxMaximum.Text = (minimum + DefaultBoundDelta).ToString();
                }
                else
                {
                    _textboxMaximum.Text = DefaultBoundDelta.ToString();
                }
            }
            else
            {
                _textboxMaximum.Text = maximum.ToString();
            }

            // Undoes any placeholder parse done by TextChanged above, so the fields again hold
            // exactly the passed bounds.
            _minimum = minimum;
            _maximum = maximum;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this._labelMinimum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelMinimum.Location = new System.Drawing.Point(16, 8);
            this._labelMinimum.Name = "_labelMinimum";
            this._labelMinimum.Size = new System.Drawing.Size(88, 16);
            this._labelMinimum.TabIndex = 0;
            this._labelMinimum.Text = "Minimum:";
            this._labelMaximum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelMaximum.Location = new System.Drawing.Point(112, 8);
            this._labelMaximum.Name = "_labelMaximum";
            this._labelMaximum.Size = new System.Drawing.Size(80, 16);
            this._labelMaximum.TabIndex = 1;
            this._labelMaximum.Text = "Maximum:";
            this._errorProvider.ContainerControl = this;
            this._labelSeparator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelSeparator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelSeparator.Location = new System.Drawing.Point(96, 24);
            this._labelSeparator.Name = "_labelSeparator";
            this._labelSeparator.Size = new System.Drawing.Size(8, 16);
            this._labelSeparator.TabIndex = 4;
            this._labelSeparator.Text = "-";
            this._textboxMinimum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._textboxMinimum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this._textboxMinimum.Location = new System.Drawing.Point(16, 24);
            this._textboxMinimum.Name = "_textboxMinimum";
            this._textboxMinimum.Size = new System.Drawing.Size(72, 20);
            this._textboxMinimum.TabIndex = 5;
            this._textboxMinimum.Text = "";
            this._textboxMinimum.Validating += new CancelEventHandler(OnValueValidate);
            this._textboxMinimum.TextChanged += new EventHandler(OnTextChanged);
            this._textboxMaximum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._textboxMaximum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this._textboxMaximum.Location = new System.Drawing.Point(112, 24);
            this._textboxMaximum.Name = "_textboxMaximum";
            this._textboxMaximum.Size = new System.Drawing.Size(72, 20);
            this._textboxMaximum.TabIndex = 6;
            this._textboxMaximum.Text = "";
            this._textboxMaximum.Validating += new CancelEventHandler(OnValueValidate);
            this._textboxMaximum.TextChanged += new EventHandler(OnTextChanged);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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
        /// Valiate that the data in the TextBox is in right format.
        /// The right format for the value of TextBox is double.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValueValidate(object sender, CancelEventArgs e)
        {
            // Handles both text boxes; sender tells which field a parsed value updates.
            TextBox tempTextbox = sender as TextBox;

            if (tempTextbox != null)
            {
                double tempValue = 0;

                // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
                // white space but no thousands separators, so "1,000" fails in a culture where the
                // comma groups digits.
                if (!Double.TryParse(tempTextbox.Text, NumberStyles.Float, Thread.CurrentThread.CurrentCulture, out tempValue))
                {
                    // Cancel the Validating event
                    e.Cancel = true;

                    // Show the error icon in the given Side and Padding pixels aside the associated textbox
                    _errorProvider.SetIconAlignment(tempTextbox, ErrorIconAlignment.MiddleRight);
                    // Negative padding pulls the icon in over the right end of the box instead of
                    // beside it.
                    _errorProvider.SetIconPadding(tempTextbox, IconPadding);

                    Exception exception;

                    if (tempTextbox == _textboxMinimum)
                    {
                        exception = ExceptionBuilder.InvalidFormatForDouble("Minimum");
                    }
                    else
                    {
                        exception = ExceptionBuilder.InvalidFormatForDouble("Maximum");
                    }

                    // Set the error status
                    _errorProvider.SetError(tempTextbox, exception.Message);
                }
                else
                {
                    // On success only the matching field changes; on a failed parse above, the
                    // field keeps its previous valid value.
                    if (tempTextbox == _textboxMinimum)
                    {
                        _minimum = tempValue;
                    }
                    else if (tempTextbox == _textboxMaximum)
                    {
                        _maximum = tempValue;
                    }

                    // Clear any error from the control
                    _errorProvider.SetError(tempTextbox, String.Empty);
                }
            }
        }

        protected void OnTextChanged(object sender, EventArgs e)
        {
            // Do not Cancel the Validating event at the begining of the text editing
            CancelEventArgs ce = new CancelEventArgs();
            // The fresh CancelEventArgs is discarded, so a half-typed value such as "-" only shows
            // the error icon. The real Validating event, raised on leaving the box, can still
            // cancel and hold focus.
            OnValueValidate(sender, ce);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape rolls both fields back to the constructor's bounds, so the Range built from
            // Minimum and Maximum after the drop-down closes equals the one being edited.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                _minimum = _oldMinimum;
                _maximum = _oldMaximum;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Gets the Minimum value of range
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Minimum
        {
            // Virtual so RangeWithInfinityEditorUI can report infinity instead of the stored
            // field.
            get
            {
                return _minimum;
            }
        }

        /// <summary>
        /// Gets the Maximum value of range
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Maximum
        {
            get
            {
                return _maximum;
            }
        }
    }
}
