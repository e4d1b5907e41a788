/*
 * Forwards added, cleared and changed notifications for dynamic properties to the observer carried
 * by the property symbol itself. Build registers a separate router instance as the
 * ISystemModelPropertyObserver service for each of three kinds: processes, ports and channels.
 * Each router method casts the symbol to IObservableDynamicPropertySymbol and calls its Observer.
 * When the symbol is not observable or has no observer, the call is skipped. The method returns
 * false in every case.
 */
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Routes system model symbol notifications to notifications dynamic property symbols that support IObservableDynamicPropertySymbol.
  /// </summary>
  [ProcessServiceBuilder(SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
  internal sealed class ObservableDynamicPropertySymbolNotificationRouterBuilder : IProcessServiceBuilder
  {
    private sealed class ObservableDynamicPropertySymbolNotificationRouter : ISystemModelPropertyObserver
    {
      public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
      {
        // A failed cast yields null, so the null-conditional chain on the next line makes ordinary
        // symbols a no-op.
        var observable = addedProperty as IObservableDynamicPropertySymbol;
        observable?.Observer?.OnAdded(content, addedProperty, newValue);
        return false;
      }

      public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
      {
        var observable = clearedProperty as IObservableDynamicPropertySymbol;
        observable?.Observer?.OnCleared(content, clearedProperty, oldValue);
        return false;
      }

      public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
      {
        var observable = updatedProperty as IObservableDynamicPropertySymbol;
        observable?.Observer?.OnValueChanged(content, updatedProperty, oldValue, newValue);
        return false;
      }
    }
    public void Build(IProcessServiceBuilderHelper helper)
    {
      // Each kind gets its own router object, but the router holds no state, so the instances
      // behave identically.
      helper.RegisterService<ISystemModelPropertyObserver, ProcessKind>(new ObservableDynamicPropertySymbolNotificationRouter());
      helper.RegisterService<ISystemModelPropertyObserver, PortKind>(new ObservableDynamicPropertySymbolNotificationRouter());
      helper.RegisterService<ISystemModelPropertyObserver, ChannelKind>(new ObservableDynamicPropertySymbolNotificationRouter());
    }
  }
}
