using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// Service for ValriTorFlattener
	/// </summary>
	public class NativeTypeSerializerService : EnvoyService, ITargetTypeSerializer, IDisposable
	{
		private readonly ValriTorFlattener _typeFlattener;

		/// <summary>
		/// Creates a new NativeTypeSerializerService.
		/// </summary>
		/// <param name="host">The CompositionHost containing all of the dependencies this object needs.</param>
		public NativeTypeSerializerService(ICompositionHost host)
		{
			// The JSON type serialization export must be present in the host, since the flattener
			// is built once here and reused for every call.
			_typeFlattener = new ValriTorFlattener(host.GetSharedExportedValue<IJsonTypeSerialization>());
		}

		/// <summary>
		/// Creates the a flattened runtime type string from a given <see cref="ValriTor"/>
		/// </summary>
		/// <param name="type">Type to flatten</param>
		/// <param name="topLevelTypeName">Prefix type string with this string</param>
		/// <returns>A flattened type string</returns>
		public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
		{
			// Delegates unchanged, so the prefix and output format are set entirely by the
			// flattener.
			return _typeFlattener.CreateRuntimeTypeString(type, topLevelTypeName);
		}

		/// <summary>
		/// Creates a runtime value string from a given <see cref="ValriTor"/> and value
		/// </summary>
		/// <param name="type">Type of the value object</param>
		/// <param name="value">Value to flatten</param>
		/// <returns>A flattened value string</returns>
		public string CreateRuntimeValueString(ValriTor type, object value)
		{
			return _typeFlattener.CreateRuntimeValueString(type, value);
		}

		/// <summary>
		/// Creates a managed data object from a flattened type string and a flattened value string
		/// </summary>
		/// <param name="flattenedType">The flattened type to unflatten</param>
		/// <param name="flattenedValue">The flattened data to unflatten</param>
		/// <returns>The unflattened managed data</returns>
		public object UnflattenToManagedData(string flattenedType, string flattenedValue)
		{
			// The type string must describe the value string; both are passed on to the flattener
			// together.
			return _typeFlattener.UnflattenToManagedData(flattenedType, flattenedValue);
		}

		/// <summary><see cref="IDisposable.Dispose()"/></summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The flattener is released only on an explicit Dispose; with no finalizer on this
				// class there is nothing for the false path to free.
				_typeFlattener.Dispose();
			}
		}

		/// <summary><see cref="IDisposable.Dispose()"/></summary>
		public void Dispose()
		{
			Dispose(true);
			// Dispose(true) has already released the flattener, so any finalizer a subclass adds
			// is skipped.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Envoy factory for creating the NativeTypeSerializerService.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[ExportEnvoyServiceFactory(typeof(ITargetTypeSerializer))]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
	public class NativeTypeSerializerServiceFactory : EnvoyServiceFactory
	{
		/// <summary><see cref="EnvoyServiceFactory.CreateService()" /></summary>
		protected override EnvoyService CreateService()
		{
			// Host supplies the shared JSON type serialization export the service needs, so a new
			// service is built per envoy bound to a VI or type definition.
			return new NativeTypeSerializerService(Host);
		}
	}
}
