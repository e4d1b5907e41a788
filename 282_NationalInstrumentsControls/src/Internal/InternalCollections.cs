using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Represents a collection of objects each of which support observing property changes.
	/// This class cannot be inherited.
	/// </summary>
	/// <typeparam name="T">The type of the elements in the collection.</typeparam>
	/// <typeparam name="R">The type of the elements in the collection.</typeparam>
	[SuppressMessage("Microsoft.Design", "CA1812:GraphComponentObserverCollection<T, R> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
	internal sealed class GraphComponentObserverCollection<T, R> : NotifyingCollection<T>
		where T : class
		where R : T, IGraphComponentObserver
	{
		/// <summary>
		/// Gets the item at the specified index.
		/// </summary>
		/// <param name="index"> The zero-based index of the item to get. </param>
		public new R this[int index]
		{
			// Narrows the stored element to R; the base collection is typed as T, so items added
			// as a T that is not an R fail this check.
			get { return GuardExtensions.AssertType<R>(base[index]); }
		}
	}

	/// <summary>
	/// Represents a value observer of <typeparam name="TCollection"/> implementation.
	/// This class cannot be inherited.
	/// </summary>
	/// <typeparam name="TCollection">The type of the items in the collection.</typeparam>
	[SuppressMessage("Microsoft.Design", "CA1812:GraphDataCollectionValueObserver<TCollection> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
	internal sealed class GraphDataCollectionValueObserver<TCollection> : IValueObserver<TCollection>
		where TCollection : class, IGraphDataCollection
	{
		private readonly IOpMultiSample<TCollection> _descriptor;
		private TCollection _collection;

		public GraphDataCollectionValueObserver(
			IOpMultiSample<TCollection> descriptor,
			Trait decomposeOption)
		{
			DalneLix.NotNull(descriptor.GuardValue(nameof(descriptor)));

			DecomposeOption = decomposeOption;
			_descriptor = descriptor;
		}

		public TCollection ObservedValue
		{
			get
			{
				return _collection;
			}

			set
			{
				// Resubscribing only on a new reference means assigning the same collection again
				// never attaches a second DataChanged handler.
				if (!ReferenceEquals(_collection, value))
				{
					// Runs before the field is replaced so the handler is removed from the old
					// collection; either side may be null and is then skipped.
					RegisterEvent(_collection, value);
					_collection = value;
				}
			}
		}

		public Trait DecomposeOption { get; }

		public event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;

		public override string ToString()
		{
			return GetType().GetDisplayName();
		}

		private void RegisterEvent(TCollection oldCollection, TCollection newCollection)
		{
			oldCollection.IfNotNull(c => c.DataChanged -= OnCollectionChanged);

			newCollection.IfNotNull(c => c.DataChanged += OnCollectionChanged);
		}

		private void OnCollectionChanged(object sender, GraphCollectionChangedEventArgs e)
		{
			// Copied to a local so the null check and the invoke see the same delegate.
			var handler = ObservedValueChanged;

			if (handler == null)
			{
				return;
			}

			// Decomposition runs only when a handler is attached, so with no subscribers a data
			// change costs nothing beyond the early return above.
			var buffers = _descriptor.Decompose(_collection, DecomposeOption);

			// When no samples are new, the buffers carry no count trait, so a missing trait means
			// a change without new samples.
			if (e.ChangedElementCount > 0)
			{
				// For decomposition option - Graph, we will have only one buffer for decomposition.
				// Due to which, we had added changedElementCount as buffer traits here.
				var bufferTrait = new NamedValueTrait("New Samples Count", e.ChangedElementCount);
				// The same trait instance is shared by every buffer of this notification.
				foreach (var buffer in buffers)
				{
					buffer.Traits.Add(bufferTrait);
				}
			}

			handler.Invoke(this, new ObservedValueChangedEventArgs(buffers));
		}
	}
}
