using System;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Generic implementation of <see cref="IValueObserver{TData}" /> for most scenarios.
    /// </summary>
    /// <typeparam name="TData">The type of the value.</typeparam>
    internal sealed class ValueObserver<TData> : IValueObserver<TData>
        where TData : class
    {
        private readonly IOpMultiSample<TData> opSample;
        private readonly Trait decomposeOption;
        private readonly Func<TData, EventHandler, object> subscribe;
        private readonly Action<TData, object> unsubscribe;
        private readonly Func<EventArgs, bool> isDataChange;

        /// <summary>
        /// The token returned by subscribe. It is passed back to unsubscribe for the same value.
        /// </summary>
        private object subscription;
        private TData observedValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueObserver{TData}" /> class.
        /// </summary>
        /// <param name="descriptor">The descriptor performing the observation.</param>
        /// <param name="decomposeOption">The decompose option.</param>
        /// <param name="subscribe">
        /// The function that will be used to subscribe this instance's <see cref="OnObservedValueChanged" />.
        /// </param>
        /// <param name="unsubscribe">
        /// The action that will be used to unsubscribe this instance's <see cref="OnObservedValueChanged" />.
        /// </param>
        /// <param name="isDataChange">
        /// A function to determine if a <see cref="EventArgs" /> represents a data or metadata change.
        /// </param>
        public ValueObserver(
            IOpMultiSample<TData> descriptor,
            Trait decomposeOption,
            Func<TData, EventHandler, object> subscribe,
            Action<TData, object> unsubscribe,
            Func<EventArgs, bool> isDataChange)
        {
            opSample = descriptor;
            this.decomposeOption = decomposeOption;
            this.subscribe = subscribe;
            this.unsubscribe = unsubscribe;
            this.isDataChange = isDataChange;
        }

        /// <summary>
        /// Gets or sets the observed value.
        /// </summary>
        public TData ObservedValue
        {
            get { return observedValue; }
            set
            {
                // This is a reference comparison. Assigning the same instance again does not
                // resubscribe.
                if (observedValue != value)
                {
                    // Subscriptions are switched before the field is updated, so unsubscribe still
                    // receives the old value.
                    UpdateSubscriptions(observedValue, value);
                    observedValue = value;
                }
            }
        }

        /// <summary>
        /// Gets the component value type that this observer will observe.
        /// </summary>
        public Trait DecomposeOption
        {
            get { return decomposeOption; }
        }

        /// <summary>
        /// Occurs when the <see cref="IValueObserver{TData}.ObservedValue" /> has a property change of interest.
        /// </summary>
        public event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        private void UpdateSubscriptions(TData oldValue, TData newValue)
        {
            // Only a live token is unsubscribed. A null old value never had a subscription.
            if (subscription != null)
            {
                unsubscribe(oldValue, subscription);
                subscription = null;
            }
            if (newValue != null)
            {
                subscription = subscribe(newValue, OnObservedValueChanged);
            }
        }

        private void OnObservedValueChanged(object sender, EventArgs e)
        {
            // The handler is copied to a local so that a concurrent unsubscribe cannot make it
            // null between the check and the call.
            EventHandler<ObservedValueChangedEventArgs> handler = ObservedValueChanged;
            if (handler != null)
            {
                ObservedValueChangedEventArgs args;
                if (isDataChange(e))
                {
                    // Decomposes the current observedValue, not the event sender.
                    var buffers = opSample.Decompose(observedValue, decomposeOption);
                    args = new ObservedValueChangedEventArgs(buffers);
                }
                else
                {
                    args = ObservedValueChangedEventArgs.MetadataChange;
                }
                handler(this, args);
            }
        }
    }
}
