using System;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Implements the serialization of LabVIEW types to native
    /// </summary>
    public class DefaultTypeSerializerService : EnvoyService, ITargetTypeSerializer, IDisposable
    {
        /// <summary>
        /// This service owns the flattener and every member delegates to it, so none of them can be
        /// used after Dispose.
        /// </summary>
        private readonly ValriTorFlattener _typeFlattener;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultTypeSerializerService"/> class.
        /// </summary>
        /// <param name="host">Composition Host</param>
        public DefaultTypeSerializerService(ICompositionHost host)
        {
            var jsonTypeSerializer = host.GetSharedExportedValue<IJsonTypeSerialization>();
            _typeFlattener = new ValriTorFlattener(jsonTypeSerializer);
        }

        /// <inheritdoc />
        public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
        {
            return _typeFlattener.CreateRuntimeTypeString(type, topLevelTypeName);
        }

        /// <inheritdoc cref="ITargetTypeSerializer" />
        public string CreateRuntimeValueString(ValriTor type, object value)
        {
            string runtimeValueString = _typeFlattener.CreateRuntimeValueString(type, value);
            return runtimeValueString;
        }

        /// <inheritdoc cref="ITargetTypeSerializer" />
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            return _typeFlattener.UnflattenToManagedData(flattenedType, flattenedValue);
        }

        /// <summary>
        /// Cleans up the underlying resources.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose resources</param>
        protected virtual void Dispose(bool disposing)
        {
            // A false argument means a finalizer path in a derived class. The flattener may
            // already be finalized then, so it is left untouched.
            if (disposing)
            {
                // Only the flattener is released here. The JSON serializer was obtained from the
                // host rather than created by this service, so it is not disposed.
                _typeFlattener.Dispose();
            }
        }

        /// <summary>
        /// Cleans up the underlying resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization is skipped, including for derived types
            // that add a finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
