using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// Transfers a set of signals from the current top level executable to another.
    /// </summary>
    /// <remarks>
    /// Intended to communicate signals between parts of the same 
    /// hierarchy created by the importer, for example communicating 
    /// side effects from the child states/rules in a statechart to
    /// their parent. This creates a type with language-specific
    /// behaviors that can't be serialized.
    /// </remarks>
    public class LocalSignalsDataInfo : ISignalsDataInfo
    {
        readonly SignalDataInfo[] _signalDataInfoArray;
        readonly IEnumerable<string> _wireIdentifiers;
        readonly object?[] _wireValues;
        readonly NativeMarshal _marshaler;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSignalsDataInfo"/> class.
        /// </summary>
        /// <param name="signalDataInfoArray">Array of <see cref="SignalDataInfo"/> structs containing signals to create.</param>
        /// <param name="marshaler">The marshaler to use to make the types for the new top-level executable.</param>
        public unsafe LocalSignalsDataInfo(SignalDataInfo[] signalDataInfoArray, NativeMarshal marshaler)
        {
            _signalDataInfoArray = signalDataInfoArray;
            // This is a deferred LINQ query. MarshalSignalId runs again every time WireIdentifiers
            // is enumerated and at every Count() in CheckObjectInvariant.
            _wireIdentifiers = _signalDataInfoArray.Select(signalDataInfo => signalDataInfo.MarshalSignalId());
            _marshaler = marshaler;

            _wireValues = new object?[_signalDataInfoArray.Length];
            for (int i = 0; i < _signalDataInfoArray.Length; i++)
            {
                // The native type wrapper lives only for this iteration, and the value is read out
                // with the reader while it is still alive.
                using var tdr = new NativeDataType(_signalDataInfoArray[i].DataTdr, NativeRuntimeExecutionLibrary.Instance);
                var copier = _marshaler.GetReader(tdr);
                // Values are read eagerly during construction, so each value reflects the signal's
                // data at the moment this object was created and not when it is read later.
                _wireValues[i] = copier((void*)_signalDataInfoArray[i].DataPointer, null, null);
            }
            // The invariant requires identifiers, values and signals to have the same length, and
            // index i refers to the same signal in all of them.
            CheckObjectInvariant();
        }

        private void CheckObjectInvariant()
        {
            Verifier.VerifyArgumentIsNotNull(_signalDataInfoArray, nameof(_signalDataInfoArray));
            Verifier.VerifyArgumentIsNotNull(_wireIdentifiers, nameof(_wireIdentifiers));
            Verifier.VerifyArgumentIsNotNull(_wireValues, nameof(_wireValues));
            Verifier.Verify(_signalDataInfoArray.Length == _wireIdentifiers.Count(),
                () => throw new InvalidOperationException("_wireIdentifiers.Count() is wrong"));
            Verifier.Verify(_signalDataInfoArray.Length == _wireValues.Length,
                () => throw new InvalidOperationException("_wireValues.Length is wrong"));
        }

        /// <summary>
        /// Gets the new wire value for the given wire identifier.
        /// </summary>
        /// <param name="wireIdentifier">The wire identifier.</param>
        /// <returns>The new value for the wire.</returns>
        public object? GetNewWireValue(string wireIdentifier)
        {
            // This is a linear search by the marshaled id, and the first signal with a matching id
            // wins if ids are duplicated.
            for (int i = 0; i < _signalDataInfoArray.Length; ++i)
            {
                if (_signalDataInfoArray[i].MarshalSignalId() == wireIdentifier)
                {
                    return _wireValues[i];
                }
            }
            // An unknown identifier throws an exception and doesn't return null, because null can
            // be a legitimate wire value.
            throw new ArgumentException("WireIdentifier '" + wireIdentifier + "' not valid.  Don't call this function with a wire Identifier not reported as available.");
        }

        IEnumerable<string> ISignalsDataInfo.WireIdentifiers => _wireIdentifiers;
    }
}
