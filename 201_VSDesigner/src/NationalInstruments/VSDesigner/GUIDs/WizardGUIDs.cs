namespace NationalInstruments.VSDesigner.GUIDs
{
	/// <summary>
	/// The keys of the wizards' settings and the help keywords of their steps.
	/// </summary>
	public sealed class WizardGUIDs
	{
		private WizardGUIDs()
		{
		}

		/// <summary>
		/// The component wizard's setting: the components whose selection changed.
		/// </summary>
		public const string ComponentWizardSettings = "{6B1E3A52-0C7F-4C4B-9E0B-4D2F5C1A8E31}";

		/// <summary>
		/// The help keyword of the component wizard's selection step.
		/// </summary>
		public const string ComponentWizardStepWindow = "{A3C95E07-2D41-4F6A-8B7C-91E2D0F4B6C8}";
	}
}
