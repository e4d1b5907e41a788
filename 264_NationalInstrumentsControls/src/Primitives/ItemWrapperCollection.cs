using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>
  /// Encapsulates an item and provides an index property for mapping item changes to changes in a backing source
  /// collection.
  /// </summary>
  /// <typeparam name="T">The type of item contained in the wrapper.</typeparam>
  [NIInternal]
  public sealed class ItemWrapper<T> : INotifyPropertyChanged
  {
    /// <summary>
    /// Creates a new, empty wrapper.
    /// </summary>
    public ItemWrapper()
    {
    }

    /// <summary>
    /// Creates a new wrapper for the item.
    /// </summary>
    /// <param name="item">The item to encapsulate.</param>
    public ItemWrapper(T item)
    {
      Item = item;
    }

    /// <inheritdoc />
    public override string ToString()
    {
      return Item?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Position in this collection; null until the collection assigns it, and an item without one
    /// is not written back to the source.
    /// </summary>
    internal int? Index { get; set; }

    /// <summary>
    /// Identifies the <see cref="Item"/> change notification.
    /// </summary>
    public const string ItemPropertyName = nameof(ItemWrapper<T>.Item);

    private T _item;

    /// <summary>
    /// Gets or sets the encapsulated item.
    /// </summary>
    public T Item
    {
      get
      {
        return _item;
      }
      set
      {
        // Setting an equal value raises no notification, so nothing is written back to the source.
        if (!EqualityComparer<T>.Default.Equals(_item, value))
        {
          _item = value;
          OnPropertyChanged(ItemPropertyName);
        }
      }
    }

    /// <summary>
    /// Raised when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
      PropertyChanged?.Invoke(this, e);
    }

    private void OnPropertyChanged(string propertyName)
    {
      var e = new PropertyChangedEventArgs(propertyName);
      OnPropertyChanged(e);
    }
  }

  /// <summary>
  /// Provides static helper methods for <see cref="ItemWrapper{T}"/>.
  /// </summary>
  [NIInternal]
  public static class ItemWrapper
  {
    /// <summary>
    /// Creates a new wrapper for the item.
    /// </summary>
    /// <remarks>
    /// Each call to this method will return a wrapped item with a unique <see cref="object.Equals(object)"/> value.
    /// </remarks>
    /// <typeparam name="T">The type of item to wrap.</typeparam>
    /// <param name="item">The item to wrap.</param>
    public static ItemWrapper<T> Create<T>(T item)
    {
      // Each call makes a new wrapper, and ItemWrapper does not override Equals, so equal items
      // still give distinct wrappers.
      return new ItemWrapper<T>(item);
    }
  }

  /// <summary>
  /// Provides a collection of <see cref="ItemWrapper{T}"/> objects that encapsulate the items of 
  /// a <see cref="NotifyingCollection{T}"/> and maps changes to the wrapped objects back to changes in the contained 
  /// collection.
  /// </summary>
  /// <remarks>
  /// Changes to the particular wrapper value are propagated back to the collection through the 
  /// <see cref="ItemWrapper{T}.Item"/> property only, setting the wrapper value will cause the new value to lose
  /// its position within the collection.
  /// </remarks>
  /// <typeparam name="T">The type of items in the collection.</typeparam>
  [NIInternal]
  public class ItemWrapperCollection<T> : NotifyingCollection<ItemWrapper<T>>
  {
    /// <summary>
    /// Creates an item wrapper collection for the <paramref name="source"/> collection.
    /// </summary>
    /// <param name="source">The source collection to track.</param>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="source"/> is <see langword="null"/>.
    /// </exception>
    public ItemWrapperCollection(NotifyingCollection<T> source)
    {
      // Subscribes to its own changes before filling, so the first wrappers get their item
      // handlers and indexes; the fromSource flag stops that fill from being echoed back into the
      // source.
      DalneLix.NotNull(DalneLix.GuardParam(source, nameof(source)));
      CollectionChanging += OnCollectionChanging;
      _source = source;
      source.CollectionChanging += OnSourceCollectionChanging;
      using (_fromSource.SetFlag())
      {
        AddRange(Wrap(source));
      }
    }

    // Collection change will occur with a single item at a time to allow index
    // tracking to be preserved across changes and determine whether to
    // update the contained collection with the new item.
    /// <inheritdoc />
    protected override bool ChangeItemsCore(int index, int removeCount, ItemWrapper<T>[] newItems)
    {
      // Removes back to front one item at a time, and then inserts one at a time, so each change
      // raises its own single-item changing event with a correct starting index.
      for (var i = index + removeCount - 1; i >= index; i--)
      {
        base.ChangeItemsCore(i, 1, Default<ItemWrapper<T>>.EmptyArray);
      }
      var startingIndex = index;
      foreach (var newItem in newItems)
      {
        // The one-element buffer is reused for each insert, so base.ChangeItemsCore must not keep
        // the array.
        _singleAdd[0] = newItem;
        base.ChangeItemsCore(startingIndex, 0, _singleAdd);
        startingIndex++;
      }
      return true;
    }

    /// <inheritdoc />
    protected override Freezable CreateInstanceCore()
    {
      // A new instance wraps the same source and subscribes to it again.
      return new ItemWrapperCollection<T>(_source);
    }

    private readonly ScopedFlag _itemsChanging = new ScopedFlag("items changing");
    private readonly ScopedFlag _fromSource = new ScopedFlag("source change");
    private readonly ItemWrapper<T>[] _singleAdd = new ItemWrapper<T>[1];
    private readonly NotifyingCollection<T> _source;

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == ItemWrapper<T>.ItemPropertyName)
      {
        // Marks the write as coming from this collection so the source change handler does not
        // rewrap the items.
        using (_itemsChanging.SetFlag())
        {
          var sw = sender.AssertType<ItemWrapper<T>>();
          if (sw.Index.HasValue)
          {
            _source[sw.Index.Value] = sw.Item;
          }
        }
      }
    }

    private void OnSourceCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
    {
      // Changes that this collection pushed into the source are ignored, or they would come
      // straight back and be wrapped again.
      if (_itemsChanging.IsSet)
      {
        return;
      }
      // The counts are taken now and the rewrap runs only after the source change completes, so
      // the source indexes are final.
      var removeCount = e.OldItems.Count;
      e.AddChangeCompleteCallback(() => OnSourceCollectionChanged(e.StartingIndex, removeCount, e.NewItems));
    }

    private void OnSourceCollectionChanged(int startingIndex, int removeCount, IList newItems)
    {
      using (_fromSource.SetFlag())
      {
        ReplaceRange(startingIndex, removeCount, Wrap((IEnumerable<T>)newItems));
      }
    }

    private static IEnumerable<ItemWrapper<T>> Wrap(IEnumerable<T> unwrappedItems)
    {
      return unwrappedItems.Select(ItemWrapper.Create);
    }

    private void OnCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
    {
      // Handlers move with the wrappers, so removed wrappers stop writing to the source and added
      // ones start.
      foreach (ItemWrapper<T> removedItem in e.OldItems)
      {
        removedItem.PropertyChanged -= OnItemPropertyChanged;
      }
      foreach (ItemWrapper<T> addedItem in e.NewItems)
      {
        addedItem.PropertyChanged += OnItemPropertyChanged;
      }
      var removeCount = e.OldItems.Count;
      e.AddChangeCompleteCallback(() =>
      {
        // Every item from the change point to the end is renumbered, because inserts and removals
        // shift all later positions.
        for (var i = e.StartingIndex; i < Count; i++)
        {
          // Set the appropriate index values on the changed items.
          this[i].Index = i;
        }
        // Changes that came from the source are already in it and must not be written back.
        if (_fromSource.IsSet)
        {
          return;
        }
        using (_itemsChanging.SetFlag())
        {
          _source.ReplaceRange(e.StartingIndex, removeCount, Unwrap(e.NewItems));
        }
      });
    }

    private static IEnumerable<T> Unwrap(IList wrappedItems)
    {
      return wrappedItems.Cast<ItemWrapper<T>>().Select(item => item.Item);
    }
  }
}
