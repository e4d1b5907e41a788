using System;
using System.Collections;
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>Provides data for the CollectionChanging event.</summary>
	public sealed class NotifyCollectionChangingEventArgs : EventArgs
	{
		/// <summary>
		/// Slot 0 holds the normal callbacks and slot 1 the low-priority ones, so normal callbacks
		/// run before low-priority ones when combined.
		/// </summary>
		private readonly Action[] _changeCompleteCallbacks = new Action[2];

		/// <summary>Initializes a new instance of the <see cref="NotifyCollectionChangingEventArgs"/> class.</summary>
		/// <param name="newItems">The items that are changing.</param>
		/// <param name="oldItems">The items that are being replaced, removed.</param>
		/// <param name="startingIndex">The starting index.</param>
		public NotifyCollectionChangingEventArgs(IList newItems, IList oldItems, int startingIndex)
		{
			Guard<IList> conditionGuard = DalneLix.GuardParam(oldItems, "oldItems")
				.Satisfies(oldItems != null || newItems != null, "Both old and new items cannot be null.");
			DalneLix.NonNegative(DalneLix.GuardParam(startingIndex, "startingIndex"));
			NewItems = newItems ?? Default<object>.EmptyArray;
			OldItems = oldItems ?? Default<object>.EmptyArray;
			// At least one list must be non-empty, so an args object that describes no change
			// cannot be created.
			conditionGuard.Satisfies(NewItems.Count > 0 || OldItems.Count > 0, "Both old and new items cannot be empty.");
			StartingIndex = startingIndex;
		}

		/// <summary>Gets the items that are changing.</summary>
		/// <value>The items that are changing.</value>
		public IList NewItems { get; }
		/// <summary>Gets the items that are being replaced, removed.</summary>
		/// <value>The items that are being replaced, removed.</value>
		public IList OldItems { get; }
		/// <summary>Gets the starting index.</summary>
		/// <value>The starting index.</value>
		public int StartingIndex { get; }

		/// <summary>Adds a change complete callback.</summary>
		/// <param name="callback">The callback.</param>
		public void AddChangeCompleteCallback(Action callback)
		{
			AddChangeCompleteCallback(callback, false);
		}

		/// <summary>Adds a change complete callback.</summary>
		/// <param name="callback">The callback.</param>
		/// <param name="lowPriority">If set to <c>true</c> the callback should be low priority.</param>
		public void AddChangeCompleteCallback(Action callback, bool lowPriority)
		{
			DalneLix.NotNull(DalneLix.GuardParam(callback, "callback"));
			int index = lowPriority ? 1 : 0;
			// Delegates combine in the order they are added within each priority.
			_changeCompleteCallbacks[index] += callback;
		}

		/// <summary>Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public override string ToString()
		{
			string newItemsString = GetItemsString(NewItems);
			string oldItemsString = GetItemsString(OldItems);
			return "{0}: NewItems={1}, OldItems={2}, StartingIndex={3}".FormatWithCurrentCulture(GetType().GetDisplayName(), newItemsString, oldItemsString, StartingIndex);

		}

		/// <summary>Creates a new <see cref="NotifyCollectionChangingEventArgs"/> instance.</summary>
		/// <param name="newItems">The items that are changing.</param>
		/// <param name="oldItems">The items that are being replaced, removed.</param>
		/// <param name="startingIndex">The starting index.</param>
		/// <param name="retrieveChangeCompleteCallbacks">Provides the change complete callbacks for the instance that was created.</param>
		/// <returns>An instance of the <see cref="NotifyCollectionChangingEventArgs"/> class.</returns>
		public static NotifyCollectionChangingEventArgs Create(IList newItems, IList oldItems, int startingIndex, out Func<Action> retrieveChangeCompleteCallbacks)
		{
			NotifyCollectionChangingEventArgs args = new NotifyCollectionChangingEventArgs(newItems, oldItems, startingIndex);
			// Only the creator gets this accessor, so only the collection raising the event can
			// collect the callbacks and run them.
			retrieveChangeCompleteCallbacks = args.RetrieveChangeCompleteCallbacks;
			return args;
		}

		private Action RetrieveChangeCompleteCallbacks()
		{
			Action callbacks = (Action)Delegate.Combine(_changeCompleteCallbacks[0], _changeCompleteCallbacks[1]);
			// Clearing the slots means a second retrieval returns null, so the callbacks run at
			// most once per retrieval.
			Array.Clear(_changeCompleteCallbacks, 0, _changeCompleteCallbacks.Length);
			return callbacks;
		}

		private static string GetItemsString(ICollection items)
		{
			var itemsString = items.ToString();
			// Any string other than "Invalid" is replaced by the item count.
			if (!(itemsString.OrdinalEqual("Invalid")))
			{
				itemsString = items.Count.ToString(CultureInfo.InvariantCulture);
			}

			return itemsString;
		}
	}
}
