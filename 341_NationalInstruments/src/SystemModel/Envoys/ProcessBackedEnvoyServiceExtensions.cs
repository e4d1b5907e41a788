using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	/// <summary>
	/// Defines extension methods to simplify the registration of process-backed envoy services
	/// with the application's builder.
	/// </summary>
	public static class ProcessBackedEnvoyServiceExtensions
	{
		/// <summary>
		/// Prefix that marks the binding keyword carrying the content kind name.
		/// </summary>
		const string Preamble = "ContentKind_";
		
		/// <summary>
		/// Registers the Envoy service for content of kind <typeparamref name="TKind"/>.
		/// </summary>
		/// <typeparam name="TInterface">The type of the t interface.</typeparam>
		/// <typeparam name="TKind">The type of the t kind.</typeparam>
		/// <typeparam name="TClass">The type of the t class.</typeparam>
		/// <param name="helper">The helper.</param>
		public static void RegisterEnvoyService<TInterface, TKind, TClass>(this IProcessServiceBuilderHelper helper)
			where TInterface : class
			where TKind : SourceModel.Kind
			where TClass : EnvoyService, TInterface, new()
		{
			helper.RegisterService<IProcessBackedEnvoyServiceFactory<TInterface>, TKind>(new ProcessBackedEnvoyServiceFactory<TInterface, TClass>());
		}

		/// <summary>
		/// Registers the Envoy service for content of kind <typeparamref name="TContentKind"/> and target of kind <typeparamref name="TTargetKind"/>.
		/// </summary>
		/// <typeparam name="TInterface">The type of the t interface.</typeparam>
		/// <typeparam name="TContentKind">The type of the t content kind.</typeparam>
		/// <typeparam name="TTargetKind">The type of the t target kind.</typeparam>
		/// <typeparam name="TClass">The type of the t class.</typeparam>
		/// <param name="helper">The helper.</param>
		public static void RegisterEnvoyServiceForDoubleDispatch<TInterface, TContentKind, TTargetKind, TClass>(this IProcessServiceBuilderHelper helper)
			where TInterface : class
			where TContentKind : SourceModel.Kind
			where TTargetKind : TargetKind
			where TClass : EnvoyService, TInterface, new()
		{
			helper.RegisterServiceForDoubleDispatch<IProcessBackedEnvoyServiceFactory<TInterface>>(
				KindUtilities.GetName<TContentKind>(),
				KindUtilities.GetName<TTargetKind>(),
				new ProcessBackedEnvoyServiceFactory<TInterface, TClass>());
		}

		/// <summary>
		/// Registers the Envoy service for content of kind <typeparamref name="TContentKind"/> and a target of <see cref="TargetKind"/>.
		/// </summary>
		/// <typeparam name="TInterface">The type of the t interface.</typeparam>
		/// <typeparam name="TContentKind">The type of the t content kind.</typeparam>
		/// <typeparam name="TClass">The type of the t class.</typeparam>
		/// <param name="helper">The helper.</param>
		public static void RegisterEnvoyServiceForDoubleDispatch<TInterface, TContentKind, TClass>(this IProcessServiceBuilderHelper helper)
			where TInterface : class
			where TContentKind : SourceModel.Kind
			where TClass : EnvoyService, TInterface, new()
		{
			helper.RegisterEnvoyServiceForDoubleDispatch<TInterface, TContentKind, TargetKind, TClass>();
		}
		
		/// <summary>
		/// Example: a kind named Foo becomes the keyword ContentKind_Foo.
		/// </summary>
		internal static string ToKeyword(this KindInfo kind) => Preamble + kind.Name;

		internal static bool TryExtractKind(
			this Envoy envoy,
			IKindRegistry registry,
			out KindInfo kind)
		{
			kind = null;
			
			// SingleOrDefault throws if an envoy carries two kind keywords; with none, it returns
			// false.
			var kindKey = envoy.BindingKeywords
				.Select(x => x.LocalName)
				.Where(x => x.StartsWith(Preamble, StringComparison.Ordinal))
				.Select(x => XName.Get(x.Substring(Preamble.Length)))
				.SingleOrDefault();

			return kindKey != null && registry.TryFindKind(kindKey, out kind);
		}
		
		internal static bool TryFindKindKeyword(this Envoy envoy, out string keyword)
		{
			// Returns the whole prefixed keyword, unlike TryExtractKind, which strips the prefix.
			keyword =  envoy.BindingKeywords
				.Select(x => x.LocalName)
				.SingleOrDefault(x => x.StartsWith(Preamble, StringComparison.Ordinal));

			return keyword != null;
		}
		
		 internal static bool TryExtractTargetKind(
			 this Envoy envoy,
			 IKindRegistry registry,
			 out KindInfo kind)
		 {
			 // The search walks up from the envoy and stops at the first target-scoping envoy
			 // whose kind is a TargetKind.
			 foreach (var self in envoy.GetSelfAndAncestors().OfType<Envoy>().Where(e => e.IsTargetScopingEnvoy()))
			 {
				 if (self.TryExtractKind(registry, out kind) && KindUtilities.IsKind<TargetKind>(kind))
				 {
					 return true;
				 }
			 }

			 kind = null;
			 return false;
		 }
	}
}
