/*
 * Hosts the two text boxes that edit a ComplexDouble's real and imaginary parts inside a
 * drop-down. Each text change reparses the changed box with the current culture. If parsing
 * succeeds, that part is written into _value; if it fails, the box gets an error icon and _value
 * keeps its last good part. The same handler runs on Validating, where a failed parse also cancels
 * the focus change. The incoming value is kept in _oldValue so Escape can put it back, and Value
 * hands the result to the owning editor after the drop-down closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
	internal class ComplexDoubleEditorUI : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Negative padding moves the error icon 16 pixels toward the text box, so it overlaps the
        /// box's right end instead of sitting beside it.
        /// </summary>
        private const int IconPadding = -16;
        /// <summary>
        /// Snapshot of the incoming value; only ProcessDialogKey reads it, to undo edits on Escape.
        /// </summary>
        private ComplexDouble _oldValue;
		private ComplexDouble _value;
        protected System.Windows.Forms.Label _labelReal;
        protected System.Windows.Forms.Label _labelImaginary;
        protected System.Windows.Forms.ErrorProvider _errorProvider;
        protected System.Windows.Forms.Label _labelSeparator;
        protected System.Windows.Forms.TextBox _textboxReal;
        protected System.Windows.Forms.TextBox _textboxImaginary;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ComplexDoubleEditorUI()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        public ComplexDoubleEditorUI(ComplexDouble value) : this()
        {
            this._errorProvider.ContainerControl = this;
            // Both fields start as the incoming value. _value must be set before the texts,
            // because each TextChanged reparse below replaces only one part and leaves the other
            // part as it is.
            this._oldValue = value;
            this._value = value;
            // Setting Text raises TextChanged, which reparses the text into _value. Because
            // formatting and parsing both use the current culture, the text round-trips, but
            // _value can differ from value in its last digits, so it is set again afterwards.
            this._textboxReal.Text = this._value.Real.ToString();
            this._textboxImaginary.Text = this._value.Imaginary.ToString();
            this._value = value;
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
				if (this._errorProvider != null)
				{
					this._errorProvider.Dispose();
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
            this._labelReal = new System.Windows.Forms.Label();
            this._labelImaginary = new System.Windows.Forms.Label();
            this._errorProvider = new System.Windows.Forms.ErrorProvider();
            this._labelSeparator = new System.Windows.Forms.Label();
            this._textboxReal = new System.Windows.Forms.TextBox();
            this._textboxImaginary = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // _labelReal
            //
            this._labelReal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelReal.Location = new System.Drawing.Point(16, 8);
            this._labelReal.Name = "_labelReal";
            this._labelReal.Size = new System.Drawing.Size(88, 16);
            this._labelReal.TabIndex = 0;
            this._labelReal.Text = "Real:";
            //
            // _labelImaginary
            //
            this._labelImaginary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._labelImaginary.Location = new System.Drawing.Point(112, 8);
            this._labelImaginary.Name = "_labelImaginary";
            this._labelImaginary.Size = new System.Drawing.Size(80, 16);
            this._labelImaginary.TabIndex = 1;
            this._labelImaginary.Text = "Imaginary:";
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
            // _textboxReal
            //
            this._textboxReal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxReal.Location = new System.Drawing.Point(16, 24);
            this._textboxReal.Name = "_textboxReal";
            this._textboxReal.Size = new System.Drawing.Size(72, 20);
            this._textboxReal.TabIndex = 5;
            this._textboxReal.Text = "";
            this._textboxReal.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textboxReal.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // _textboxImaginary
            //
            this._textboxImaginary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textboxImaginary.Location = new System.Drawing.Point(112, 24);
            this._textboxImaginary.Name = "_textboxImaginary";
            this._textboxImaginary.Size = new System.Drawing.Size(72, 20);
            this._textboxImaginary.TabIndex = 6;
            this._textboxImaginary.Text = "";
            this._textboxImaginary.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textboxImaginary.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // ComplexDoubleEditorUI
            //
            this.Controls.Add(this._textboxImaginary);
            this.Controls.Add(this._textboxReal);
            this.Controls.Add(this._labelSeparator);
            this.Controls.Add(this._labelImaginary);
            this.Controls.Add(this._labelReal);
            this.Name = "ComplexDoubleEditorUI";
            this.Size = new System.Drawing.Size(200, 56);
            this.ResumeLayout(false);
        }
		#endregion

        #region Non-designer code
        /// <summary>
        /// Parses the sending box as a culture-aware floating-point number. On failure it sets
        /// e.Cancel, which keeps focus in the box only when called from Validating, and it shows a
        /// message naming the part. On success it stores the number in the matching part of _value
        /// and clears the error. For example, typing "1e3" into the real box sets Real to 1000.
        /// </summary>
        private void OnValueValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            if (textBox != null)
            {
                double result;
                if (!double.TryParse(textBox.Text,
                    System.Globalization.NumberStyles.Float,
                    System.Threading.Thread.CurrentThread.CurrentCulture,
                    out result))
                {
                    e.Cancel = true;
                    this._errorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);
                    this._errorProvider.SetIconPadding(textBox, IconPadding);
                    Exception ex;
                    if (textBox == this._textboxReal)
                    {
                        ex = ExceptionBuilder.InvalidFormatForDouble("Real");
                    }
                    else
                    {
                        ex = ExceptionBuilder.InvalidFormatForDouble("Imaginary");
                    }
                    this._errorProvider.SetError(textBox, ex.Message);
                }
                else
                {
                    if (textBox == this._textboxReal)
                    {
                        this._value.Real = result;
                    }
                    else if (textBox == this._textboxImaginary)
                    {
                        this._value.Imaginary = result;
                    }
                    this._errorProvider.SetError(textBox, String.Empty);
                }
            }

        }

        private void OnTextChanged(object sender, System.EventArgs e)
        {
            // We only need to call ValueValidate method to get whole
            // work done during text change events.
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            // A fresh CancelEventArgs is passed, so a Cancel set by a parse failure while typing
            // is discarded; only the error icon and the unchanged _value remain.
            this.OnValueValidate(sender, cancelEventArgs);
        }

        /// <summary> 
        /// Process Dialog Keystrokes instead, which make us also support Escape.
        /// We'll restore changed values if escape was pressed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifier bits are masked off, so Escape pressed with Shift, Ctrl or Alt also
            // restores the value.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                // Restores the whole value, undoing edits to both parts; the text boxes keep the
                // typed text.
                this._value = this._oldValue;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the edited <see cref="ComplexDouble"/> value.
        /// </summary>
        /// <value>
        /// The edited <see cref="ComplexDouble"/> value.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ComplexDouble Value
        {
            get
            {
                // Holds the last successfully parsed parts. If one box still shows an error, this
                // is not necessarily what the boxes show.
                return this._value;
            }
        }
        #endregion
    }
}
