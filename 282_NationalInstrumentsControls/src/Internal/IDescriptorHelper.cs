// Written new: declared nowhere in the tree; DescriptorHelper's helpers implement it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Decomposes and observes the values of one data type for the data pipeline.
    /// </summary>
    internal interface IDescriptorHelper
    {
        /// <summary>
        /// The other members take their value or values as object or IBuffer, so this type is the
        /// one fact a caller can check before handing values over.
        /// </summary>
        Type DataType { get; }
        bool IsMultiSample { get; }
        bool IsObservable { get; }
        bool IsDynamic { get; }
        object Tag { get; set; }
        ReadOnlyCollection<Type> GetDimensionDataTypes(object value, Trait decomposeOption);
        /// <summary>
        /// allowMixedTypes may be left out and is then false, while allowEmptyBuffers has no
        /// default and every caller must pass it; this overload takes a buffer of values, and
        /// Decompose below takes a single value.
        /// </summary>
        IList<IBuffer> DecomposeValues(IBuffer values, Trait decomposeOption, bool allowEmptyBuffers, bool allowMixedTypes = false);
        IList<IBuffer> Decompose(object value, Trait decomposeOption);
        /// <summary>
        /// The observer is passed by ref, so the caller keeps one variable per registration and
        /// hands that same variable to UnregisterValueChangedHandler with the same handler.
        /// </summary>
        bool RegisterValueChangedHandler(object value, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer);
        bool RegisterValueChangedHandler(IBuffer values, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer);
        void UnregisterValueChangedHandler(EventHandler<ObservedValueChangedEventArgs> handler, ref object observer);
        object GetObservedDataSource(object sender);
    }
}
