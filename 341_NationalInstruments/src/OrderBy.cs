using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments
{
  /// <summary>
  /// Sorting an IEnumerable based on the dependencies of each item.
  /// </summary>
  /// <threadsafety static="true" instance="true"/>
  public static class OrderBy
  {
    private enum VisitedState
    {
      NotVisited,
      Visiting,
      Visited
    };

    /// <summary>
    /// Orders the elements of the input sequence by their depedencies.
    /// </summary>
    /// <typeparam name="T"> Type of the item to be sorted.</typeparam>
    /// <param name="input">The input collction.</param>
    /// <param name="getDependencies">The getDependencies function gets the collection of the elements that the input element
    ///  depends on. </param>
    /// <returns>The ordered collection.</returns>
    public static IEnumerable<T> OrderByDependencies<T>(this IEnumerable<T> input, Func<T, IEnumerable<T>> getDependencies)
    {
      // Seeds only the input items. Dependencies outside the input are still walked but never
      // emitted.
      Dictionary<T, VisitedState> itemsAndVisitedState = new Dictionary<T, VisitedState>();
      itemsAndVisitedState.AddRange(input.Select(x => new KeyValuePair<T, VisitedState>(x, VisitedState.NotVisited)));
      List<T> orderedList = new List<T>();
      // Items are emitted after their dependencies. For example, input [a, b] where a depends on b
      // gives [b, a].
      foreach (T element in input)
      {
        Visit(element, itemsAndVisitedState, orderedList, getDependencies);
      }
      return orderedList;
    }

    private static void Visit<T>(T element, Dictionary<T, VisitedState> items, IList<T> orderedList, Func<T, IEnumerable<T>> getDependencies)
    {
      VisitedState itemState;
      bool itemVisited;
      if (items.TryGetValue(element, out itemState))
      {
        switch (itemState)
        {
          case VisitedState.Visiting:
            // Reaching an item that is still Visiting means the dependency graph has a cycle.
            throw new InvalidOperationException("Cycles");
          case VisitedState.Visited:
            return;
          default:
            items[element] = VisitedState.Visiting;
            itemVisited = true;
            break;
        }
      }
      else
      {
        // A dependency that is not in the input is tracked so that cycles through it are still
        // detected, but it is not added to the output.
        items[element] = VisitedState.Visiting;
        itemVisited = false;
      }
      IEnumerable<T> dependentItems = getDependencies(element);
      foreach (T dependentItem in dependentItems)
      {
        Visit(dependentItem, items, orderedList, getDependencies);
      }
      if (itemVisited)
      {
        orderedList.Add(element);
      }
      // Marked Visited only after all its dependencies are done, which is what makes the Visiting
      // state detect cycles.
      items[element] = VisitedState.Visited;
    }

  }
}
