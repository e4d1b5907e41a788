using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	/// <summary>
	/// Extension methods to register services that calculate the binding keywords for an Envoy.
	/// </summary>
	public static class EnvoyBindingKeywordServiceExtensions
	{
		/// <summary>
		/// Register the specified service for envoy binding keyword calculation for the <typeparamref name="TContentKind"/> and <see cref="TargetKind"/>.
		/// </summary>
		/// <typeparam name="TContentKind">The kind of content this service should work with.</typeparam>
		/// <param name="helper">The helper.</param>
		/// <param name="service">The service to be registered.</param>
		public static void RegisterEnvoyBindingKeywordService<TContentKind>(
			this IKindServiceBuilderHelper helper,
			IEnvoyBindingKeywordService service)
			where TContentKind : Kind
		{
			// This overload binds the service to the base TargetKind, so it applies to any target.
			helper.RegisterEnvoyBindingKeywordService<TContentKind, TargetKind>(service);
		}

		/// <summary>
		/// Register the specified service for envoy binding keyword calculation for the <typeparamref name="TContentKind"/> and <typeparamref name="TTargetKind"/>.
		/// </summary>
		/// <typeparam name="TContentKind">The kind of content this service should work with.</typeparam>
		/// <typeparam name="TTargetKind">The kind of this service's target.</typeparam>
		/// <param name="helper">The helper.</param>
		/// <param name="service">The service to be registered.</param>
		public static void RegisterEnvoyBindingKeywordService<TContentKind, TTargetKind>(
			this IKindServiceBuilderHelper helper,
			IEnvoyBindingKeywordService service)
			where TContentKind : Kind
			where TTargetKind : TargetKind
		{
			// The service is keyed on the pair of kind names, content first and target second.
			helper.RegisterServiceForDoubleDispatch<IEnvoyBindingKeywordService>(KindUtilities.GetName<TContentKind>(), KindUtilities.GetName<TTargetKind>(), service);
		}
	}
}
