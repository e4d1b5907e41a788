using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// OneToMany TransactionItem
  /// </summary>
  public class OneToManyDictionaryTransactionItem<TKey, TValue> : TransactionItem
  {
    /// <summary>
    /// A null old set on Add means the key was absent and the whole set is inserted. A null new set
    /// on Remove means the whole key is dropped. Otherwise only the first element of the set is
    /// added or removed.
    /// </summary>
    private readonly ISet<TValue>? _oldValues;
    private readonly ISet<TValue>? _newValues;
    private readonly TKey _key;
    private readonly OneToManyDictionaryChangeType _changeType;
    private readonly Dictionary<TKey, ISet<TValue>> _transactedOneToManyDictionary;

    /// <summary>
    /// Creates a new OneToManyDictionaryTransactionItem
    /// </summary>
    /// <param name="ownerElement">Owner of the OneToMany relation</param>
    /// <param name="transactedOneToManyDictionary">The OneToMany dictionary to modify</param>
    /// <param name="oldValues">Old value for a TKey in the dictionary</param>
    /// <param name="newValues">New value for TKey in the dictionary</param>
    /// <param name="key">TKey to modify in the dictionary</param>
    /// <param name="changeType">Add or Remove</param>
    /// <param name="hints">The hints the change is recorded with</param>
    public OneToManyDictionaryTransactionItem(Element ownerElement, 
      Dictionary<TKey, ISet<TValue>> transactedOneToManyDictionary, 
      ISet<TValue>? oldValues,
      ISet<TValue>? newValues, 
      TKey key, 
      OneToManyDictionaryChangeType changeType,
      TransactionHints hints = TransactionHints.None) : base(ownerElement, hints)
    {
      _oldValues = oldValues;
      _newValues = newValues;
      _key = key;
      _changeType = changeType;
      _transactedOneToManyDictionary = transactedOneToManyDictionary;
    }
    
    /// <summary>
    /// Debug string
    /// </summary>
    public override string ToString()
    {
      string idString = "\"" + TargetElement.GetType().Name + "\"";
      var content = TargetElement as Content;
      if (content != null)
      {
        idString += ", Id=" + content.Identifier.ToString();
      }
      return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} dictionary items with key \"{1}\" on {2}", 
        (ChangeType == OneToManyDictionaryChangeType.Add) ? "Adding" : "Removing", 
        Key, idString);
    }

    /// <summary>
    /// Get the key in the dictioanry to modify
    /// </summary>
    public TKey Key => _key;

    /// <summary>
    /// Get the old value gets the front of the old value set, any other items will remain interally, and will be manuiplating when you undo/commit
    /// </summary>
    public TValue OldValue => _oldValues!.FirstOrDefault();

    /// <summary>
    /// Gets the new value gets the front of the new value set, any other items will remain interally, and will be manuiplating when you undo/commit
    /// </summary>
    public TValue NewValue => _newValues!.FirstOrDefault();

    /// <summary>
    /// Gets the OneToMany dictionary change type (Add or Remove)
    /// </summary>
    public OneToManyDictionaryChangeType ChangeType => _changeType;

    /// <inheritdoc/>
    protected override void Recommit()
    {
      // Recommit and Rollback must mirror each other exactly: Add with no old values inserts the
      // key, and its rollback removes the entire key.
      switch (_changeType)
      {
        case OneToManyDictionaryChangeType.Add:
          {
            if (_oldValues is null)
            {
              _transactedOneToManyDictionary.Add(_key, _newValues!);
            }
            else
            {
              // Only the first new value is applied when extending an existing key, so callers
              // pass a single-item set in this case.
              _transactedOneToManyDictionary[_key].Add(_newValues!.First());
            }
            break;
          }
        case OneToManyDictionaryChangeType.Remove:
          {
            if (_newValues is null)
            {
              _transactedOneToManyDictionary.Remove(_key);
            }
            else
            {
              // Removes just one value and leaves the key in place, even if its set becomes empty.
              _transactedOneToManyDictionary[_key].Remove(_oldValues!.First());
            }
            break;
          }
        default:
          break;
      }
    }

    /// <inheritdoc/>
    protected override void Rollback(TransactionItemCallbackReason reason)
    {
      switch (_changeType)
      {
        case OneToManyDictionaryChangeType.Add:
          {
            if (_oldValues == null)
            {
              _transactedOneToManyDictionary.Remove(_key);
            }
            else
            {
              _transactedOneToManyDictionary[_key].Remove(_newValues!.First());
            }
            break;
          }
        case OneToManyDictionaryChangeType.Remove:
          {
            if (_newValues is null)
            {
              // The key must be absent at this point, otherwise Dictionary.Add throws.
              _transactedOneToManyDictionary.Add(_key, _oldValues!);
            }
            else
            {
              // Requires the key to still exist; it throws if the key was removed by another
              // change in the meantime.
              _transactedOneToManyDictionary[_key].Add(_oldValues!.First());
            }
            break;
          }
        default:
          break;
      }
    }
  }
}
