/*
 * Provides a panel with one labelled text box per time-span part that a host reads back through
 * read-only properties. The constructor splits the given TimeSpan into working fields and a
 * rollback copy, then shows the working values. Every text change and every Validating event runs
 * the same parser, which updates the matching working field and sets or clears an error icon
 * beside the box. Escape copies the rollback copy back into the working fields.
 */
namespace NationalInstruments.Internal.Design
{
	using System;
	using System.Windows.Forms;
	using System.Threading;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// User control for editing the components of a time span.
	/// </summary>
	internal class TimeSpanUI : UserControl
	{
		#region private member data
		private int _days; // days
		private int _hours; // hours
		private int _minutes; // minutes
		private int _seconds; // seconds
		private int _milliSeconds; // milli-seconds
		/// <summary>
		/// These hold the constructor's values, and only ProcessDialogKey reads them, to restore
		/// the working fields on Escape.
		/// </summary>
		private int _oldDays; // for roll-back
		private int _oldHours;
		private int _oldMinutes;
		private int _oldSeconds;
		private int _oldMilliSeconds;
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;
		#endregion

		#region public constructors
		/// <summary>
		/// InitializeComponent must run first because it creates the boxes and wires their
		/// handlers. Setting Text below then raises TextChanged, which re-parses each value into
		/// the same field.
		/// </summary>
		public TimeSpanUI( TimeSpan timespan )
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_days = timespan.Days;
			_hours = timespan.Hours;
			_minutes = timespan.Minutes;
			_seconds = timespan.Seconds;
			_milliSeconds = timespan.Milliseconds;

			_oldDays = timespan.Days;
			_oldHours = timespan.Hours;
			_oldMinutes = timespan.Minutes;
			_oldSeconds = timespan.Seconds;
			_oldMilliSeconds = timespan.Milliseconds;

