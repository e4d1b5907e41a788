using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
	/// <summary>
	/// Interface that can be queried for a service registered on a specific KindInfo object.
	/// </summary>
	/// <seealso cref="KindInfo.QueryService{T}"/>
	public interface IKindServiceRegistry
	{
		/// <summary>
		/// Returns an enumeration of services assignable to the type specified.
		/// </summary>
		/// <typeparam name="T">Must be a reference type or an interface.</typeparam>
		/// <returns>The kind service registered or null if the service registry does not support this service.</returns>
		IEnumerable<T> QueryService<T>(KindInfo kind) where T : class;
		
		/// <summary>
		/// Gets the non-polymorphic services that are registered to these two kinds.
		/// The services are only dispatched when the requested service kinds have the exact same kinds
		/// as the ones used in registration.
		/// </summary>
		/// <typeparam name="T">The service type that is being used.</typeparam>
		IEnumerable<T> QueryDoubleDispatchService<T>(KindInfo primaryKind, KindInfo secondaryKind) where T : class;
	}
}
