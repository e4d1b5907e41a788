/*
 * Merges the owner-component transaction items of a transaction into one net owner change per
 * target element. The constructor reads those items from the type-filtered cache it gets from the
 * provider and keeps a dictionary keyed by target. The first item for a target sets the change's
 * kind and owners, and each later item is merged into the recorded change. Changes exposes the
 * results, and InternalOwnerChange supplies the setters that OwnerChange keeps protected.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Callback for build and verify to be able to act on owner change for elements.
  /// Consumers are constructed from a root element and build a list of the descendant's owner changes.
  /// </summary>
  public class OwnerChangeFilteredTransactionCache
  {
    /// <summary>
    /// Every value is an InternalOwnerChange created in the constructor, which is what makes the
    /// cast in the else branch below valid.
    /// </summary>
    private readonly Dictionary<Element, OwnerChange<Element, Element>> _changes = new Dictionary<Element, OwnerChange<Element, Element>>();

    /// <summary>
    /// Constructs a OwnerChangeFilteredTransactionCache ready to collect all the descendant's owner changes.
    /// </summary>
    /// <param name="provider">A provider which can resolve filtered caches.</param>
    public OwnerChangeFilteredTransactionCache(IProvideFilteredTransactionCaches provider)
    {
      foreach (OwnerComponentTransactionItem ownerComponentTransactionItem in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>())
      {
        Element target = ownerComponentTransactionItem.TargetElement;
        if (target == null)
          continue;
        OwnerChange<Element, Element> existingChange;
        InternalOwnerChange<Element, Element> updatedChange;
        // On a miss, TryGetValue leaves existingChange null, so the check further down can tell a
        // target's first item from a later one.
        if (!_changes.TryGetValue(target, out existingChange))
        {
          var change = new InternalOwnerChange<Element, Element>(target);
          _changes[target] = change;
          updatedChange = change;
        }
        else
        {
          updatedChange = (InternalOwnerChange<Element, Element>)existingChange;
        }

        if (existingChange == null)
        {
          switch (ownerComponentTransactionItem.ChangeType)
          {
            case OwnerComponentChangeType.ChildAdded:
              {
                updatedChange.SetKind(OwnerChangeKind.Insert);
                updatedChange.SetNewOwner(ownerComponentTransactionItem.NewOwner);
              }
              break;
            case OwnerComponentChangeType.ChildDeleted:
              {
                updatedChange.SetKind(OwnerChangeKind.Remove);
                updatedChange.SetOldOwner(ownerComponentTransactionItem.OldOwner);
              }
              break;
            case OwnerComponentChangeType.ChildMoved:
              {
                updatedChange.SetKind(OwnerChangeKind.Move);
                updatedChange.SetOldOwner(ownerComponentTransactionItem.OldOwner);
                updatedChange.SetNewOwner(ownerComponentTransactionItem.NewOwner);
              }
              break;
            default:
              // An unknown change type only asserts, and the entry keeps the Insert kind and null
              // owners set by the InternalOwnerChange constructor.
              Log.Assert(2170207440, false, "unexpected owner component change type");
              break;
          }
        }
        else
        {
          // Insert or Paste followed by a move becomes Paste with the move's owners. For example,
          // an item added to A and then moved from A to B gives Paste with old owner A and new
          // owner B.
          if ((existingChange.Kind == OwnerChangeKind.Insert || existingChange.Kind == OwnerChangeKind.Paste) &&
              (ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ChildMoved))
          {
            updatedChange.SetKind(OwnerChangeKind.Paste);
            updatedChange.SetOldOwner(ownerComponentTransactionItem.OldOwner);
            updatedChange.SetNewOwner(ownerComponentTransactionItem.NewOwner);
          }
          else if (existingChange.Kind == OwnerChangeKind.Remove &&
              ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ChildAdded)
          {
            // Remove followed by an add becomes Move; the old owner recorded by the removal is
            // kept and the new owner comes from the add.
            updatedChange.SetKind(OwnerChangeKind.Move);
            updatedChange.SetNewOwner(ownerComponentTransactionItem.NewOwner);
          }
          else if (existingChange.Kind != OwnerChangeKind.Remove &&
              ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ChildDeleted)
          {
            updatedChange.SetKind(OwnerChangeKind.Remove);
            // The earliest old owner is kept. Move A to B then delete gives Remove from A, while
            // Insert then delete takes the delete's old owner because none was recorded.
            if (updatedChange.OldOwner == null)
            {
              updatedChange.SetOldOwner(ownerComponentTransactionItem.OldOwner);
            }
            updatedChange.SetNewOwner(null);
          }
          else if (existingChange.Kind == OwnerChangeKind.Move &&
              ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ChildMoved)
          {
            // Consecutive moves keep the first old owner and take only the latest new owner, so A
            // to B then B to C gives A to C.
            updatedChange.SetNewOwner(ownerComponentTransactionItem.NewOwner);
          }
          else
          {
            // Any other pair, such as Remove then Remove, asserts and leaves the recorded change
            // unchanged.
            Log.Assert(3113375990, false, "Unexpected owner component changes.");
          }
        }
      }
    }

    /// <summary>
    /// A list of all the owner changes found.
    /// </summary>
    public IEnumerable<OwnerChange<Element, Element>> Changes => _changes.Values;

    private sealed class InternalOwnerChange<TTarget, TOwner> : OwnerChange<TTarget, TOwner> where TTarget : class where TOwner: class
    {
      public InternalOwnerChange(TTarget target) : base(target, default(TOwner), default(TOwner), OwnerChangeKind.Insert)
      {}

      public void SetNewOwner(TOwner? newOwner)
      {
        NewOwner = newOwner;
      }

      public void SetOldOwner(TOwner? oldOwner)
      {
        OldOwner = oldOwner;
      }

      public void SetKind(OwnerChangeKind kind)
      {
        Kind = kind;
      }
    }
  }
}
