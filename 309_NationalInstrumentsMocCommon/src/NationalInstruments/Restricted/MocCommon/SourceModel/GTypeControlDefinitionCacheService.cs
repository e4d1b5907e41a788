using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
	/// <summary>
	/// Factory which creates a <see cref="GTypeControlDefinitionCacheService"/>.
	/// </summary>
	/// <exclude/>
	[ExportEnvoyServiceFactoryAttribute(typeof(IMethodCallTarget))]
	[ProvidedInterface(typeof(IDependencyTargetExport))]
	[BindsToModelDefinitionTypeAttribute("ControlDefinition", "http://www.ni.com/MocCommon")]
	[BindOnLoaded]
	public class GTypeControlDefinitionCacheServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// When implemented in a concrete <see cref="EnvoyServiceFactory"/> class, creates a new <see cref="EnvoyService"/>.
		/// </summary>
		/// <returns>A new <see cref="EnvoyService"/> instance.</returns>
		protected override EnvoyService CreateService()
		{
			return new GTypeControlDefinitionCacheService();
		}
	}

	/// <summary>
	/// Caches data types for UserDefined Definition things for fast access and export.
	/// </summary>
	[DebuggerDisplay("GTypeControlDefinitionCacheService: Name = {Name.ToString()}")]
	public sealed class GTypeControlDefinitionCacheService : MethodCallTargetService
	{
		/// <summary>
		/// Gets a specific Cache instance.
		/// </summary>
		internal GTypeControlDefinitionCache ControlDefinitionCache
		{
			get
			{
				// The cast holds because CreateBasicModelCache always builds a
				// GTypeControlDefinitionCache.
				return (GTypeControlDefinitionCache)BasicModelCache;
			}
		}

		/// <summary>
		/// Creates a specific BasicModelCache depending on the type of MethodCallTargetService.
		/// </summary>
		/// <returns>A new GTypeControlDefinitionCache instance.</returns>
		protected override BasicModelCache CreateBasicModelCache()
		{
			return GTypeControlDefinitionCache.Create(new ElementCreateInfo(this.Host));
		}

		/// <summary>
		/// Gets a value indicating whether property is initialized in edit-time, and therefore can be exported.
		/// </summary>
		/// <value><c>true</c> always returns true.</value>
		public override bool Initialized
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this cache should be persisted via serialization and deserialization between sessions.  This property
		/// can be overridden by derived classes.
		/// </summary>
		public override bool ShouldPersistCache
		{
			get
			{
				// The cache is rebuilt each session instead of being restored from serialized
				// data.
				return false;
			}
		}

		/// <summary>
		/// Gets a list of strings which represent externally visible changes made in response to a project event.
		/// </summary>
		/// <param name="e">Event with information about the project edits.</param>
		/// <returns>Collection of changes.</returns>
		protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
		{
			// While the cache is absent, no export changes are reported.
			return ControlDefinitionCache?.OnModelEdits(e) ?? Enumerable.Empty<string>();
		}

		/// <summary>
		/// Returns the Name.ToCode() of the service for debugging.
		/// </summary>
		/// <returns>name of the service.</returns>
		public override string ToString()
		{
			return "GTypeControlDefinitionCacheService = " + Name.ToString();
		}

		/// <summary>
		/// Gets the cache service for a controlDefinition.
		/// </summary>
		/// <param name="controlDefinition">A GTypeControlDefinition</param>
		/// <returns>The ControlDefinition cache service</returns>
		public static GTypeControlDefinitionCacheService GetCacheService(TypedControlDefinition controlDefinition)
		{
			// Returns null when the referencing envoy has no GTypeControlDefinitionCacheService
			// among its method call targets.
			return controlDefinition.ElementServices.ReferencingEnvoy.QueryService<IMethodCallTarget>()
				.OfType<GTypeControlDefinitionCacheService>()
				.FirstOrDefault();
		}
	}
}
