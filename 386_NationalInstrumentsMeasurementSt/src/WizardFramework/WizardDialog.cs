/*
 * Shows a list of steps one at a time in a fixed-size dialog. The constructor hands each step this
 * dialog, OnLoad shows step 0, and Back and Next move the index by one through ShowStep. ShowStep
 * sets the Back and Next buttons from the index, fills the header from the step, calls BeforeShow,
 * then swaps the step's control into the panel. Next and Finish save the current step's settings
 * before leaving it, but Back does not. Key presses and help requests are passed to the current
 * step.
 */
namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using EnvDTE;

    #endregion Using Directives

    /// <summary>
    /// The dialog that shows the steps of a wizard one at a time, with Help, Back, Next, Finish and Cancel buttons.
    /// </summary>
    public class WizardDialog : Form
    {
        #region Constructor

        public WizardDialog(IServiceProvider serviceProvider, string title, List<WizardStep> steps)
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ParameterCheck.ValidateNotNull(title, "title");
            // The list may not be empty, because OnLoad shows index 0 and CurrentStep reads the
            // list at the current index.
            ParameterCheck.ValidateNotEmpty(steps, "steps");

            _steps = steps;
            InitializeComponent();
            Text = title;

            foreach (WizardStep step in _steps)
            {
                // Every step gets its dialog before any step is shown.
                step.WizardDialog = this;
            }
        }

        #endregion Constructor

        #region Public Properties

        public Button WizardHelpButton
        {
            get { return _helpButton; }
        }

        public Button WizardBackButton
        {
            get { return _backButton; }
        }

        public Button WizardNextButton
        {
            get { return _nextButton; }
        }

        public Button WizardFinishButton
        {
            get { return _finishButton; }
        }

        public Button WizardCancelButton
        {
            get { return _cancelButton; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Shows the wizard from its first step; Finish gives success, anything else cancel.
        /// </summary>
        public new wizardResult ShowDialog()
        {
            // Because this hides Form.ShowDialog with new, a call through a Form reference skips
            // this mapping. Only Finish sets OK, so Cancel or closing the window gives
            // wizardResultCancel.
            return base.ShowDialog() == DialogResult.OK ? wizardResult.wizardResultSuccess : wizardResult.wizardResultCancel;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowStep(0);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyPreview is set in InitializeComponent, so the form sees keys before the focused
            // control and then forwards them to the current step.
            CurrentStep.OnKeyDown(e);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Marking the event handled keeps it from going any further once the step has had it.
            hevent.Handled = true;
            CurrentStep.OnHelp();
        }

        #endregion Protected Methods

        #region Private Methods

        private WizardStep CurrentStep
        {
            get { return _steps[_currentIndex]; }
        }

        /// <summary>
        /// The step is prepared before its control is put in place, so that what it sets on the buttons holds.
        /// </summary>
        private void ShowStep(int index)
        {
            _currentIndex = index;
            WizardStep step = CurrentStep;
            _backButton.Enabled = index > 0;
            // With three steps, index 0 disables Back and index 2 disables Next. Finish is not
            // changed here.
            _nextButton.Enabled = index < _steps.Count - 1;
            _titleLabel.Text = step.Title;
            _descriptionLabel.Text = step.Description;
            step.BeforeShow();

            // Clearing removes the previous step's control, so only one control fills the panel.
            _stepPanel.Controls.Clear();
            step.Control.Dock = DockStyle.Fill;
            _stepPanel.Controls.Add(step.Control);
        }

        private void OnBack(object sender, EventArgs e)
        {
            ShowStep(_currentIndex - 1);
        }

        private void OnNext(object sender, EventArgs e)
        {
            CurrentStep.SaveWizardSettings();
            // Settings are saved before the index moves, while CurrentStep is still the step being
            // left.
            ShowStep(_currentIndex + 1);
        }

        private void OnFinish(object sender, EventArgs e)
        {
            CurrentStep.SaveWizardSettings();
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void OnHelp(object sender, EventArgs e)
        {
            CurrentStep.OnHelp();
        }

        private Button AddButton(string text, int left, AnchorStyles anchor, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(ButtonWidth, ButtonHeight);
            // At the starting 600x450 size the top is 450 - 25 - 8 = 417. The bottom anchor keeps
            // the button at that distance from the bottom.
            button.Location = new Point(left, ClientSize.Height - ButtonHeight - Gap);
            button.Anchor = AnchorStyles.Bottom | anchor;
            if (click != null)
            {
                button.Click += click;
            }
            Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new Size(600, 450);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            Panel header = new Panel();
            header.Dock = DockStyle.Top;
            header.Height = HeaderHeight;
            header.BackColor = SystemColors.Window;
            _titleLabel = new Label();
            _titleLabel.Font = new Font(Font, FontStyle.Bold);
            _titleLabel.Location = new Point(Gap, Gap);
            _titleLabel.AutoSize = true;
            _descriptionLabel = new Label();
            _descriptionLabel.Location = new Point(2 * Gap, 3 * Gap);
            _descriptionLabel.Size = new Size(ClientSize.Width - 3 * Gap, HeaderHeight - 3 * Gap);
            _descriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            header.Controls.Add(_titleLabel);
            header.Controls.Add(_descriptionLabel);

            _stepPanel = new Panel();
            _stepPanel.Location = new Point(0, HeaderHeight);
            _stepPanel.Size = new Size(ClientSize.Width, ClientSize.Height - HeaderHeight - ButtonHeight - 2 * Gap);
            _stepPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Controls.Add(_stepPanel);
            Controls.Add(header);

            int right = ClientSize.Width - Gap;
            _helpButton = AddButton("&Help", Gap, AnchorStyles.Left, OnHelp);
            _cancelButton = AddButton("Cancel", right - ButtonWidth, AnchorStyles.Right, null);
            _finishButton = AddButton("&Finish", right - 2 * ButtonWidth - Gap, AnchorStyles.Right, OnFinish);
            _nextButton = AddButton("&Next >", right - 3 * ButtonWidth - 2 * Gap, AnchorStyles.Right, OnNext);
            _backButton = AddButton("< &Back", right - 4 * ButtonWidth - 2 * Gap, AnchorStyles.Right, OnBack);
            _cancelButton.DialogResult = DialogResult.Cancel;
            CancelButton = _cancelButton;
            AcceptButton = _finishButton;
            ResumeLayout(false);
        }

        #endregion Private Methods

        #region Data members

        /// <summary>
        /// All sizes are in pixels. With right = 592, Cancel starts at 512, Finish at 424, Next at
        /// 336 and Back at 256.
        /// </summary>
        private const int Gap = 8;
        private const int ButtonWidth = 80;
        private const int ButtonHeight = 25;
        private const int HeaderHeight = 60;

        private List<WizardStep> _steps;
        /// <summary>
        /// Changed only by ShowStep.
        /// </summary>
        private int _currentIndex;
        private Label _titleLabel;
        private Label _descriptionLabel;
        private Panel _stepPanel;
        private Button _helpButton;
        private Button _backButton;
        private Button _nextButton;
        private Button _finishButton;
        private Button _cancelButton;

        #endregion Data members
    }
}
