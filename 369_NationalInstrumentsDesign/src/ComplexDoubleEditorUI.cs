/*
 * Lets a user edit a ComplexDouble as two text boxes, one for the real part and one for the
 * imaginary part, parsed in the current culture. Every text change and every Validating event goes
 * through OnValueValidate. On a good parse it writes the number into the matching part of _value
 * and clears the error icon. On a bad parse it shows the icon beside the box. The constructor
 * keeps the starting value so Escape can restore it, and callers read the result through Value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace NationalInstruments.Design
{
    internal class ComplexDoubleEditorUI : UserControl
    {
        /// <summary>
        /// A negative padding pulls the error icon 16 pixels inward, so with MiddleRight alignment
        /// it sits over the right end of the 72-pixel text box instead of outside the control.
        /// </summary>
        private const int IconPadding = -16;

        /// <summary>
        /// The value passed to the constructor, put back into _value when Escape is pressed.
        /// </summary>
        private ComplexDouble _oldValue;
        /// <summary>
        /// Changed one part at a time by successful parses; a box that fails to parse leaves its
        /// part at the last good number.
        /// </summary>
        private ComplexDouble _value;

		protected System.Windows.Forms.Label _labelReal;
		protected System.Windows.Forms.Label _labelImaginary;
		protected System.Windows.Forms.ErrorProvider _errorProvider;
		protected System.Windows.Forms.Label _labelSeparator;
		protected System.Windows.Forms.TextBox _textboxReal;
		protected System.Windows.Forms.TextBox _textboxImaginary;
        private System.ComponentModel.Container components;




        /// <summary>
        /// ComplexDoubleEditorUI constructor.
        /// </summary>
        public ComplexDoubleEditorUI()
        {
            this.InitializeComponent();

        }

        /// <summary>
        ///  ComplexDoubleEditorUI constructor.
        /// </summary>
        /// <param name="value">ComplexDouble value.</param>
        public ComplexDoubleEditorUI(ComplexDouble value)
            : this()
        {
			this._errorProvider.ContainerControl = this;

			this._oldValue = value;
			this._value = value;
			// Formats with the current culture, the same culture OnValueValidate parses with.
			// Setting Text reparses it into _value, which can lose the last digits, so _value is
			// set again afterwards.
			this._textboxReal.Text = this._value.Real.ToString();
			this._textboxImaginary.Text = this._value.Imaginary.ToString();
			this._value = value;
        }

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be
        /// disposed otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._labelReal = new System.Windows.Forms.Label();
			this._labelImaginary = new System.Windows.Forms.Label();
			this.components = new System.ComponentModel.Container();
			this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this._labelSeparator = new System.Windows.Forms.Label();
			this._textboxReal = new System.Windows.Forms.TextBox();
			this._textboxImaginary = new System.Windows.Forms.TextBox();

			this.SuspendLayout();

			this._labelReal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._labelReal.Location = new System.Drawing.Point(16, 8);
			this._labelReal.Name = "_labelReal";
			this._labelReal.Size = new System.Drawing.Size(88, 16);
			this._labelReal.TabIndex = 0;
			this._labelReal.Text = "Real:";

			this._labelImaginary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._labelImaginary.Location = new System.Drawing.Point(112, 8);
			this._labelImaginary.Name = "_labelImaginary";
			this._labelImaginary.Size = new System.Drawing.Size(80, 16);
			this._labelImaginary.TabIndex = 1;
			this._labelImaginary.Text = "Imaginary:";

			this._errorProvider.ContainerControl = this;

			this._labelSeparator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._labelSeparator.Location = new System.Drawing.Point(96, 24);
			this._labelSeparator.Name = "_labelSeparator";
			this._labelSeparator.Size = new System.Drawing.Size(8, 16);
			this._labelSeparator.TabIndex = 4;
			this._labelSeparator.Text = "-";

			this._textboxReal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._textboxReal.Location = new System.Drawing.Point(16, 24);
			this._textboxReal.Name = "_textboxReal";
			this._textboxReal.Size = new System.Drawing.Size(72, 20);
			this._textboxReal.TabIndex = 5;
			this._textboxReal.Text = "";
			this._textboxReal.Validating += new CancelEventHandler(this.OnValueValidate);
			this._textboxReal.TextChanged += new System.EventHandler(this.OnTextChanged);

			this._textboxImaginary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._textboxImaginary.Location = new System.Drawing.Point(112, 24);
			this._textboxImaginary.Name = "_textboxImaginary";
			this._textboxImaginary.Size = new System.Drawing.Size(72, 20);
			this._textboxImaginary.TabIndex = 6;
			this._textboxImaginary.Text = "";
			this._textboxImaginary.Validating += new CancelEventHandler(this.OnValueValidate);
			this._textboxImaginary.TextChanged += new System.EventHandler(this.OnTextChanged);


			this.Controls.Add(_textboxImaginary);
			this.Controls.Add(_textboxReal);
			this.Controls.Add(this._labelSeparator);
			this.Controls.Add(this._labelImaginary);
			this.Controls.Add(this._labelReal);
			this.Name = "ComplexDoubleEditorUI";
			this.Size = new System.Drawing.Size(200, 56);
			this.ResumeLayout(false);
		}
		#endregion

        #region Event Handlers

        /// <summary>
        /// NumberStyles.Float allows signs, a decimal point, an exponent and surrounding spaces,
        /// but not thousands separators. So in an en-US culture "1e3" gives 1000, while "1,000" and
        /// an empty box both fail.
        /// </summary>
        private void OnValueValidate(object sender, CancelEventArgs e)
        {
            TextBox sourceInput = sender as TextBox;
            if (sourceInput != null)
            {
                double result;
                if (!double.TryParse(sourceInput.Text, NumberStyles.Float, Thread.CurrentThread.CurrentCulture, out result))
                {
                    // Coming from Validating, this keeps focus in the bad box; coming from
                    // OnTextChanged, the args are thrown away, so only the icon shows.
                    e.Cancel = true;
				    this._errorProvider.SetIconAlignment(sourceInput, ErrorIconAlignment.MiddleRight);
                    this._errorProvider.SetIconPadding(sourceInput, IconPadding);

                    System.Exception exception;
                    // The box is told apart by reference so the message names the right part.
                    if (sourceInput == _textboxReal)
                    {
                        exception = ExceptionBuilder.InvalidFormatForDouble("Real");
					}
                    else
                    {
                        exception = ExceptionBuilder.InvalidFormatForDouble("Imaginary");
                    }

                    this._errorProvider.SetError(sourceInput, exception.Message);
                    // Returning here leaves the error text set and _value unchanged for this part.
                    return;
                }
                else
                {
                    if (sourceInput == _textboxReal)
                    {
                        this._value.Real = result;                        
                    }
                    else if (sourceInput == _textboxImaginary)
                    {
                        this._value.Imaginary = result;
                    }
                }

                // Reached only after a good parse, so the icon goes away as soon as the text
                // becomes valid.
                this._errorProvider.SetError(sourceInput, string.Empty);
            }
        }

        /// <summary>
        /// Validates on every keystroke with its own CancelEventArgs, so _value and the icon follow
        /// typing without blocking focus.
        /// </summary>
        private void OnTextChanged(object sender, System.EventArgs e)
        {
            System.ComponentModel.CancelEventArgs newArg = new System.ComponentModel.CancelEventArgs();
            this.OnValueValidate(sender, newArg); 
        }

        #endregion

        /// <inheritdoc />
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with KeyCode also matches Escape pressed with modifier keys; the value is
            // restored before the base class handles the key.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                _value = _oldValue;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Gets the value displayed in the UI.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ComplexDouble Value
        {
            // Holds the last good parse of each box, or the original value after Escape.
            get
            {
                return this._value;
            }
        }
    }
}
