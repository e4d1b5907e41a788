/*
 * Hosts five text boxes for the days, hours, minutes, seconds and milliseconds of a TimeSpan, and
 * exposes each part as an int property. Every keystroke runs OnValueValidate through the
 * TextChanged handler. It parses the text, shows an ErrorProvider message for a bad format, an
 * overflow or an out-of-range value, and stores any value that parses, even one outside its range.
 * The constructor also records the starting parts, so pressing Escape restores them through
 * ProcessDialogKey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.UI;
using System.Threading;
using System.Globalization;

namespace NationalInstruments.Design
{
	class TimeSpanUI : System.Windows.Forms.UserControl
	{
        private Label _labelDays;
        private Label _labelHours;
        private Label _labelMinutes;
        private Label _labelSeconds;
        private Label _labelMilliSeconds;
        private TextBox _textBoxDays;
        private TextBox _textBoxHours;
        private TextBox _textBoxMinutes;
        private TextBox _textBoxSeconds;
        private TextBox _textBoxMilliSeconds;
        private ErrorProvider _errorProvider;
		private System.ComponentModel.Container components = null;
	
        /// <summary>
        /// Current parts returned by the public properties, overwritten on every successful parse
        /// in OnValueValidate.
        /// </summary>
        int _days;
        int _hours;
        int _minutes;
        int _seconds;
        int _milliSeconds;
        /// <summary>
        /// Snapshot of the constructor's TimeSpan, read only when ProcessDialogKey sees Escape.
        /// </summary>
        int _oldDays;
        int _oldHours;
        int _oldMinutes;
        int _oldSeconds;
        int _oldMilliSeconds;
		
        /// <summary>
        /// Splits the TimeSpan into its parts; for example 1.02:03:04.005 gives Days 1, Hours 2,
        /// Minutes 3, Seconds 4 and Milliseconds 5. A negative TimeSpan yields negative parts.
        /// </summary>
        public TimeSpanUI(TimeSpan timespan)
		{
			InitializeComponent();
            _days             = timespan.Days;
            _hours            = timespan.Hours;
            _minutes          = timespan.Minutes;
            _seconds          = timespan.Seconds;
            _milliSeconds     = timespan.Milliseconds;
            _oldDays          = timespan.Days;
            _oldHours         = timespan.Hours;
            _oldMinutes       = timespan.Minutes;
            _oldSeconds       = timespan.Seconds;
            _oldMilliSeconds  = timespan.Milliseconds;
            // Setting Text fires TextChanged, which InitializeComponent has already wired, so each
            // box is validated here once. A negative hour, minute, second or millisecond part
            // shows its range error at once.
            _textBoxDays.Text         = _days.ToString();
            _textBoxHours.Text        = _hours.ToString();
            _textBoxMinutes.Text      = _minutes.ToString();
            _textBoxSeconds.Text      = _seconds.ToString();
            _textBoxMilliSeconds.Text = _milliSeconds.ToString();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// The ErrorProvider was created with this container, so it is disposed along
					// with it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out five label and text-box rows and hooks both Validating and TextChanged of every
		/// box to OnValueValidate. The milliseconds box has TabIndex 1, so it comes first in tab
		/// order among the boxes.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            _labelDays = new System.Windows.Forms.Label();
            _labelHours = new System.Windows.Forms.Label();
            _labelMinutes = new System.Windows.Forms.Label();
            _labelSeconds = new System.Windows.Forms.Label();
            _labelMilliSeconds = new System.Windows.Forms.Label();
            _textBoxDays = new System.Windows.Forms.TextBox();
            _textBoxHours = new System.Windows.Forms.TextBox();
            _textBoxMinutes = new System.Windows.Forms.TextBox();
            _textBoxSeconds = new System.Windows.Forms.TextBox();
            _textBoxMilliSeconds = new System.Windows.Forms.TextBox();
            _errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            this._labelDays.Location = new System.Drawing.Point(8, 10);
            this._labelDays.Name = "_labelDays";
            this._labelDays.Size = new System.Drawing.Size(57, 25);
            this._labelDays.TabIndex = 0;
            this._labelDays.Text = "Days";
            this._labelHours.Location = new System.Drawing.Point(8, 35);
            this._labelHours.Name = "_labelHours";
            this._labelHours.Size = new System.Drawing.Size(57, 25);
            this._labelHours.TabIndex = 1;
            this._labelHours.Text = "Hours";
            this._labelMinutes.Location = new System.Drawing.Point(8, 60);
            this._labelMinutes.Name = "_labelMinutes";
            this._labelMinutes.Size = new System.Drawing.Size(67, 25);
            this._labelMinutes.TabIndex = 2;
            this._labelMinutes.Text = "Minutes";
            this._labelSeconds.Location = new System.Drawing.Point(8, 85);
            this._labelSeconds.Name = "_labelSeconds";
            this._labelSeconds.Size = new System.Drawing.Size(67, 25);
            this._labelSeconds.TabIndex = 3;
            this._labelSeconds.Text = "Seconds";
            this._labelMilliSeconds.Location = new System.Drawing.Point(8, 110);
            this._labelMilliSeconds.Name = "_labelMilliSeconds";
            this._labelMilliSeconds.Size = new System.Drawing.Size(98, 20);
            this._labelMilliSeconds.TabIndex = 4;
            this._labelMilliSeconds.Text = "MilliSeconds";
            this._errorProvider.SetIconAlignment(this._textBoxDays, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxDays.Location = new System.Drawing.Point(103, 8);
            this._textBoxDays.Name = "_textBoxDays";
            this._textBoxDays.Size = new System.Drawing.Size(56, 22);
            this._textBoxDays.TabIndex = 2;
            this._textBoxDays.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textBoxDays.TextChanged += new System.EventHandler(this.OnTextChanged);
            this._errorProvider.SetIconAlignment(this._textBoxHours, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxHours.Location = new System.Drawing.Point(103, 33);
            this._textBoxHours.Name = "_textBoxHours";
            this._textBoxHours.Size = new System.Drawing.Size(56, 22);
            this._textBoxHours.TabIndex = 3;
            this._textBoxHours.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textBoxHours.TextChanged += new System.EventHandler(this.OnTextChanged);
            this._errorProvider.SetIconAlignment(this._textBoxMinutes, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxMinutes.Location = new System.Drawing.Point(103, 58);
            this._textBoxMinutes.Name = "_textBoxMinutes";
            this._textBoxMinutes.Size = new System.Drawing.Size(56, 22);
            this._textBoxMinutes.TabIndex = 4;
            this._textBoxMinutes.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textBoxMinutes.TextChanged += new System.EventHandler(this.OnTextChanged);
            this._errorProvider.SetIconAlignment(this._textBoxSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxSeconds.Location = new System.Drawing.Point(103, 83);
            this._textBoxSeconds.Name = "_textBoxSeconds";
            this._textBoxSeconds.Size = new System.Drawing.Size(56, 22);
            this._textBoxSeconds.TabIndex = 5;
            this._textBoxSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textBoxSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
            this._errorProvider.SetIconAlignment(this._textBoxMilliSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxMilliSeconds.Location = new System.Drawing.Point(103, 110);
            this._textBoxMilliSeconds.Name = "_textBoxMilliSeconds";
            this._textBoxMilliSeconds.Size = new System.Drawing.Size(56, 22);
            this._textBoxMilliSeconds.TabIndex = 1;
            this._textBoxMilliSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
            this._textBoxMilliSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
            this._errorProvider.ContainerControl = this;
            this.Controls.Add(this._textBoxMilliSeconds);
            this.Controls.Add(this._textBoxSeconds);
            this.Controls.Add(this._textBoxMinutes);
            this.Controls.Add(this._textBoxHours);
            this.Controls.Add(this._textBoxDays);
            this.Controls.Add(this._labelMilliSeconds);
            this.Controls.Add(this._labelSeconds);
            this.Controls.Add(this._labelMinutes);
            this.Controls.Add(this._labelHours);
            this.Controls.Add(this._labelDays);
            this.Name = "TimeSpanUI";
            this.Size = new System.Drawing.Size(167, 140);
            this.ResumeLayout(false);
		}

        /// <summary>
        /// Days component of the TimeSpan.
        /// </summary>
		public int Days
        {
            get { return _days; }
        }

        /// <summary>
        /// Hours component of the TimeSpan
        /// </summary>
		public int Hours
        {
            // May hold a value outside 0 to 23 while the error icon shows, because OnValueValidate
            // stores out-of-range values.
            get { return _hours; }
        }

        /// <summary>
        /// Minutes component of the TimeSpan.
        /// </summary>
		public int Minutes
        {
            get { return _minutes; }
        }

        /// <summary>
        /// Seconds component of the TimeSpan.
        /// </summary>
		public int Seconds
        {
            get { return _seconds; }
        }

        /// <summary>
        /// Millisecond component of the TimeSpan.
        /// </summary>
		public int MilliSeconds
        {
            get { return _milliSeconds; }
        }

        /// <summary>
        /// Validate the entered fields.
        /// </summary>
        /// <param name="sender">The sending control.</param>
        /// <param name="e">The cancel event.</param>
		private void OnValueValidate(object sender, CancelEventArgs e)
		{
            // Cancel is never set on e, so focus can leave a box even while it shows an error.
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                int value       = 0;
                bool formatFail = false;
                bool overFlowFail = false;

                try
                {
                    // NumberStyles.Integer allows surrounding whitespace and a leading sign in the
                    // current culture's format; empty text throws FormatException.
                    value = Int32.Parse(textBox.Text, NumberStyles.Integer, Thread.CurrentThread.CurrentCulture);
                }
                catch (FormatException)
                {
                    formatFail = true;
                }
                catch (OverflowException)
                {
                    overFlowFail = true;
                }

                // The format or overflow message is set or cleared first; for a parsed value, the
                // range checks below may then replace it.
                if (formatFail)
                {
                    _errorProvider.SetError(textBox, "The input string is in an invalid format for integers.");
                }
                else if (overFlowFail)
                {
                    _errorProvider.SetError(textBox, "Overflow error.");
                }
                else  
                {
                    _errorProvider.SetError(textBox, "");
                }
                // On failure the field keeps its previous value, so the property still reports the
                // last successful parse.
                if (!formatFail && !overFlowFail)
                {
                    // Days has no range check, so any Int32, negatives included, is stored.
                    if (textBox == _textBoxDays)
                    {
                        _days = value;
                    }
                    else if (textBox == _textBoxHours)
                    {
                        // Example: "24" parses, shows this range error, and _hours still becomes
                        // 24.
                        if (value < 0 || value > 23)
                        {
                            _errorProvider.SetError(textBox, "Valid range: 0 to 23.");
                        }
                        else
                        {
                            _errorProvider.SetError(textBox, "");
                        }
                        _hours = value;
                    }
                    else if (textBox == _textBoxMinutes)
                    {
                        if (value < 0 || value > 59)
                        {
                            _errorProvider.SetError(textBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            _errorProvider.SetError(textBox, "");
                        }
                        _minutes = value;
                    }
                    else if (textBox == _textBoxSeconds)
                    {
                        if (value < 0 || value > 59)
                        {
                            _errorProvider.SetError(textBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            _errorProvider.SetError(textBox, "");
                        }
                        _seconds = value;
                    }
                    else if (textBox == _textBoxMilliSeconds)
                    {
                        if (value < 0 || value > 999)
                        {
                            _errorProvider.SetError(textBox, "Valid Range: 0 to 999.");
                        }
                        else
                        {
                            _errorProvider.SetError(textBox, "");
                        }
                        _milliSeconds = value;
                    }
                }
            }
		}

        /// <summary>
        /// Check the text falls within acceptable ranges.
        /// </summary>
        /// <param name="sender">The sending control.</param>
        /// <param name="e">The event args.</param>
        private void OnTextChanged(object sender, EventArgs e)
        {
            // A fresh CancelEventArgs only satisfies the handler signature; nothing reads it
            // afterwards.
            CancelEventArgs e1 = new CancelEventArgs();
            OnValueValidate(sender, e1);
        }

        /// <summary>
        /// Restore the original values when the Escape key is pressed.
        /// </summary>
        /// <param name="keyData">The key to process.</param>
        /// <returns>True if the key was processed.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with KeyCode drops modifier bits, so Shift+Escape also restores.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                // Only the fields revert; the text boxes keep whatever was typed.
                _days         = _oldDays;
                _hours        = _oldHours;
                _minutes      = _oldMinutes;
                _seconds      = _oldSeconds;
                _milliSeconds = _oldMilliSeconds;
            }
            
            // Base processing still runs, so Escape continues on to the container after the
            // restore.
            return base.ProcessDialogKey(keyData);
        }
	}
}
