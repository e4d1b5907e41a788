using System;

namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Type of item registered under the service locator (parent or an actual service)
	/// </summary>
	public enum ServiceEntryType
	{
		/// <summary>
		/// Service. This is an actual service with data and an endpoint
		/// </summary>
		Service,

		/// <summary>
		/// Service parent. This is not an actual service - it's a placeholder, used to group one or more
		/// services under a common name
		/// </summary>
		ServiceParent
	}
}
