/*
 * Exposes a fixed set of zoom, pan and hand mouse cursors as static read-only properties. Each
 * property forwards to the property of the same name on
 * NationalInstruments.UI.Internal.Config.Resources, and this class holds no state of its own.
 */
namespace NationalInstruments.Restricted
{
	using System.Windows.Forms;

	using NationalInstruments.UI;
	using Cursor = System.Windows.Forms.Cursor;

	/// <summary>
	/// Hides the type from editor completion lists, and requires any inheriting code to be
	/// strong-name signed with the given public key.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey =
		"00240000048000009400000006020000002400005253413100040000010001000133a9e3b40df1eb75ed9ff2616447323c7f4e006b534b9035aa0794890c15f2d7fbdcc6a9df515020ef121eec7ac258f2a1b286844275890ab0f33908080dbc2c370d10dfe1f6862df4f22ca94d8a3cfa300ae96e1dd9804ae6c90df138432dfae419d4770d52f2415c49f403c37789c52e3ec652af3b2b5652f3ece3ce9cc8"
		)]
	public sealed class Resources
	{
		/// <summary>
		/// The private constructor blocks instantiation, so every member is reached statically.
		/// </summary>
		private Resources() {}

		/// <summary>
		/// Each getter is expression-bodied, so every read queries the config class again rather
		/// than keeping a stored value.
		/// </summary>
		public static Cursor ZoomPointCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomPointCursor;

		public static Cursor ZoomPointZoomXCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomPointZoomXCursor;

		public static Cursor ZoomPointZoomYCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomPointZoomYCursor;

		public static Cursor ZoomPointZoomXYCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomPointZoomXYCursor;

		public static Cursor ZoomXCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomXCursor;

		public static Cursor ZoomYCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomYCursor;

		public static Cursor ZoomXYCursor => NationalInstruments.UI.Internal.Config.Resources.ZoomXYCursor;

		/// <summary>
		/// The pan and hand cursors each come as an idle and an active or pressed pair.
		/// </summary>
		public static Cursor PanActiveCursor => NationalInstruments.UI.Internal.Config.Resources.PanActiveCursor;

		public static Cursor PanCursor => NationalInstruments.UI.Internal.Config.Resources.PanCursor;

		public static Cursor HandCursor => NationalInstruments.UI.Internal.Config.Resources.HandCursor;

		public static Cursor HandPressedCursor => NationalInstruments.UI.Internal.Config.Resources.HandPressedCursor;
	}
}
