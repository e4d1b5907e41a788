using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents an enumerable list of items.
    /// </summary>
    public class ItemsEnumerableCommandParameter : CheckableCommandParameter, IItemsEnumerableCommandParameter
    {
        private IEnumerable _items;
        private ObservableCollectionChangedListener _currentListener;

        /// <summary>
        /// Constructs an <see cref="ItemsEnumerableCommandParameter"/>.
        /// </summary>
        public ItemsEnumerableCommandParameter()
        {
        }

        /// <summary>
        /// Constructs an <see cref="ItemsEnumerableCommandParameter"/>.
        /// </summary>
        /// <param name="baseCommand">The base command to initialize the command parameter object from.</param>
        public ItemsEnumerableCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>
        /// Gets or sets the items to be contained in an <see cref="ItemsEnumerableCommandParameter"/>.
        /// </summary>
        public IEnumerable Items
        {
            get
            {
                return _items;
            }

            set
            {
                // The old listener is dropped first so changes on a previously assigned collection
                // stop raising Items change notices.
                _currentListener = null;
                _items = value;

                // For a collection that raises its own notices, the listener forwards them as
                // Items changes; in every case, including a plain enumerable or null, one notice
                // is raised at once.
                if (_items is INotifyPropertyChanged itemsCollection)
                {
                    _currentListener = new ObservableCollectionChangedListener(itemsCollection,
                        () => OnPropertyChanged(nameof(Items)));
                }

                OnPropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Initializes the command parameter from an existing command parameter.
        /// </summary>
        /// <param name="commandParameter">The command parameter to initialize this command parameter from.</param>
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);

            if (commandParameter is IItemsEnumerableCommandParameter itemsEnumerableCommandParameter)
            {
                Items = itemsEnumerableCommandParameter.Items;
            }
        }

        /// <summary>
        /// Resets the command parameter to its default.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Setting null goes through the setter so any listener on the old collection is
            // released.
            Items = null;
        }

        private bool _recognizesAccessKeys = true;

        /// <inheritdoc/>
        public bool RecognizesAccessKeys
        {
            get
            {
                return _recognizesAccessKeys;
            }

            set
            {
                // Notifies only on an actual change, so setting the same value repeatedly raises
                // nothing.
                if (_recognizesAccessKeys != value)
                {
                    _recognizesAccessKeys = value;
                    OnPropertyChanged(nameof(RecognizesAccessKeys));
                }
            }
        }
    }
}
