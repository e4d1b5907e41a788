using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;
using Descriptors = NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides information on a data type that is a graph data collection.
	/// </summary>
	/// <typeparam name="TCollection">Type of collection.</typeparam>
	[CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Descriptors do not support equality.")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public struct GraphDataCollectionDescriptor<TCollection>
		: Descriptors.IDataTypeDescriptor<TCollection>,
		Descriptors.IOpMultiSample<TCollection>,
		Descriptors.IOpObservable<TCollection>
		where TCollection : class, IGraphDataCollection
	{
		/// <summary>
		/// Gets the default value for the data type.
		/// </summary>
		/// <returns>
		/// The default value for the data type.
		/// </returns>
		public TCollection GetDefaultValue()
		{
			// Activator.CreateInstance needs a public parameterless constructor on TCollection,
			// and it throws at run time when the type has none. Compose depends on this method, so
			// a collection type without that constructor cannot be composed.
			return Activator.CreateInstance<TCollection>();
		}

		/// <summary>
		/// The buffer types making up the instance.
		/// </summary>
		/// <param name="value">The instance of the data type to interrogate.</param>
		/// <param name="decomposeOption">Decompose options to be applied.</param>
		/// <returns>A read only collection of the data types that make up the <paramref name="value"/>.</returns>
		public ReadOnlyCollection<Type> GetDimensionDataTypes(TCollection value, Trait decomposeOption)
		{
			value.ValidateNotNull(nameof(value));
			// The decompose option is not passed on here; only Decompose hands it to the
			// collection.
			return value.GetDataTypes();
		}

		/// <summary>
		/// Decomposes the data into its dimensional buffers.
		/// </summary>
		/// <param name="value">Instance of the data type to deconstruct.</param>
		/// <param name="decomposeOption">Decompose options to be applied.</param>
		/// <returns>List of buffers, one for each dimension of the data type.</returns>
		public IList<IBuffer> Decompose(TCollection value, Trait decomposeOption)
		{
			value.ValidateNotNull(nameof(value));
			// The buffers come straight from the collection, so their order is whatever
			// GetDataBuffers yields. Compose expects that same order when it loads buffers back.
			return value.GetDataBuffers(decomposeOption);
		}

		/// <summary>
		/// Compose the dimensional buffers into the data type.
		/// </summary>
		/// <param name="dimensionValues">List of buffer dimensions.</param>
		/// <param name="composeOption">Compose options to be applied.</param>
		/// <returns>Instance of the data type.</returns>
		public TCollection Compose(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			// Builds a fresh default instance first and then fills it, so the result never shares
			// state with any earlier collection. The compose option is not used.
			TCollection collection = GetDefaultValue();
			collection.LoadDataBuffers(dimensionValues);
			return collection;
		}

		/// <summary>
		/// Gets a value observer for the specified data type.
		/// </summary>
		/// <param name="value">the value to get the observer for.</param>
		/// <param name="decomposeOption">the decompose option to use. This can override default preferences for the observer.</param>
		/// <returns>A value observer registered with the specified observation method.</returns>
		public Descriptors.IValueObserver<TCollection> GetValueObserver(TCollection value, Trait decomposeOption)
		{
			// The observer receives a copy of this descriptor, since this is a struct, together
			// with the decompose option. The observed value is assigned after construction.
			return new GraphDataCollectionValueObserver<TCollection>(this, decomposeOption)
			{
				ObservedValue = value
			};
		}

		/// <summary>
		/// Returns the display name for this descriptor.
		/// </summary>
		/// <returns>The display name.</returns>
		public override string ToString()
		{
			return GetType().GetDisplayName();
		}
	}
}
