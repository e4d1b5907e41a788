using System.Diagnostics.CodeAnalysis;

namespace System.Windows
{
/// <summary>
/// Specifies the type of routing that a routed event uses.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "parallel framework types: RoutingStrategy")]
public enum RoutingStrategy
{
   /// <summary>
   /// Indicates that a routed event is routed through an element tree, working forward 
   /// from the root of the tree.  Parent nodes are therefore notified about a specified routed event 
   /// before their child elements are notified.
   /// </summary>
   Tunnel = 1,
 
   /// <summary>
   /// Indicates that a routed event is routed through an element tree, traveling sequentially 
   /// from the source element to the element tree root.
   /// </summary>
   Bubble = 0,
}
}
