/*
 * Provides the drop-down control that edits a TimeSpan as five integer boxes for days, hours,
 * minutes, seconds and milliseconds. The constructor splits the incoming span into the working
 * fields and into a second set of _old fields, then fills the boxes. Every text change and every
 * Validating event runs ValueValidate. It parses the box that raised the event, shows a parse or
 * range error through the error provider, and stores any parsed integer in the matching field. The
 * read-only properties expose those fields to the editor, and Escape copies the _old fields back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
    internal class TimeSpanUI : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Working components, updated as each box parses; they may hold out-of-range numbers that
        /// the boxes flagged.
        /// </summary>
        private int _days;
        private int _hours;
        private int _minutes;
        private int _seconds;
        private int _milliSeconds;
        /// <summary>
        /// Components of the incoming span, left untouched until Escape copies them back.
        /// </summary>
        private int _oldDays;
        private int _oldHours;
        private int _oldMinutes;
        private int _oldSeconds;
        private int _oldMilliSeconds;

        private System.Windows.Forms.Label _labelDays;
        private System.Windows.Forms.Label _labelHours;
        private System.Windows.Forms.Label _labelMinutes;
        private System.Windows.Forms.Label _labelSeconds;
        private System.Windows.Forms.Label _labelMilliSeconds;
        private System.Windows.Forms.TextBox _textBoxDays;
        private System.Windows.Forms.TextBox _textBoxHours;
        private System.Windows.Forms.TextBox _textBoxMinutes;
        private System.Windows.Forms.TextBox _textBoxSeconds;
        private System.Windows.Forms.TextBox _textBoxMilliSeconds;
        private System.Windows.Forms.ErrorProvider _errorProvider;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public TimeSpanUI(System.TimeSpan timespan)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Store the timespan date
            this._days = timespan.Days;
            // A negative span gives negative components: -1.02:00:00 gives Days -1 and Hours -2.
            // The boxes can therefore start with values that the hours and minutes range checks
            // flag.
            this._hours = timespan.Hours;
            this._minutes = timespan.Minutes;
            this._seconds = timespan.Seconds;
            this._milliSeconds = timespan.Milliseconds;
            this._oldDays = timespan.Days;
            this._oldHours = timespan.Hours;
            this._oldMinutes = timespan.Minutes;
            this._oldSeconds = timespan.Seconds;
            this._oldMilliSeconds = timespan.Milliseconds;
            // Initialize the text box
            this._textBoxDays.Text = this._days.ToString();
            // Each assignment raises TextChanged and reparses the box. The fields are set before
            // the texts, so each parse writes back the same number.
            this._textBoxHours.Text = this._hours.ToString();
            this._textBoxMinutes.Text = this._minutes.ToString();
            this._textBoxSeconds.Text = this._seconds.ToString();
            this._textBoxMilliSeconds.Text = this._milliSeconds.ToString();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the error provider was created into that
            // container, so it is disposed along with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this._labelDays = new System.Windows.Forms.Label();
            this._labelHours = new System.Windows.Forms.Label();
            this._labelMinutes = new System.Windows.Forms.Label();
            this._labelSeconds = new System.Windows.Forms.Label();
            this._labelMilliSeconds = new System.Windows.Forms.Label();
            this._textBoxDays = new System.Windows.Forms.TextBox();
            this._textBoxHours = new System.Windows.Forms.TextBox();
            this._textBoxMinutes = new System.Windows.Forms.TextBox();
            this._textBoxSeconds = new System.Windows.Forms.TextBox();
            this._textBoxMilliSeconds = new System.Windows.Forms.TextBox();
            this.components = new System.ComponentModel.Container();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            //
            // labelDays
            //
            this._labelDays.Location = new System.Drawing.Point(8, 10);
            this._labelDays.Name = "_labelDays";
            this._labelDays.Size = new System.Drawing.Size(32, 16);
            this._labelDays.TabIndex = 0;
            this._labelDays.Text = "Days";
            //
            // labelHours
            //
            this._labelHours.Location = new System.Drawing.Point(8, 34);
            this._labelHours.Name = "_labelHours";
            this._labelHours.Size = new System.Drawing.Size(40, 16);
            this._labelHours.TabIndex = 1;
            this._labelHours.Text = "Hours";
            //
            // labelMinutes
            //
            this._labelMinutes.Location = new System.Drawing.Point(8, 59);
            this._labelMinutes.Name = "_labelMinutes";
            this._labelMinutes.Size = new System.Drawing.Size(48, 16);
            this._labelMinutes.TabIndex = 2;
            this._labelMinutes.Text = "Minutes";
            //
            // labelSeconds
            //
            this._labelSeconds.Location = new System.Drawing.Point(8, 83);
            this._labelSeconds.Name = "_labelSeconds";
            this._labelSeconds.Size = new System.Drawing.Size(48, 16);
            this._labelSeconds.TabIndex = 3;
            this._labelSeconds.Text = "Seconds";
            //
            // labelMilliSeconds
            //
            this._labelMilliSeconds.Location = new System.Drawing.Point(8, 107);
            this._labelMilliSeconds.Name = "_labelMilliSeconds";
            this._labelMilliSeconds.Size = new System.Drawing.Size(72, 16);
            this._labelMilliSeconds.TabIndex = 4;
            this._labelMilliSeconds.Text = "MilliSeconds";
            //
            // _textBoxDays
            //
            this._errorProvider.SetIconAlignment(this._textBoxDays, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxDays.Location = new System.Drawing.Point(80, 8);
            this._textBoxDays.Name = "_textBoxDays";
            this._textBoxDays.Size = new System.Drawing.Size(56, 20);
            this._textBoxDays.TabIndex = 2;
            this._textBoxDays.Text = "";
            this._textBoxDays.Validating += new System.ComponentModel.CancelEventHandler(this.ValueValidate);
            this._textBoxDays.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // _textBoxHours
            //
            this._errorProvider.SetIconAlignment(this._textBoxHours, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxHours.Location = new System.Drawing.Point(80, 32);
            this._textBoxHours.Name = "_textBoxHours";
            this._textBoxHours.Size = new System.Drawing.Size(56, 20);
            this._textBoxHours.TabIndex = 3;
            this._textBoxHours.Text = "";
            this._textBoxHours.Validating += new System.ComponentModel.CancelEventHandler(this.ValueValidate);
            this._textBoxHours.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // textBoxMinutes
            //
            this._errorProvider.SetIconAlignment(this._textBoxMinutes, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxMinutes.Location = new System.Drawing.Point(80, 56);
            this._textBoxMinutes.Name = "_textBoxMinutes";
            this._textBoxMinutes.Size = new System.Drawing.Size(56, 20);
            this._textBoxMinutes.TabIndex = 4;
            this._textBoxMinutes.Text = "";
            this._textBoxMinutes.Validating += new System.ComponentModel.CancelEventHandler(this.ValueValidate);
            this._textBoxMinutes.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // textBoxSeconds
            //
            this._errorProvider.SetIconAlignment(this._textBoxSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxSeconds.Location = new System.Drawing.Point(80, 80);
            this._textBoxSeconds.Name = "_textBoxSeconds";
            this._textBoxSeconds.Size = new System.Drawing.Size(56, 20);
            this._textBoxSeconds.TabIndex = 5;
            this._textBoxSeconds.Text = "";
            this._textBoxSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.ValueValidate);
            this._textBoxSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // _textBoxMilliSeconds
            //
            this._errorProvider.SetIconAlignment(this._textBoxMilliSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._textBoxMilliSeconds.Location = new System.Drawing.Point(80, 104);
            this._textBoxMilliSeconds.Name = "_textBoxMilliSeconds";
            this._textBoxMilliSeconds.Size = new System.Drawing.Size(56, 20);
            this._textBoxMilliSeconds.TabIndex = 1;
            this._textBoxMilliSeconds.Text = "";
            this._textBoxMilliSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.ValueValidate);
            this._textBoxMilliSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // _errorProvider
            //
            this._errorProvider.ContainerControl = this;
            //
            // TimeSpanUI
            //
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
            this.Size = new System.Drawing.Size(144, 136);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// These properties return the working fields that TimeSpanEditor reads after the drop-down
        /// closes.
        /// </summary>
        public int Days
        {
            get
            {
                return this._days;
            }
        }

        public int Hours
        {
            get
            {
                return this._hours;
            }
        }

        public int Minutes
        {
            get
            {
                return this._minutes;
            }
        }

        public int Seconds
        {
            get
            {
                return this._seconds;
            }
        }

        public int MilliSeconds
        {
            get
            {
                return this._milliSeconds;
            }
        }

        /// <summary>
        /// Parses the sending box as an integer in the current culture, catching the two parse
        /// failures instead of letting them escape an event handler. Each failure sets its own
        /// message and leaves the field unchanged. A parsed number always overwrites the matching
        /// field, even when it is out of range, so the range messages only warn. e.Cancel is never
        /// set, so focus can always leave a box.
        /// </summary>
        private void ValueValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            if (textBox != null)
            {
                int result = 0;
                bool isFormatException = false;
                bool isOverflowException = false;
                try
                {
                    // NumberStyles.Integer allows surrounding spaces and a leading sign, so " -5 "
                    // parses to -5. A number past the Int32 range, such as 3000000000, throws
                    // OverflowException.
                    result = Int32.Parse(textBox.Text,
                             System.Globalization.NumberStyles.Integer,
                             System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                catch (System.FormatException)
                {
                    isFormatException = true;
                }
                catch (System.OverflowException)
                {
                    isOverflowException = true;
                }
                if (isFormatException)
                {
                    this._errorProvider.SetError(textBox, "The input string is in an invalid format for integers.");
                }
                else if (isOverflowException)
                {
                    this._errorProvider.SetError(textBox, "Overflow error.");
                }
                else
                {
                    this._errorProvider.SetError(textBox, "");
                }
                if (!isFormatException && !isOverflowException)
                {
                    if (textBox == this._textBoxDays)
                    {
                        // Days gets no range check; any Int32 is kept.
                        this._days = result;
                    }
                    else if (textBox == this._textBoxHours)
                    {
                        // For example, 24 shows "Valid range: 0 to 23." but is still stored, and
                        // TimeSpanEditor then throws for it.
                        if (result < 0 || result > 23)
                        {
                            this._errorProvider.SetError(textBox, "Valid range: 0 to 23.");
                        }
                        else
                        {
                            this._errorProvider.SetError(textBox, "");
                        }
                        this._hours = result;
                    }
                    else if (textBox == this._textBoxMinutes)
                    {
                        if (result < 0 || result > 59)
                        {
                            this._errorProvider.SetError(textBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            this._errorProvider.SetError(textBox, "");
                        }
                        this._minutes = result;
                    }
                    else if (textBox == this._textBoxSeconds)
                    {
                        if (result < 0 || result > 59)
                        {
                            this._errorProvider.SetError(textBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            this._errorProvider.SetError(textBox, "");
                        }
                        this._seconds = result;
                    }
                    else if (textBox == this._textBoxMilliSeconds)
                    {
                        // Milliseconds use 0 to 999, so 1000 is flagged here and then refused by
                        // TimeSpanEditor.
                        if (result < 0 || result > 999)
                        {
                            this._errorProvider.SetError(textBox, "Valid Range: 0 to 999.");
                        }
                        else
                        {
                            this._errorProvider.SetError(textBox, "");
                        }
                        this._milliSeconds = result;
                    }
                }
            }

        }

        private void OnTextChanged(object sender, System.EventArgs e)
        {
            // We only need to call ValueValidate method to get whole
            // work done during text change events.
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            // ValueValidate ignores the CancelEventArgs, so typing and leaving a box do the same
            // work.
            ValueValidate(sender, cancelEventArgs);
        }

        /// <summary> 
        /// Process Dialog Keystrokes instead, which make us also support Escape.
        /// We'll restore changed values if escape was pressed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifier bits are masked off, so Escape pressed with Shift, Ctrl or Alt also
            // restores the fields; the boxes keep the typed text.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                this._days = this._oldDays;
                this._hours = this._oldHours;
                this._minutes = this._oldMinutes;
                this._seconds = this._oldSeconds;
                this._milliSeconds = this._oldMilliSeconds;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
