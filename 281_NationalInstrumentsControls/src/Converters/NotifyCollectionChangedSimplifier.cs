using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Wraps a collection whose change notifications a WPF collection view cannot take as they are (changes of several items
    /// at once, or moves): such changes are passed on as a reset, single-item changes as they are. As a value converter it
    /// wraps the bound collection.
    /// </summary>
    public sealed class NotifyCollectionChangedSimplifier : IValueConverter, IEnumerable, INotifyCollectionChanged
    {
        private readonly IEnumerable _source;

        /// <summary>Initializes a new instance of the <see cref="NotifyCollectionChangedSimplifier"/> class, for use as a converter.</summary>
        public NotifyCollectionChangedSimplifier()
        {
        }

        private NotifyCollectionChangedSimplifier(IEnumerable source)
        {
            _source = source;
            ((INotifyCollectionChanged)source).CollectionChanged += OnSourceCollectionChanged;
        }

        /// <inheritdoc />
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Returns the collection wrapped when it notifies of changes, else the collection itself.</summary>
        public static IEnumerable TrySimplify(object source)
        {
            return source is INotifyCollectionChanged && source is IEnumerable enumerable && !(source is NotifyCollectionChangedSimplifier)
                ? new NotifyCollectionChangedSimplifier(enumerable)
                : source as IEnumerable;
        }

        /// <inheritdoc />
        public IEnumerator GetEnumerator()
        {
            return (_source ?? new object[0]).GetEnumerator();
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable enumerable ? TrySimplify(enumerable) : value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is NotifyCollectionChangedSimplifier simplifier ? simplifier._source : value;
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler == null)
            {
                return;
            }

            bool single = (e.NewItems == null || e.NewItems.Count <= 1) && (e.OldItems == null || e.OldItems.Count <= 1);
            handler(this, single && e.Action != NotifyCollectionChangedAction.Move
                ? e
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
