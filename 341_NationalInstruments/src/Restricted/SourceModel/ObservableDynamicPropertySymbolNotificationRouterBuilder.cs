/*
 * Registers a property-observer service for process, port and channel kinds. The service forwards
 * add, clear and change notifications to the observer carried by the property symbol itself.
 * Symbols that are not observable, or whose observer is null, are ignored.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Process service builder that initializes the observers for property symbols.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal class ObservableDynamicPropertySymbolNotificationRouterBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Process service which routes observations to the appropriate observers.
        /// </summary>
        private class ObservableDynamicPropertySymbolNotificationRouter : ISystemModelPropertyObserver
        {
            /// <summary>
            /// Forwards to the symbol's own observer and always returns false, discarding any
            /// result from that observer; the two methods below follow the same pattern.
            /// </summary>
            public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
            {
                (addedProperty as IObservableDynamicPropertySymbol)?.Observer?.OnAdded(content, addedProperty, newValue);
                return false;
            }

            public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
            {
                (clearedProperty as IObservableDynamicPropertySymbol)?.Observer?.OnCleared(content, clearedProperty, oldValue);
                return false;
            }

            public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
            {
                (updatedProperty as IObservableDynamicPropertySymbol)?.Observer?.OnValueChanged(content, updatedProperty, oldValue, newValue);
                return false;
            }
        }

        /// <summary>
        /// Builds the process services.
        /// </summary>
        /// <param name="helper">Helper to use for building the process services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A separate router instance is registered for each of the three kinds; the router
            // holds no state, so every instance behaves the same.
            helper.RegisterService<ISystemModelPropertyObserver, ProcessKind>(new ObservableDynamicPropertySymbolNotificationRouter());
            helper.RegisterService<ISystemModelPropertyObserver, PortKind>(new ObservableDynamicPropertySymbolNotificationRouter());
            helper.RegisterService<ISystemModelPropertyObserver, ChannelKind>(new ObservableDynamicPropertySymbolNotificationRouter());
        }
    }
}
