using System.Collections.ObjectModel;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Provides a container for simple login settings for the online services.
	/// </summary>
	public class LoginSettings
	{
		/// <summary>
		/// Known service permission types.
		/// </summary>
		public static class KnownPermissionTypes
		{
			/// <summary>
			/// TDC.
			/// </summary>
			public const string Tdc = "TDC";
		}

		/// <summary>
		/// Created once and exposed without a setter, so callers add types to it and the collection
		/// is never null.
		/// </summary>
		private Collection<string> _permissionTypes = new Collection<string>();

		/// <summary>
		/// Gets or sets a value indicating whether "Remember Me" was checked on the Login Page.
		/// </summary>
		public bool RememberMe { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether keys should be included in the response.
		/// </summary>
		public bool IncludeKeys { get; set; }

		/// <summary>
		/// Gets the permission types to request keys for.
		/// </summary>
		public Collection<string> PermissionTypes { get { return _permissionTypes; } }
	}
}
