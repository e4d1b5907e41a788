using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Numerics;

using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Used to observe and handle collection events.
    /// </summary>
    /// <typeparam name="TCollection">The type of collection being observed.</typeparam>
    internal class WrappedHistoryBufferValueObserver<TCollection> : IValueObserver<TCollection>
        where TCollection : class, IHistoryBufferChanged
    {
        private readonly IOpMultiSample<TCollection> _descriptor;
        private readonly Trait _decomposeOption;
        private TCollection _collection;

        /// <summary>
        /// Initializes a new instance of the <see cref="WrappedHistoryBufferValueObserver{TCollection}"/> class.
        /// </summary>
        /// <param name="descriptor">A valid datatype operation descriptor for <typeparamref name="TCollection"/>.</param>
        /// <param name="decomposeOption">Dictates the decomposition behavior.</param>
        public WrappedHistoryBufferValueObserver(IOpMultiSample<TCollection> descriptor, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardValue(descriptor, nameof(descriptor)));

            this._descriptor = descriptor;
            this._decomposeOption = decomposeOption;
        }

        /// <summary>
        /// Gets or sets the collection for which notifications are returned.
        /// </summary>
        public TCollection ObservedValue
        {
            get
            {
                return this._collection;
            }

            set
            {
                // Reference comparison stops re-registering when the same instance is assigned
                // again, which would add the handler twice.
                if (!object.ReferenceEquals(this._collection, value))
                {
                    RegisterEvent(this._collection, value);
                    this._collection = value;
                }
            }
        }

        /// <summary>
        /// Gets the option to decompose the collection.
        /// </summary>
        public Trait DecomposeOption
        {
            get
            {
                return this._decomposeOption;
            }
        }

        /// <summary>
        /// Signals that the value is ready for consumption.
        /// </summary>
        public event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;

        /// <inheritdoc />
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        /// <summary>
        /// Registers an event handler for the given collection instance.
        /// </summary>
        /// <param name="oldCollection">Old instance of the collection.</param>
        /// <param name="newCollection">New instance of the collection.</param>
        private void RegisterEvent(TCollection oldCollection, TCollection newCollection)
        {
            // The handler moves from the old collection to the new one, so only the current
            // collection raises notifications.
            oldCollection.IfNotNull(c => c.DataChanged -= this.OnCollectionChanged);
            newCollection.IfNotNull(c => c.DataChanged += this.OnCollectionChanged);
        }

        /// <summary>
        /// handler called by the collection class when it wants to send notiofication
        /// </summary>
        /// <param name="sender">The collection that changed.</param>
        /// <param name="e">Arguments for raised event.</param>
        private void OnCollectionChanged(object sender, EventArgs e)
        {
            var handler = this.ObservedValueChanged;
            // Without subscribers the decomposition is skipped entirely.
            if (handler == null)
            {
                return;
            }

            // Reset before decomposing so every notification carries the "New Samples Count"
            // trait.
            _collection.IncludeNewSamplesCountTrait();
            var decomposedBuffers = this._descriptor.Decompose(this._collection, this._decomposeOption);
            handler(this, new ObservedValueChangedEventArgs(decomposedBuffers));
        }
    }
}
