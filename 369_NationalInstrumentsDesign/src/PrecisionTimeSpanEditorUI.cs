/*
 * Edits a PrecisionTimeSpan as five integer text boxes for days, hours, minutes, seconds and
 * milliseconds. The constructor copies the span's parts into working fields and into a saved copy,
 * then shows the working values. Each text change re-parses its box, sets or clears an error icon,
 * and stores the number in the matching working field, which the read-only properties return.
 * Pressing Escape puts the saved copy back into the working fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;



namespace NationalInstruments.Design
{
	class PrecisionTimeSpanEditorUI : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label _labelHour;
		private System.Windows.Forms.Label _labelMinute;
		private System.Windows.Forms.Label _labelSeconds;
		private System.Windows.Forms.TextBox _textBoxHour;
		private System.Windows.Forms.TextBox _textBoxMinute;
		private System.Windows.Forms.TextBox _textBoxSeconds;

		/// <summary>
		/// Working values, rewritten on each successful parse in OnValueValidate and read through
		/// the properties.
		/// </summary>
		private int _hour;
		private int _minutes;
		private int _seconds;
		private int _milliSeconds;
		private int _days;

		/// <summary>
		/// Values captured at construction and never changed, so Escape can restore the working
		/// fields to them.
		/// </summary>
		private int _oldHour;
		private int _oldMinutes;
		private int _oldSeconds;
		private int _oldMilliSeconds;
		private int _oldDays;
		private System.Windows.Forms.TextBox _textBoxMilliSeconds;
		private System.Windows.Forms.Label _labelMilliSeconds;
		private System.Windows.Forms.TextBox _textBoxDays;
		private System.Windows.Forms.Label _labelDays;
		private System.Windows.Forms.ErrorProvider _errorProvider;

		private System.ComponentModel.IContainer components;


		public PrecisionTimeSpanEditorUI( PrecisionTimeSpan timespan)
		{

			// This call is required by the Windows.Forms Form Designer.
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

			// Filling the boxes raises TextChanged, so each initial value also passes through
			// OnValueValidate.
			_textBoxHour.Text = _hour.ToString();
			_textBoxMinute.Text = _minutes.ToString();
			_textBoxSeconds.Text = _seconds.ToString();
			_textBoxMilliSeconds.Text = _milliSeconds.ToString();
			_textBoxDays.Text = _days.ToString();


		}

		public int Hour
		{
			get
			{
				return _hour;
			}
		}

		public int Days
		{
			get
			{
				return _days;
			}

		}
		
		public int Minutes
		{
			get
			{
				return _minutes;
			}
		}

		public int Seconds
		{
			get
			{
				return _seconds;
			}
		}

		public int MilliSeconds
		{
			get
			{
				return _milliSeconds;
			}
		}

		
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			// Only the key code is compared, so Escape with any modifier also restores the saved
			// values before the base class handles the key.
			if( (keyData & Keys.KeyCode) == Keys.Escape )
			{
				_hour = _oldHour;
				_minutes = _oldMinutes;
				_seconds = _oldSeconds;
				_milliSeconds = _oldMilliSeconds;
				_days = _oldDays;
			}

			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Parses the sender's text as an integer in the current thread's culture. A format or
		/// overflow failure sets an error and leaves the working field as it was. Otherwise each
		/// box's range check sets or clears its error, and the value is stored even when out of
		/// range. For example, "75" in the minutes box shows "Valid range: 0 to 59." and _minutes
		/// still becomes 75. The CancelEventArgs is never set, so focus is never held.
		/// </summary>
		private void OnValueValidate(object sender, CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;

            _errorProvider.SetIconAlignment(tb, ErrorIconAlignment.TopLeft);

			if( tb != null)
			{
				int val = 0;
				bool formatException = false;
				bool overflow = false;

				try
				{
					val = int.Parse(tb.Text, System.Globalization.NumberStyles.Integer, System.Threading.Thread.CurrentThread.CurrentCulture);
				}
				catch (System.FormatException)
				{
					formatException = true;
				}
				catch (System.OverflowException)
				{
					overflow = true;
				}

				// A successful parse clears any earlier message here, so the range check below
				// decides the final one.
				if (formatException)
					_errorProvider.SetError(tb, "The input string is in an invalid format for integers.");
				else if (overflow)
					_errorProvider.SetError(tb, "Overflow error.");
				else
					_errorProvider.SetError(tb, "");

				if (!formatException && !overflow)
				{
					if( tb == _textBoxHour )
					{
						if( ( val < 0 ) || ( val > 23 ) )
							_errorProvider.SetError( tb, "Valid range: 0 to 23.");
						else
							_errorProvider.SetError( tb, "");

						_hour = val;
					}
					else if( tb == _textBoxMinute )
					{
						if( ( val < 0 ) || ( val > 59 ) )
							_errorProvider.SetError( tb, "Valid range: 0 to 59.");
						else
							_errorProvider.SetError( tb, "");

						_minutes = val;
					}
					else if( tb == _textBoxSeconds )
					{
						if( ( val < 0 ) || ( val > 59 ) )
							_errorProvider.SetError( tb, "Valid range: 0 to 59.");
						else
							_errorProvider.SetError( tb, "");

						_seconds = val;
					}
					else if( tb == _textBoxMilliSeconds )
					{
						if( ( val < 0 ) || ( val > 999 ) )
							_errorProvider.SetError( tb, "Valid Range: 0 to 999.");
						else
							_errorProvider.SetError( tb, "");

						_milliSeconds = val;
					}
					else if( tb == _textBoxDays )
					{
						// Days is checked only for negatives; any non-negative int is accepted.
						if( ( val < 0 ) )
							_errorProvider.SetError( tb, "Valid Range: 0 to 999.");
						else
							_errorProvider.SetError( tb, "");

						_days = val;
					}
				}
			}


		}

		/// <summary>
		/// Runs validation on every keystroke; the new CancelEventArgs exists only to satisfy the
		/// signature and its result is ignored.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			CancelEventArgs cArgs = new CancelEventArgs();
			OnValueValidate(sender, cArgs);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The error provider was created with this container, so disposing it also
				// disposes the provider.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._labelHour = new System.Windows.Forms.Label();
			this._labelMinute = new System.Windows.Forms.Label();
			this._labelSeconds = new System.Windows.Forms.Label();
			this._textBoxHour = new System.Windows.Forms.TextBox();
			this._textBoxMinute = new System.Windows.Forms.TextBox();
			this._textBoxSeconds = new System.Windows.Forms.TextBox();
			this._labelMilliSeconds = new System.Windows.Forms.Label();
			this._textBoxMilliSeconds = new System.Windows.Forms.TextBox();
			this._textBoxDays = new System.Windows.Forms.TextBox();
			this._labelDays = new System.Windows.Forms.Label();
			this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelHour
			// 
			this._labelHour.AutoSize = true;
			this._labelHour.Location = new System.Drawing.Point(3, 33);
			this._labelHour.Name = "_labelHour";
			this._labelHour.Size = new System.Drawing.Size(35, 13);
			this._labelHour.TabIndex = 0;
			this._labelHour.Text = "Hours";
			// 
			// _labelMinute
			// 
			this._labelMinute.AutoSize = true;
			this._labelMinute.Location = new System.Drawing.Point(3, 64);
			this._labelMinute.Name = "_labelMinute";
			this._labelMinute.Size = new System.Drawing.Size(44, 13);
			this._labelMinute.TabIndex = 1;
			this._labelMinute.Text = "Minutes";
			// 
			// _labelSeconds
			// 
			this._labelSeconds.AutoSize = true;
			this._labelSeconds.Location = new System.Drawing.Point(3, 90);
			this._labelSeconds.Name = "_labelSeconds";
			this._labelSeconds.Size = new System.Drawing.Size(44, 13);
			this._labelSeconds.TabIndex = 2;
			this._labelSeconds.Text = "Second";
			// 
			// _textBoxHour
			// 
			this._textBoxHour.Location = new System.Drawing.Point(83, 33);
			this._textBoxHour.Name = "_textBoxHour";
			this._textBoxHour.Size = new System.Drawing.Size(56, 20);
			this._textBoxHour.TabIndex = 3;
			this._textBoxHour.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxMinute
			// 
			this._textBoxMinute.Location = new System.Drawing.Point(82, 59);
			this._textBoxMinute.Name = "_textBoxMinute";
			this._textBoxMinute.Size = new System.Drawing.Size(56, 20);
			this._textBoxMinute.TabIndex = 4;
			this._textBoxMinute.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxSeconds
			// 
			this._textBoxSeconds.Location = new System.Drawing.Point(82, 85);
			this._textBoxSeconds.Name = "_textBoxSeconds";
			this._textBoxSeconds.Size = new System.Drawing.Size(56, 20);
			this._textBoxSeconds.TabIndex = 5;
			this._textBoxSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _labelMilliSeconds
			// 
			this._labelMilliSeconds.AutoSize = true;
			this._labelMilliSeconds.Location = new System.Drawing.Point(3, 116);
			this._labelMilliSeconds.Name = "_labelMilliSeconds";
			this._labelMilliSeconds.Size = new System.Drawing.Size(66, 13);
			this._labelMilliSeconds.TabIndex = 6;
			this._labelMilliSeconds.Text = "MilliSeconds";
			// 
			// _textBoxMilliSeconds
			// 
			this._textBoxMilliSeconds.Location = new System.Drawing.Point(82, 114);
			this._textBoxMilliSeconds.Name = "_textBoxMilliSeconds";
			this._textBoxMilliSeconds.Size = new System.Drawing.Size(56, 20);
			this._textBoxMilliSeconds.TabIndex = 7;
			this._textBoxMilliSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxDays
			// 
			this._textBoxDays.Location = new System.Drawing.Point(82, 7);
			this._textBoxDays.Name = "_textBoxDays";
			this._textBoxDays.Size = new System.Drawing.Size(56, 20);
			this._textBoxDays.TabIndex = 8;
			this._textBoxDays.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _labelDays
			// 
			this._labelDays.Location = new System.Drawing.Point(3, 7);
			this._labelDays.Name = "_labelDays";
			this._labelDays.Size = new System.Drawing.Size(32, 16);
			this._labelDays.TabIndex = 9;
			this._labelDays.Text = "Days";
			// 
			// _errorProvider
			// 
			this._errorProvider.ContainerControl = this;
			// 
			// PrecisionTimeSpanEditorUI
			// 
			this.Controls.Add(this._labelDays);
			this.Controls.Add(this._textBoxDays);
			this.Controls.Add(this._textBoxMilliSeconds);
			this.Controls.Add(this._labelMilliSeconds);
			this.Controls.Add(this._textBoxSeconds);
			this.Controls.Add(this._textBoxMinute);
			this.Controls.Add(this._textBoxHour);
			this.Controls.Add(this._labelSeconds);
			this.Controls.Add(this._labelMinute);
			this.Controls.Add(this._labelHour);
			this.Name = "PrecisionTimeSpanEditorUI";
			this.Size = new System.Drawing.Size(149, 145);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
