/*
 * Edits a PrecisionTimeSpan as five integer text boxes for days, hours, minutes, seconds and
 * milliseconds. The constructor splits the span into working fields plus a snapshot copy and
 * writes the working values into the boxes. Every keystroke then runs the TextChanged handler,
 * which parses that box, sets or clears an ErrorProvider icon and stores the number in the
 * matching working field. The read-only properties hand those working values back to the caller,
 * and pressing Escape copies the snapshot over them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using NationalInstruments;

namespace NationalInstruments.Internal.Design.WindowsForms
{
    /// <summary>
    /// Control for editing the days, hours, minutes, seconds and milliseconds of a PrecisionTimeSpan.
    /// </summary>
    internal class PrecisionTimeSpanEditorUI : UserControl
    {
        /// <summary>
        /// Working values, updated on each text change and returned by the properties; a field can
        /// hold an out-of-range number, since the range checks only set the error icon.
        /// </summary>
        private int _hour;
        private int _minutes;
        private int _seconds;
        private int _milliSeconds;
        private int _days;

        /// <summary>
        /// Snapshot of the span passed in, written once in the constructor and read only when
        /// Escape restores it.
        /// </summary>
        private int _oldHour;
        private int _oldMinutes;
        private int _oldSeconds;
        private int _oldMilliSeconds;
        private int _oldDays;

        /// <summary>
        /// Container that owns the ErrorProvider created in InitializeComponent, so disposing it
        /// also disposes the provider.
        /// </summary>
        private IContainer components;
        private Label _labelHour;
        private Label _labelMinute;
        private Label _labelSeconds;
        private TextBox _textBoxHour;
        private TextBox _textBoxMinute;
        private TextBox _textBoxSeconds;
        private TextBox _textBoxMilliSeconds;
        private Label _labelMilliSeconds;
        private TextBox _textBoxDays;
        private Label _labelDays;
        private ErrorProvider _errorProvider;

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timespan"> TimeSpan value to edit </param>
        public PrecisionTimeSpanEditorUI(PrecisionTimeSpan timespan) : base()
        {
            // Must run first, because the text boxes used below are created here and their
            // TextChanged handlers are attached here.
            InitializeComponent();

            _hour = timespan.Hours;
            _seconds = timespan.Seconds;
            _minutes = timespan.Minutes;
            _milliSeconds = timespan.Milliseconds;
            _days = (int)timespan.Days;

            _oldHour = timespan.Hours;
            _oldMinutes = timespan.Minutes;
            _oldSeconds = timespan.Seconds;
            _oldMilliSeconds = timespan.Milliseconds;
            _oldDays = (int)timespan.Days;

            // Each assignment fires TextChanged, which re-parses the number just written and
            // stores the same value back in its field, so the boxes start without error icons
            // while the span's parts fall inside the checked ranges.
            _textBoxHour.Text = _hour.ToString();
            _textBoxMinute.Text = _minutes.ToString();
            _textBoxSeconds.Text = _seconds.ToString();
            _textBoxMilliSeconds.Text = _milliSeconds.ToString();
            _textBoxDays.Text = _days.ToString();
        }
        #endregion

        #region Public Property Members

        /// <summary>
        /// Represents the hour of the PrecisionTimeSpan.
        /// </summary>
        public int Hour
        {
            get
            {
                // Returns the last parsed hour, which may lie outside 0 to 23 while the box shows
                // an error, or the snapshot value after Escape.
                return _hour;
            }
        }

        /// <summary>
        /// Represents the number of days of the PrecisionTimeSpan
        /// </summary>
        public int Days
        {
            get
            {
                // Returns the last parsed day count; negative counts are flagged in the box but
                // still stored and returned.
                return _days;
            }
        }

        /// <summary>
        /// Represent the minutes of the PrecisionTimeSpan.
        /// </summary>
        public int Minutes
        {
            get
            {
                return _minutes;
            }
        }

        /// <summary>
        /// Represents the seconds of the PrecisionTimeSpan.
        /// </summary>
        public int Seconds
        {
            get
            {
                return _seconds;
            }
        }

        /// <summary>
        /// Represents the MilliSeconds of the PrecisionTimeSpan.
        /// </summary>
        public int MilliSeconds
        {
            get
            {
                return _milliSeconds;
            }
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Overridden. Handles the key press.
        /// </summary>
        /// <param name="keyData">
        /// Describes what key was pressed.
        /// </param>
        /// <returns>
        /// Always returns the result of base.ProcessDialogKey().
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only the key code is compared, so Escape with any modifier restores the snapshot.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                // The text boxes are not rewritten here, so they keep showing the typed values
                // while the properties return the snapshot.
                _hour = _oldHour;
                _minutes = _oldMinutes;
                _seconds = _oldSeconds;
                _milliSeconds = _oldMilliSeconds;
                _days = _oldDays;
            }

            // The key is always passed on, so after the restore Escape still reaches the base
            // dialog-key handling.
            return base.ProcessDialogKey(keyData);
        }
        #endregion Overriden Methods

        #region Private Methods
        /// <summary>
        /// Parses the sender's text with the current culture and NumberStyles.Integer, which
        /// accepts surrounding whitespace and a leading sign; for example " 12 " gives 12, and "-3"
        /// gives -3, which then fails the range check. Empty or non-numeric text sets the format
        /// error, a number beyond the Int32 range sets the overflow error, and in both cases the
        /// working field keeps its previous value. The CancelEventArgs is never read or changed.
        /// </summary>
        private void OnValueValidate(object sender, CancelEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            _errorProvider.SetIconAlignment(txtBox, ErrorIconAlignment.TopLeft);
            if (txtBox != null)
            {
                int val = 0;

                bool isFormatException = false;
                bool isOverflowException = false;

                try
                {
                    val = int.Parse(txtBox.Text, NumberStyles.Integer, Thread.CurrentThread.CurrentCulture);
                }
                catch (FormatException)
                {
                    isFormatException = true;
                }
                catch (OverflowException)
                {
                    isOverflowException = true;
                }

                if (isFormatException)
                {
                    _errorProvider.SetError(txtBox, "The input string is in an invalid format for integers.");
                }
                else if (isOverflowException)
                {
                    _errorProvider.SetError(txtBox, "Overflow error.");
                }
                else
                {
                    // Clears any earlier parse error; the range checks below may set a new message
                    // on the same box.
                    _errorProvider.SetError(txtBox, "");
                }

                if (!isFormatException && !isOverflowException)
                {
                    // The sender is matched by reference against each text box; an in-range value
                    // clears the icon, an out-of-range one shows the valid range, and the value is
                    // stored either way. Example: typing 75 in the minutes box shows "Valid range:
                    // 0 to 59." and Minutes then returns 75.
                    if (txtBox == _textBoxHour)
                    {
                        if (val < 0 || val > 23)
                        {
                            _errorProvider.SetError(txtBox, "Valid range: 0 to 23.");
                        }
                        else
                        {
                            _errorProvider.SetError(txtBox, "");
                        }

                        // Assign new value.
                        _hour = val;
                    }
                    else if (txtBox == _textBoxMinute)
                    {
                        if (val < 0 || val > 59)
                        {
                            _errorProvider.SetError(txtBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            _errorProvider.SetError(txtBox, "");
                        }
                        // Assign new value.
                        _minutes = val;
                    }
                    else if (txtBox == _textBoxSeconds)
                    {
                        if (val < 0 || val > 59)
                        {
                            _errorProvider.SetError(txtBox, "Valid range: 0 to 59.");
                        }
                        else
                        {
                            _errorProvider.SetError(txtBox, "");
                        }
                        // Assign new value.
                        _seconds = val;
                    }
                    else if (txtBox == _textBoxMilliSeconds)
                    {
                        if (val < 0 || val > 999)
                        {
                            _errorProvider.SetError(txtBox, "Valid Range: 0 to 999.");
                        }
                        else
                        {
                            _errorProvider.SetError(txtBox, "");
                        }
                        // Assign new value.
                        _milliSeconds = val;
                    }
                    else if (txtBox == _textBoxDays)
                    {
                        // Only negative day counts are flagged; no upper limit is checked here.
                        if (val < 0)
                        {
                            _errorProvider.SetError(txtBox, "Valid Range: 0 to 999.");
                        }
                        else
                        {
                            _errorProvider.SetError(txtBox, "");
                        }
                        // Assign new value.
                        _days = val;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the validation on every text change with a fresh CancelEventArgs, so the error
        /// icons update as the user types.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            OnValueValidate(sender, cancelEventArgs);
        }
        #endregion Private Methods

        #region Component Designer generated code
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose then releases the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _labelHour = new System.Windows.Forms.Label();
            _labelMinute = new System.Windows.Forms.Label();
            _labelSeconds = new System.Windows.Forms.Label();
            _textBoxHour = new System.Windows.Forms.TextBox();
            _textBoxMinute = new System.Windows.Forms.TextBox();
            _textBoxSeconds = new System.Windows.Forms.TextBox();
            _labelMilliSeconds = new System.Windows.Forms.Label();
            _textBoxMilliSeconds = new System.Windows.Forms.TextBox();
            _textBoxDays = new System.Windows.Forms.TextBox();
            _labelDays = new System.Windows.Forms.Label();
            _errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelHour
            // 
            _labelHour.AutoSize = true;
            _labelHour.Location = new System.Drawing.Point(3, 33);
            _labelHour.Name = "_labelHour";
            _labelHour.Size = new System.Drawing.Size(35, 13);
            _labelHour.TabIndex = 0;
            _labelHour.Text = "Hours";
            // 
            // _labelMinute
            // 
            _labelMinute.AutoSize = true;
            _labelMinute.Location = new System.Drawing.Point(3, 64);
            _labelMinute.Name = "_labelMinute";
            _labelMinute.Size = new System.Drawing.Size(44, 13);
            _labelMinute.TabIndex = 1;
            _labelMinute.Text = "Minutes";
            // 
            // _labelSeconds
            // 
            _labelSeconds.AutoSize = true;
            _labelSeconds.Location = new System.Drawing.Point(3, 90);
            _labelSeconds.Name = "_labelSeconds";
            _labelSeconds.Size = new System.Drawing.Size(44, 13);
            _labelSeconds.TabIndex = 2;
            _labelSeconds.Text = "Second";
            // 
            // _textBoxHour
            // 
            _textBoxHour.Location = new System.Drawing.Point(83, 33);
            _textBoxHour.Name = "_textBoxHour";
            _textBoxHour.Size = new System.Drawing.Size(56, 20);
            _textBoxHour.TabIndex = 3;
            _textBoxHour.TextChanged += OnTextChanged;
            // 
            // _textBoxMinute
            // 
            _textBoxMinute.Location = new System.Drawing.Point(82, 59);
            _textBoxMinute.Name = "_textBoxMinute";
            _textBoxMinute.Size = new System.Drawing.Size(56, 20);
            _textBoxMinute.TabIndex = 4;
            _textBoxMinute.TextChanged += OnTextChanged;
            // 
            // _textBoxSeconds
            // 
            _textBoxSeconds.Location = new System.Drawing.Point(82, 85);
            _textBoxSeconds.Name = "_textBoxSeconds";
            _textBoxSeconds.Size = new System.Drawing.Size(56, 20);
            _textBoxSeconds.TabIndex = 5;
            _textBoxSeconds.TextChanged += OnTextChanged;
            // 
            // _labelMilliSeconds
            // 
            _labelMilliSeconds.AutoSize = true;
            _labelMilliSeconds.Location = new System.Drawing.Point(3, 116);
            _labelMilliSeconds.Name = "_labelMilliSeconds";
            _labelMilliSeconds.Size = new System.Drawing.Size(66, 13);
            _labelMilliSeconds.TabIndex = 6;
            _labelMilliSeconds.Text = "MilliSeconds";
            // 
            // _textBoxMilliSeconds
            // 
            _textBoxMilliSeconds.Location = new System.Drawing.Point(82, 114);
            _textBoxMilliSeconds.Name = "_textBoxMilliSeconds";
            _textBoxMilliSeconds.Size = new System.Drawing.Size(56, 20);
            _textBoxMilliSeconds.TabIndex = 7;
            _textBoxMilliSeconds.TextChanged += OnTextChanged;
            // 
            // _textBoxDays
            // 
            _textBoxDays.Location = new System.Drawing.Point(82, 7);
            _textBoxDays.Name = "_textBoxDays";
            _textBoxDays.Size = new System.Drawing.Size(56, 20);
            _textBoxDays.TabIndex = 8;
            _textBoxDays.TextChanged += OnTextChanged;
            // 
            // _labelDays
            // 
            _labelDays.Location = new System.Drawing.Point(3, 7);
            _labelDays.Name = "_labelDays";
            _labelDays.Size = new System.Drawing.Size(32, 16);
            _labelDays.TabIndex = 9;
            _labelDays.Text = "Days";
            // 
            // _errorProvider
            // 
            _errorProvider.ContainerControl = this;
            // 
            // PrecisionTimeSpanEditorUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_labelDays);
            this.Controls.Add(_textBoxDays);
            this.Controls.Add(_textBoxMilliSeconds);
            this.Controls.Add(_labelMilliSeconds);
            this.Controls.Add(_textBoxSeconds);
            this.Controls.Add(_textBoxMinute);
            this.Controls.Add(_textBoxHour);
            this.Controls.Add(_labelSeconds);
            this.Controls.Add(_labelMinute);
            this.Controls.Add(_labelHour);
            this.Name = "PrecisionTimeSpanEditorUI";
            this.Size = new System.Drawing.Size(149, 145);
            ((System.ComponentModel.ISupportInitialize)(_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
