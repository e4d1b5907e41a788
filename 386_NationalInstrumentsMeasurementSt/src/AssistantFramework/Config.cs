/*
 * Holds the public key string that the AssistantFramework types pass to
 * StrongNameIdentityPermission link demands, so only callers signed with the matching key can link
 * to them.
 */
using System.Security.Permissions;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Defines various constants used in the AssistantFramework assembly.
	/// </summary>
	static class Config
	{
		/// <summary>
		/// The pieces join at compile time into one constant; changing any character changes the
		/// key the link demands compare against.
		/// </summary>
		public const string PublicKey =
			"00240000048000009400000006020000002400005253413100040000010001" +
			"000133a9e3b40df1eb75ed9ff2616447323c7f4e006b534b9035aa0794890c" +
			"15f2d7fbdcc6a9df515020ef121eec7ac258f2a1b286844275890ab0f33908" +
			"080dbc2c370d10dfe1f6862df4f22ca94d8a3cfa300ae96e1dd9804ae6c90d" +
			"f138432dfae419d4770d52f2415c49f403c37789c52e3ec652af3b2b5652f3" +
			"ece3ce9cc8";

	}
}
