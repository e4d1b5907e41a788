using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Composition
{
  /// <summary>
  /// Provides extensions to <see cref="CompositionContainer"/>.
  /// </summary>
  public static class CompositionContainerExtensions
  {
    /// <summary>
    /// Returns the underlying <see cref="CompositionContainer"/> from the <see cref="ICompositionHost"/>.
    /// </summary>
    public static CompositionContainer NotPreferredGetCompositionContainer(this ICompositionHost host)
    {
      // Proxies are unwrapped recursively, so nested proxies resolve down to the concrete host.
      if (host is CompositionHostProxy proxy)
      {
        return NotPreferredGetCompositionContainer(proxy.UnderlyingHost);
      }

      if (host is CompositionHost concreteHost)
      {
        return concreteHost.HostedCompositionContainer;
      }

      // Any other ICompositionHost implementation has no reachable container.
      throw new InvalidOperationException("Unknown ICompositionHost type");
    }

    /// <summary>
    /// Initializes the composition host from an existing <see cref="CompositionContainer"/>.
    /// Primarily only needed when an <see cref="AggregateCatalog"/> is not sufficient.
    /// </summary>
    public static void InitializeFromContainer(this ICompositionHost host, CompositionContainer container)
    {
      ((CompositionHost)host).Initialize(container);
    }
  }
}
