using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Extension methods for filtering owner changes.
  /// </summary>
  public static class OwnerChangeFilterExtensions
  {
    /// <summary>
    /// Returns only the changes where the target and the owner are of the type specified in the method call.
    /// </summary>
    /// <typeparam name="TTarget">The type of the target object.</typeparam>
    /// <typeparam name="TOwner">The type of the target object's owner.</typeparam>
    /// <param name="changes">An IEnumerable of the OwnerChanges to filter.</param>
    /// <returns>An IEnumerable of the OwnerChanges with the requested targets and owners.</returns>
    public static IEnumerable<OwnerChange<TTarget, TOwner>> OfType<TTarget, TOwner>(this IEnumerable<OwnerChange<Element, Element>> changes)
      where TTarget : class
      where TOwner : class
    {
      return changes.Where(change =>
      {
        // A null owner matches any TOwner, so inserts and removes pass as long as the owner that
        // is present has the requested type.
        if (change.Target is TTarget)
        {
          if (change.OldOwner == null || change.OldOwner is TOwner)
          {
            return change.NewOwner == null || change.NewOwner is TOwner;
          }
        }
        return false;
      }).Select(change => new OwnerChange<TTarget, TOwner>((TTarget)(object)change.Target, (TOwner?)(object?)change.OldOwner, (TOwner?)(object?)change.NewOwner, change.Kind));
    }
  }
}
