namespace NationalInstruments.VSDesigner.Config2.MStudio.Registry
{
	/// <summary>
	/// The registry keys, under the current user's or the machine's root, where the integration keeps its settings.
	/// </summary>
	public sealed class Paths
	{
		private Paths()
		{
		}

		/// <summary>
		/// The key of the user's preferences.
		/// </summary>
		public const string PrefsPathKey = @"Software\National Instruments\Measurement Studio\Preferences";
	}
}
