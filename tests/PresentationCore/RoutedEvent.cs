// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The designer's surface properties register a routed event in their type's initializer, which the VI's front
// panel setup runs; with no elements shown here the event is never raised.
namespace System.Windows
{
    public enum RoutingStrategy
    {
        Tunnel,
        Bubble,
        Direct
    }

    public sealed class RoutedEvent
    {
        internal RoutedEvent(string name, RoutingStrategy routingStrategy, Type handlerType, Type ownerType)
        {
            Name = name;
            RoutingStrategy = routingStrategy;
            HandlerType = handlerType;
            OwnerType = ownerType;
        }

        public string Name { get; private set; }

        public RoutingStrategy RoutingStrategy { get; private set; }

        public Type HandlerType { get; private set; }

        public Type OwnerType { get; private set; }
    }

    public static class EventManager
    {
        public static RoutedEvent RegisterRoutedEvent(string name, RoutingStrategy routingStrategy, Type handlerType, Type ownerType)
        {
            return new RoutedEvent(name, routingStrategy, handlerType, ownerType);
        }
    }
}
