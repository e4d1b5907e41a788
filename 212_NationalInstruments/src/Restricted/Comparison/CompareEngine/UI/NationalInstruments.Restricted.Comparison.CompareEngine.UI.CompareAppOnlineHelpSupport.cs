namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI
{
	/// <summary>
	/// Provides the online help version and namespace for Compare.
	/// </summary>
	[NationalInstruments.ContextualHelp.ExportOnlineHelpSupport(1)]
	[System.ComponentModel.Composition.PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	public class CompareAppOnlineHelpSupport : NationalInstruments.ContextualHelp.DefaultOnlineHelpSupport
	{
		/// <summary>
		/// The MEF export identifier for the Compare application.
		/// </summary>
		public const string ExportIdentifierKey = @"{A6663F5D-F5EB-4B96-A708-BBD34CA6732E}";

		/// <summary>
		/// Gets the version of the online help.
		/// </summary>
		public override string OnlineHelpVersion
		{
			// Fixed string; the online help lookup for Compare uses this version together with the
			// namespace returned below.
			get { return "3.1"; }
		}

		/// <summary>
		/// Gets the namespace of the online help product.
		/// </summary>
		public override string OnlineHelpNamespace
		{
			// Fixed product namespace that is paired with the help version above when help is
			// looked up.
			get { return "ni-compare-tool"; }
		}
	}
}