			// show
			_textBoxDays.Text = _days.ToString();
			_textBoxHours.Text = _hours.ToString();
			_textBoxMinutes.Text = _minutes.ToString();
			_textBoxSeconds.Text = _seconds.ToString();
			_textBoxMilliSeconds.Text = _milliSeconds.ToString();
		}
		#endregion
		#region Public Methods/Operators
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
			this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// 
			// _labelDays
			// 
			_labelDays.Location = new Point( 8, 10 );
			_labelDays.Name = "_labelDays";
			_labelDays.Size = new Size( 68, 25 );
			_labelDays.TabIndex = 0;
			_labelDays.Text = "Days:";
			// 
			// _labelHours
			// 
			_labelHours.Location = new Point( 8, 35 );
			_labelHours.Name = "_labelHours";
			_labelHours.Size = new Size( 68, 25 );
			_labelHours.TabIndex = 1;
			_labelHours.Text = "Hours:";
			// 
			// _labelMinutes
			// 
			_labelMinutes.Location = new Point( 8, 60 );
			_labelMinutes.Name = "_labelMinutes";
			_labelMinutes.Size = new Size( 80, 25 );
			_labelMinutes.TabIndex = 2;
			_labelMinutes.Text = "Minutes:";
			// 
			// _labelSeconds
			// 
			_labelSeconds.Location = new Point( 8, 85 );
			_labelSeconds.Name = "_labelSeconds";
			_labelSeconds.Size = new Size( 80, 25 );
			_labelSeconds.TabIndex = 3;
			_labelSeconds.Text = "Seconds:";
			// 
			// _labelMilliSeconds
			// 
			_labelMilliSeconds.Location = new Point( 8, 110 );
			_labelMilliSeconds.Name = "_labelMilliSeconds";
			_labelMilliSeconds.Size = new Size( 118, 20 );
			_labelMilliSeconds.TabIndex = 4;
			_labelMilliSeconds.Text = "MilliSeconds:";
			// 
			// _textBoxDays
			// 
			_errorProvider.SetIconAlignment(_textBoxDays, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			_textBoxDays.Location = new Point( 103, 8 );
			_textBoxDays.Name = "_textBoxDays";
			_textBoxDays.Size = new Size( 56, 22 );
			_textBoxDays.TabIndex = 2;
			_textBoxDays.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
			_textBoxDays.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxHours
			// 
			_errorProvider.SetIconAlignment(_textBoxHours, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			_textBoxHours.Location = new Point( 103, 33 );
			_textBoxHours.Name = "_textBoxHours";
			_textBoxHours.Size = new Size( 56, 22 );
			_textBoxHours.TabIndex = 3;
			_textBoxHours.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
			_textBoxHours.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxMinutes
			// 
			_errorProvider.SetIconAlignment(_textBoxMinutes, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			_textBoxMinutes.Location = new Point( 103, 58 );
			_textBoxMinutes.Name = "_textBoxMinutes";
			_textBoxMinutes.Size = new Size( 56, 22 );
			_textBoxMinutes.TabIndex = 4;
			_textBoxMinutes.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
			_textBoxMinutes.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxSeconds
			// 
			_errorProvider.SetIconAlignment(_textBoxSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			_textBoxSeconds.Location = new Point( 103, 83 );
			_textBoxSeconds.Name = "_textBoxSeconds";
			_textBoxSeconds.Size = new Size( 56, 22 );
			_textBoxSeconds.TabIndex = 5;
			_textBoxSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
			_textBoxSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// _textBoxMilliSeconds
			// 
			_errorProvider.SetIconAlignment(_textBoxMilliSeconds, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			_textBoxMilliSeconds.Location = new Point( 103, 110 );
			_textBoxMilliSeconds.Name = "_textBoxMilliSeconds";
			_textBoxMilliSeconds.Size = new Size( 56, 22 );
			_textBoxMilliSeconds.TabIndex = 1;
			_textBoxMilliSeconds.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidate);
			_textBoxMilliSeconds.TextChanged += new System.EventHandler(this.OnTextChanged);

			_errorProvider.ContainerControl = this;
			// 
			// TimeSpanUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(_textBoxMilliSeconds);
			this.Controls.Add(_textBoxSeconds);
			this.Controls.Add(_textBoxMinutes);
			this.Controls.Add(_textBoxHours);
			this.Controls.Add(_textBoxDays);
			this.Controls.Add(_labelMilliSeconds);
			this.Controls.Add(_labelSeconds);
			this.Controls.Add(_labelMinutes);
			this.Controls.Add(_labelHours);
			this.Controls.Add(_labelDays);
			this.Name = "TimeSpanUI";
			this.Size = new System.Drawing.Size(167, 140);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
		#region Public Properties/Indexers/Events
		/// <summary>
		/// Days
		/// </summary>
		public int Days
		{
			get
			{
				return _days;
			}
		}

		/// <summary>
		/// Hours
		/// </summary>
		public int Hours
		{
			get
			{
				return _hours;
			}
		}

		/// <summary>
		/// Minutes
		/// </summary>
		public int Minutes
		{
			get
			{
				return _minutes;
			}
		}

		/// <summary>
		/// Seconds
		/// </summary>
		public int Seconds
		{
			get
			{
				return _seconds;
			}
		}

		/// <summary>
		/// Milli-Seconds
		/// </summary>
		public int MilliSeconds
		{
			get
			{
				return _milliSeconds;
			}
		}
		#endregion

		#region non-Public Methods/Operators
		/// <summary>
		/// Serves all five boxes and finds the target field by comparing sender to each box.
		/// e.Cancel is never set, so focus can leave a box holding unparsable text.
		/// </summary>
		private void OnValueValidate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if( null != tb )
			{
				int iValue = 0;
				bool bFormatException = false;
				bool bOverflowException = false;
				try
				{
					// Integer style with the current culture accepts surrounding whitespace and a
					// leading sign, so " 5" gives 5 and "-3" gives -3. "5.0" or empty text raises
					// FormatException.
					iValue = int.Parse( tb.Text, System.Globalization.NumberStyles.Integer, Thread.CurrentThread.CurrentCulture );
				}
				catch( FormatException )
				{
					bFormatException = true;
				}
				catch( OverflowException )
				{
					bOverflowException = true;
				}
				if( bFormatException )
				{
					_errorProvider.SetError( tb, "The input string is in an invalid format for integers." );
				}
				else if( bOverflowException )
				{
					_errorProvider.SetError( tb, "Overflow error." );
				}
				else
				{
					_errorProvider.SetError( tb, "" );
				}
				// On a parse failure, the working field keeps its previous value.
				if( !bFormatException && !bOverflowException )
				{
					if( _textBoxDays == tb )
					{
						// Days has no range check, so any int, negatives included, is stored.
						_days = iValue;
					}
					else if( _textBoxHours == tb )
					{
						if( iValue < 0 || iValue > 23 )
						{
							_errorProvider.SetError( tb, "Valid range: 0 to 23." );
						}
						else
						{
							_errorProvider.SetError( tb, "" );
						}
						// The value is stored even when out of range, so Hours can return 24 while
						// the icon shows. Minutes, seconds and milliseconds follow the same
						// pattern.
						_hours = iValue;
					}
					else if( _textBoxMinutes == tb )
					{
						if( iValue < 0 || iValue > 59 )
						{
							_errorProvider.SetError( tb, "Valid range: 0 to 59." );
						}
						else
						{
							_errorProvider.SetError( tb, "" );
						}
						_minutes = iValue;
					}
					else if( _textBoxSeconds == tb )
					{
						if( iValue < 0 || iValue > 59 )
						{
							_errorProvider.SetError( tb, "Valid range: 0 to 59." );
						}
						else
						{
							_errorProvider.SetError( tb, "" );
						}
						_seconds = iValue;
					}
					else if( _textBoxMilliSeconds == tb )
					{
						if( iValue < 0 || iValue > 999 )
						{
							_errorProvider.SetError( tb, "Valid Range: 0 to 999." );
						}
						else
						{
							_errorProvider.SetError( tb, "" );
						}
						_milliSeconds = iValue;
					}
				}
			}
		}

		/// <summary>
		/// Validates on every keystroke with a throwaway CancelEventArgs, so the fields track the
		/// text live instead of only on focus loss.
		/// </summary>
		private void OnTextChanged(object sender, System.EventArgs e)
		{
			System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs();
			OnValueValidate( sender, cea );
		}

		/// <summary>
		/// Escape restores only the backing fields, and the boxes keep their edited text. The base
		/// call runs for every key, Escape included.
		/// </summary>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) 
		{
			// ESC button pressed, roll back
			if ( ( keyData & Keys.KeyCode) == Keys.Escape )
			{
				_days = _oldDays;
				_hours = _oldHours;
				_minutes = _oldMinutes;
				_seconds = _oldSeconds;
				_milliSeconds = _oldMilliSeconds;
			}
			return base.ProcessDialogKey(keyData);
		}
		#endregion
	}
}
