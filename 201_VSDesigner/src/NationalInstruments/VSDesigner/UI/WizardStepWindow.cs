using System;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.VSDesigner.UI
{
	/// <summary>
	/// One step of a wizard: a title, a description, the step's own controls and the Back, Next, Finish and Cancel
	/// buttons. A WizardDialog shows its steps one at a time; each step keeps what it gathered in the dialog's settings.
	/// </summary>
	public class WizardStepWindow : Form
	{
		protected Label _wizardTitle;
		protected Label _wizardDescription;
		private Button _backButton;
		private Button _nextButton;
		private Button _finishButton;
		private Button _cancelButton;
		private readonly string _helpKeyword;

		public WizardStepWindow() : this(string.Empty)
		{
		}

		public WizardStepWindow(string helpKeyword)
		{
			_helpKeyword = helpKeyword;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			_wizardTitle = new Label();
			_wizardDescription = new Label();
			_backButton = new Button();
			_nextButton = new Button();
			_finishButton = new Button();
			_cancelButton = new Button();
			SuspendLayout();
			_wizardTitle.Font = new Font(Font, FontStyle.Bold);
			_wizardTitle.Location = new Point(8, 8);
			_wizardTitle.Size = new Size(480, 20);
			_wizardDescription.Location = new Point(8, 32);
			_wizardDescription.Size = new Size(480, 24);
			_backButton.Location = new Point(64, 344);
			_backButton.Size = new Size(75, 24);
			_backButton.Text = "< &Back";
			_backButton.Click += delegate { WizardDialog.ShowPreviousStep(); };
			_nextButton.Location = new Point(144, 344);
			_nextButton.Size = new Size(75, 24);
			_nextButton.Text = "&Next >";
			_nextButton.Click += delegate { WizardDialog.ShowNextStep(); };
			_finishButton.Location = new Point(328, 344);
			_finishButton.Size = new Size(75, 24);
			_finishButton.Text = "&Finish";
			_finishButton.Click += delegate { WizardDialog.Finish(); };
			_cancelButton.Location = new Point(408, 344);
			_cancelButton.Size = new Size(75, 24);
			_cancelButton.Text = "Cancel";
			_cancelButton.Click += delegate { WizardDialog.DialogResult = DialogResult.Cancel; };
			ClientSize = new Size(496, 376);
			Controls.AddRange(new Control[] { _wizardTitle, _wizardDescription, _backButton, _nextButton, _finishButton, _cancelButton });
			ResumeLayout(false);
		}

		/// <summary>
		/// The dialog that shows this step; set when the step is added to it.
		/// </summary>
		public WizardDialog WizardDialog { get; internal set; }

		/// <summary>
		/// The keyword of the step's help topic.
		/// </summary>
		public string HelpKeyword
		{
			get { return _helpKeyword; }
		}

		public Button BackButton
		{
			get { return _backButton; }
		}

		public Button NextButton
		{
			get { return _nextButton; }
		}

		public Button FinishButton
		{
			get { return _finishButton; }
		}

		public Button WizardCancelButton
		{
			get { return _cancelButton; }
		}

		/// <summary>
		/// Puts the step's settings into the dialog when the step is added to it.
		/// </summary>
		public virtual void InitializeWizardSettings()
		{
		}

		/// <summary>
		/// Stores what the step gathered in the dialog's settings when the step is left or the wizard finishes.
		/// </summary>
		public virtual void SaveWizardSettings()
		{
		}

		/// <summary>
		/// Adds a setting to the dialog; a key may be added once.
		/// </summary>
		protected void AddWizardSetting(string key, object value)
		{
			WizardDialog.WizardSettings.Add(key, value);
		}

		/// <summary>
		/// Replaces the value of a setting.
		/// </summary>
		protected void UpdateWizardSetting(string key, object value)
		{
			WizardDialog.WizardSettings[key] = value;
		}
	}
}
