using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides the ability to register file loaders without polluting <see cref="ISystemModelPersistenceService"/>
	/// with notions of what a file loader is.
	/// </summary>
	[StableApi]
	public interface IKindServiceBuilderHelper
	{
		/// <summary>
		/// Gets the kind of type <typeparamref name="TKind"/>.
		/// </summary>
		/// <typeparam name="TKind">Kind type to query.</typeparam>
		/// <returns>The kind of the given type.</returns>
		KindInfo GetKind<TKind>() where TKind : Kind;

		/// <summary>
		/// Registers a service provider for a service that is associated with a particular kind.
		/// This service provider will be returned when <see cref="ISystemModelPersistenceService.QueryService{T}(KindInfo)"/> 
		/// is invoked with the given type of service and the given kind. Subordinate services
		/// will NOT be returned if the kind name given is a derived kind. Callers wishing to use the
		/// subordinate services in that case will have to do so manually. Polymorphic service access is
		/// only provided for the subordinate dispatch version of method.
		/// </summary>
		/// <typeparam name="TService">The type of service being registered.</typeparam>
		/// <typeparam name="TKind">The kind of the service being registered.</typeparam>
		/// <param name="service">The service to register.</param>
		/// <seealso cref="IKindServiceRegistry"/>
		/// <seealso cref="KindInfo.QueryService{T}"/>
		void RegisterService<TService, TKind>(object service)
			where TService : class
			where TKind : Kind;

		/// <summary>
		/// Registers a service provider for a service that is associated with a particular kind.
		/// This service provider will be returned when <see cref="ISystemModelPersistenceService.QueryService{T}(KindInfo)"/> 
		/// is invoked with the given type of service and the given kind. Subordinate services
		/// will NOT be returned if the kind name given is a derived kind. Callers wishing to use the
		/// subordinate services in that case will have to do so manually. Polymorphic service access is
		/// only provided for the subordinate dispatch version of method.
		/// </summary>
		/// <param name="kind">The kind of the service being registered.</param>
		/// <param name="service">The service to register.</param>
		/// <seealso cref="IKindServiceRegistry"/>
		/// <seealso cref="KindInfo.QueryService{T}"/>
		void RegisterService<T>(KindName kind, object service) where T : class;

		/// <summary>
		/// This API is for advanced Hosting Systems only. The behavior of this API is subject to change at any time.
		/// </summary>
		/// <summary>
		/// Registers a service provider for a service that is associated with a particular kind.
		/// This service provider will only be returned to a <see cref="KindInfo.QueryService{T}"/> call that uses
		/// two kinds with the exact same kind names as have been used in registration.
		/// </summary>
		/// <typeparam name="T">The service type that is being registered.</typeparam>
		/// <param name="service">The service to register.</param>
		/// <seealso cref="IKindServiceRegistry"/>
		/// <seealso cref="KindInfo.QueryDoubleDispatchService{T}"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void RegisterServiceForDoubleDispatch<T>(KindName primaryKind, KindName secondaryKind,
			object service) where T : class;
	}
}
