using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Composition;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.Dfir.Transforms
{
   /// <summary>
   /// Maintains a list of all of the <see cref="IPropertyNodeDecomposition"/>s that are available for specialization
   /// of <see cref="PropertyNode"/>s.
   /// </summary>
   [Export(typeof(PropertyNodeDecompositionManager))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public sealed class PropertyNodeDecompositionManager
   {
      /// <summary>
      /// Guarded by locking on itself, since decomposers can be added and removed while other
      /// threads enumerate them.
      /// </summary>
      private readonly HashSet<IPropertyNodeDecomposition> _decomposers = new HashSet<IPropertyNodeDecomposition>();

      /// <summary>
      /// MEF constructor
      /// </summary>
      /// <param name="host">The composition host</param>
      [ImportingConstructor]
      public PropertyNodeDecompositionManager(ICompositionHost host)
      {
         lock (this._decomposers)
         {
            // Every exported decomposer is created eagerly here; the set drops any duplicate
            // instances.
            this._decomposers.AddRange(host.GetExports<IPropertyNodeDecomposition>().Select(lazy => lazy.Value));
         }
      }

      /// <summary>
      /// Gets the set of all currently available <see cref="IPropertyNodeDecomposition"/>s.
      /// </summary>
      public IEnumerable<IPropertyNodeDecomposition> Decomposers
      {
         get
         {
            lock (this._decomposers)
            {
               // Returns a copy so callers can enumerate it without holding the lock while the set
               // changes.
               return this._decomposers.ToList();
            }
         }
      }

      /// <summary>
      /// Adds a new <see cref="IPropertyNodeDecomposition"/> to the set of available decomposers.
      /// </summary>
      /// <param name="decomposer">The instance to add</param>
      public void AddDecomposer(IPropertyNodeDecomposition decomposer)
      {
         lock (this._decomposers)
         {
            this._decomposers.Add(decomposer);
         }
      }

      /// <summary>
      /// Removes an existing <see cref="IPropertyNodeDecomposition"/> from the set of availabe decomposers.
      /// </summary>
      /// <param name="decomposer">The instance to remove</param>
      public void RemoveDecomposer(IPropertyNodeDecomposition decomposer)
      {
         lock (this._decomposers)
         {
            this._decomposers.Remove(decomposer);
         }
      }
   }
}
