using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;

namespace NationalInstruments.VSDesigner.UI
{
	/// <summary>
	/// The window of a wizard: shows its step windows one at a time and keeps the settings they gather, by key.
	/// </summary>
	public class WizardDialog : Form
	{
		private readonly List<WizardStepWindow> _steps = new List<WizardStepWindow>();
		private readonly Hashtable _wizardSettings = new Hashtable();
		private int _currentIndex = -1;

		public WizardDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The settings the steps gathered, by key.
		/// </summary>
		public Hashtable WizardSettings
		{
			get { return _wizardSettings; }
		}

		/// <summary>
		/// The step that is shown.
		/// </summary>
		public WizardStepWindow CurrentStep
		{
			get { return _currentIndex < 0 ? null : _steps[_currentIndex]; }
		}

		/// <summary>
		/// Adds a step after the others; it puts its settings into the dialog.
		/// </summary>
		public void AddWizardStepWindow(WizardStepWindow step)
		{
			step.WizardDialog = this;
			step.TopLevel = false;
			step.FormBorderStyle = FormBorderStyle.None;
			_steps.Add(step);
			step.InitializeWizardSettings();
		}

		/// <summary>
		/// Shows the wizard from its first step, over the IDE's window; Finish gives success, anything else cancel.
		/// </summary>
		public new wizardResult ShowDialog()
		{
			ShowStep(0);
			return base.ShowDialog(VS.VsDTE.WindowHandle) == DialogResult.OK ? wizardResult.wizardResultSuccess : wizardResult.wizardResultCancel;
		}

		internal void ShowNextStep()
		{
			CurrentStep.SaveWizardSettings();
			ShowStep(_currentIndex + 1);
		}

		internal void ShowPreviousStep()
		{
			CurrentStep.SaveWizardSettings();
			ShowStep(_currentIndex - 1);
		}

		/// <summary>
		/// Each step stores its settings, and the wizard closes with success.
		/// </summary>
		internal void Finish()
		{
			foreach (WizardStepWindow step in _steps)
			{
				step.SaveWizardSettings();
			}
			DialogResult = DialogResult.OK;
		}

		private void ShowStep(int index)
		{
			if (CurrentStep != null)
			{
				CurrentStep.Hide();
				Controls.Remove(CurrentStep);
			}
			_currentIndex = index;
			WizardStepWindow step = CurrentStep;
			step.BackButton.Enabled = index > 0;
			step.NextButton.Enabled = index < _steps.Count - 1;
			ClientSize = step.ClientSize;
			Controls.Add(step);
			step.Dock = DockStyle.Fill;
			step.Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (WizardStepWindow step in _steps)
				{
					step.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
